/*
 * Names the additional Merlin actions, and gives each one an explicit integer so that its value
 * does not depend on where it sits in the list.
 */
namespace EvvaRex
{
    /// <summary>
    /// Acciones adicionales de Merlin
    /// </summary>
    public enum MerlinAuxTaskType
    {
        CorreccionErorRedondeoImpuesto = 1,
        GenerarInterfazContable = 2,
        GenerarOrdenProduccionPorDocumento = 3,
        AddDocumentToCompress = 4,
        CompressDocuments = 5,
        CancelCompression = 6,
        AddDocumentsToPDFMerge = 7,
        MergePDFDocuments = 8,
        CancelPDFMerge = 9,
        ValidateFlexParm = 10,
        JustOpen = 11,
        JustClose = 12,
        UploadFileToSSRS = 13,
        /// <summary>
        /// No member uses the values 14 through 17, so casting one of those integers yields an
        /// unnamed value of this enum.
        /// </summary>
        ActualizarBaseDeDatos = 18,
        ProcesarDocCartera = 19,
        AnularDocumento = 20,
        PrintReport = 21,
        PrintFacturaAutomatica = 22,
        NormalizarDireccion = 23,
        PrintReportByReporteEmpresaID = 24,
        ReprocesarProduccionDesdeArchivo = 25,
        ReprocesarProduccionTodo = 26,
        PrintDocumentById = 27,
        AgregarFirmaTercero = 28,
        AgregarLogo = 29,
        AgregarLogo2 = 30,
        UpdateArchivo = 31,
        ComprobanteInformeDiario =32,
        ComprobanteInformeDiarioDetallado =33,
        UpdateECommercePricesForOP=34,
    }
}
