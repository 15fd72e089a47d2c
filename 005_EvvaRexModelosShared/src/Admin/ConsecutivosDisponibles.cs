/*
 * Holds one row of consecutive-number status per document type: its id and name, the current and
 * final consecutive of its resolution, an availability count, an active flag and a MaxId.
 */
namespace EvvaRex.Modelos.Shared.Admin
{
    public class ConsecutivosDisponibles
    {
        public ConsecutivosDisponibles()
        {
        }

        /// <summary>
        /// Copies each argument into the property of the same role; mumConsecutivoActual fills
        /// NumConsecutivoActual. The parameterless constructor leaves every property at its
        /// default.
        /// </summary>
        public ConsecutivosDisponibles(int intIdDocumento, string strNombreDocumento, double mumConsecutivoActual, double numConsecutivoFinalResolucion, double disponibles, bool bitActiva, decimal maxId)
        {
            IntIdDocumento = intIdDocumento;
            StrNombreDocumento = strNombreDocumento;
            NumConsecutivoActual = mumConsecutivoActual;
            NumConsecutivoFinalResolucion = numConsecutivoFinalResolucion;
            Disponibles = disponibles;
            BitActiva = bitActiva;
            MaxId = maxId;
        }

        public int IntIdDocumento { get; set; }

        public string StrNombreDocumento { get; set; }

        public double NumConsecutivoActual { get; set; }

        public double NumConsecutivoFinalResolucion { get; set; }

        public double Disponibles { get; set; }

        public bool BitActiva { get; set; }

        public decimal MaxId { get; set; }
    }
}
