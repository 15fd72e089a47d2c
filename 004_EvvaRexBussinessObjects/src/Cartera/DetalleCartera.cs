/*
 * Holds no logic: both classes are plain rows of public settable properties that the cartera
 * queries fill and the ledger code reads. Among the value-type fields of DetalleCartera, only the
 * tax value and the crossed-document ids and numbers are nullable, so every other number, date and
 * flag always holds a value.
 */
namespace EvvaRex.BussinessObjects.Cartera
{
    /// <summary>
    /// One movement row as CarteraFuncs reads it for the ledger (GetConsultaBase and the
    /// EvvaRex_SP_CarteraInfo* procedures): the line, its document, the crossed documents, the
    /// item's and module's portfolio flags.
    /// </summary>
    public class DetalleCartera
    {
        public decimal NumIdTransaccion { get; set; }
        public int IntIdEmpresa { get; set; }
        public decimal NumIdContrato { get; set; }
        public string StrCuentaDestino { get; set; }
        public int IntIdDocumento { get; set; }
        public decimal NumDocumentonumero { get; set; }
        public string StrIdDocumento { get; set; }
        public DateTime DatFechaGenera { get; set; }
        public string StrDetalleTransaccion { get; set; }
        public decimal NumIdConcepto { get; set; }
        /// <summary>
        /// Nullable, unlike the other amounts, so take GetValueOrDefault() before adding it to
        /// NumVlrNetoCartera or any other total.
        /// </summary>
        public decimal? NumValorImpuestos { get; set; }
        public int IntTipoRegistro { get; set; }
        public decimal NumVlrNetoCartera { get; set; }
        public string StrIdCr_Db { get; set; }
        /// <summary>
        /// The crossed-document id, number and code may be null; test HasValue on the nullable ones
        /// before matching a line to its crossed document.
        /// </summary>
        public int? IntIdDocumentoCruce { get; set; }
        public decimal? NumDocumentoNumeroCruce { get; set; }
        public string StrIdDocumentoCruce { get; set; }
        /// <summary>
        /// A second set of cross fields, separate from the ones above and with the same nullable
        /// shapes, so code that reads a cross must pick which set it means.
        /// </summary>
        public int? IntIdDocumentoCruceOriginal { get; set; }
        public decimal? NumDocumentoNumeroCruceOriginal { get; set; }
        public string StrIdDocumentoCruceOriginal { get; set; }
        public int IntIdModulo { get; set; }
        public bool BitCxPDirecta { get; set; }
        public bool BitCxCDirecta { get; set; }
        public bool BitAfectaCuentasxCobrar { get; set; }
        public bool BitAfectaCuentasPorPagar { get; set; }
        public bool BitEsretencion { get; set; }
        public int IntIdConceptoTransaccional { get; set; }
        public bool BitOtrosItms_DeEgreso { get; set; }
        public bool BitOtrosItms_Anticipos { get; set; }
        public decimal NumValReteProporcional { get; set; }
        public decimal NumValorDescuentosDeducciones { get; set; }
        public int IntTipoEspecialItem { get; set; }
        public string StrTipoCartera { get; set; }
        public bool BitOtrosItms_DeIngreso { get; set; }
        public bool BitTransaccionCredito { get; set; }
        public bool BitAnticipos { get; set; }
        public bool BitAprovechamientoCartera { get; set; }
        public string DocMgr_TipoConceptoTransaccional { get; set; }
        public bool DocCruceBitAfectaCuentasxCobrar { get; set; }
    }

    /// <summary>
    /// A withholding or deduction total of a document, by debit/credit side (the
    /// GetConsultaRetenciones/Deducciones* queries of CarteraFuncs).
    /// </summary>
    public class DetalleDeduccionesRetenciones
    {
        /// <summary>
        /// A plain decimal, so a row always carries an amount; the side and crossed-document
        /// strings are reference types and may be null.
        /// </summary>
        public decimal NumValor { get; set; }
        public string StrIdCr_Db { get; set; }
        public string StrIdDocumentoCruce { get; set; }
    }
}
