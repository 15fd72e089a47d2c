/*
 * Plain data holder for the header of a document being posted. ContabilizarDocInfo.Documento
 * carries it next to the movements to post, and the two collections at the end hold the cash and
 * production movements. Every member is an auto-property, so none of them goes through SetProperty
 * even though the class derives from BaseModel.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Contabilidad
{
    /// <summary>
    /// Header of a document being posted to accounting, with its third party, voucher type,
    /// transaction account and module, and the cash and production movements it carries.
    /// </summary>
    public class Documento : BaseModel
    {
        public string StrIdDocumento { get; set; }
        public string StrIdDocumentoFinal { get; set; }
        public string StrPrefijoDocumento { get; set; }
        public decimal NumDocumentonumero { get; set; }
        public int IntIdEmpresa { get; set; }
        public int IntIdModulo { get; set; }
        public string StrDescripcion { get; set; }
        public decimal NumIdContrato { get; set; }
        public string StrNitUsuario { get; set; }
        /// <summary>
        /// Nullable, so a header may carry no voucher type; read it through HasValue before use.
        /// </summary>
        public int? IntIdComprobante { get; set; }
        public string StrCuentaContable { get; set; }
        public bool BitEstadoAnulado { get; set; }
        public bool BitAnticipos { get; set; }
        public bool BitLegalizarAnticipos { get; set; }
        public bool BitOtrosIngresosEgresosNoCausados { get; set; }
        public bool Contabilizado { get; set; }
        /// <summary>
        /// Both dates are nullable, so a span such as ContabilizarDocInfo.PlazoCartera can only be
        /// taken when each of them is set.
        /// </summary>
        public DateTime? DatFechaDocumento { get; set; }
        public DateTime? DatFechaVencimiento { get; set; }
        public DateTime? DatFechaModifica { get; set; }
        public string StrUsuarioGenera { get; set; }
        public string StrUsuarioModifica { get; set; }
        public int IntIdMoneda { get; set; }
        public int IntIdMonedaLocal { get; set; }
        public decimal NumValorTrm { get; set; }
        public string StrDocReferenciaCompras { get; set; }
        /// <summary>
        /// Neither collection is created here, so both stay null until a caller assigns them.
        /// </summary>
        public ObservableCollection<Merlin_Movimientos_Caja> Merlin_Movimientos_Caja { get; set; }
        public ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion { get; set; }
    }
}
