using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Parking
{
    /// <summary>
    /// Parámetros para validar salida con código de barras del ticket.
    /// </summary>
    public class ParkingValidateExitParms
    {
        /// <summary>
        /// The id to validate when it is already known, instead of the scanned code.
        /// </summary>
        public string StrIdDocumento { get; set; }
        public string StrPlaca { get; set; }

        /// <summary>
        /// Código completo escaneado (ej. K00I0000000121); el servidor resuelve strIdDocumento vía BD.
        /// </summary>
        public string StrIdDocumentoEscaneado { get; set; }
    }

    /// <summary>
    /// Resultado de validar la salida del vehículo (pago/cortesía) y calcular el cargo.
    /// </summary>
    public class ParkingValidateExitResult : BaseModel
    {
        /// <summary>
        /// Charge worked out during validation; it can be null when the result carries an error.
        /// </summary>
        public ParkingCargoResult Cargo { get; set; }
    }
}
