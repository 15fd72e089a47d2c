/*
 * Electronic document types, valued from small codes up to a block from 900 to 924, plus many
 * aliases. The values do not follow the order of declaration: DocumentoSoporteNotaAjuste (95)
 * comes before CreditNote (91), and ContingenciaEmisor (7) comes after 94. Aliases give one type
 * several spellings, in Spanish, English and with accents, that all convert to one number. Storing
 * and comparing the number is therefore stable, while ToString on such a value may return any of
 * its names.
 */
namespace EvvaRex.Modelos.Shared.FACE
{
    public enum FACE_TipoDocumento
    {
        /// <summary>
        /// NotAsigned is 0, the default value; Ninguno below is the same value.
        /// </summary>
        NotAsigned = 0,
        Invoice = 1,
        InvoiceExport = 2,
        ContingenceInvoice=3,
        /// <summary>
        /// 4 and 6 are unused, while 7 and 8 are taken further down by the two contingency members,
        /// so any new value must be checked against the whole list.
        /// </summary>
        DocumentoSoporte=5,
        DocumentoSoporteNotaAjuste = 95,
        CreditNote=91,
        DebitNote=92,
        NominaIndividual=102,
        NominaIndividualDeAjuste=103,
        ApplicationResponse=104,
        AttachedDocument=105,
        AttachedDocumentDs= 106,
        /// <summary>
        /// The document-equivalent codes run 20, 25, 27 and then every 5 up to 60, with the note
        /// adjustments at 93 and 94.
        /// </summary>
        DocEquivalentePOS=20,
        BoletaIngresoCine= 25,
        BoletaIngresoEspectaculosPublicos = 27,
        DocJuegosLocalizadosNoLocRelDiaria = 30,
        TiqueteTranspPasajeros = 35,
        DocumentoCobroPeajes = 40,
        ExtractoSociedadesFinancieras = 45,
        TiqueteTranspAereoPasajeros = 50,
        DocumentoOperacionBolsaValoresAgropOtrosComodities = 55,
        DocumentoServPublicosDomiciliarios = 60,
        NotaAjusteDebitoDocEquivalente = 93,
        NotaAjusteCreditoDocEquivalente = 94,
        ContingenciaEmisor =7,
        ContingenciaDian =8 ,
        /// <summary>
        /// DocSoporte sin tipo asignado
        /// </summary>
        SS_CUFE = 900,
        /// <summary>
        /// DocSoporte certificado
        /// </summary>
        SS_CUDE = 901,
        /// <summary>
        /// DocSoporte POS certificado
        /// </summary>
        SS_POS=902,
        /// <summary>
        /// DocSoporte POS numerico emitido por DMS
        /// </summary>
        SS_NUM = 903,
        // the name gives its value
        NotaIndividualDeAjusteAlDocumentosoportedenominainddividual_102 = 102,
        /// <summary>
        /// From here each member takes a distinct value from 904 to 924 in order, continuing after
        /// SS_NUM (903), so the next free number is 925.
        /// </summary>
        AnulacionDocumentoSoporteCompra = 904,
        ApplicationResponse_FacturaElectronica = 905,
        ApplicationResponse_NotaCredito = 906,
        ContingenciaNotaCredito = 907,
        ContingenciaNotaDebito = 908,
        DocumentoSoporteCompra = 909,
        Error = 910,
        Evento = 911,
        FacturaSalud = 912,
        FacturaServiciosPublicosDomiciliarios = 913,
        InvoiceCommunity = 914,
        InvoiceDiplomatic = 915,
        InvoiceExterior = 916,
        InvoicePymes = 917,
        NotaConSalud = 918,
        NotaCredito93 = 919,
        NotaCreditoCancelacion93SIN = 920,
        NotaCreditoDocumentoSoporteCompra = 921,
        NotaCreditoServiciosPublicosDomiciliarios = 922,
        NotadebitoServiciosPublicosDomiciliarios = 923,
        TransporteSaludRecobroProveedor = 924,
        // other names callers give these types (translations, spellings; 006's switches treat them alike)
        Ninguno = NotAsigned,
        Factura = Invoice,
        FacturaElectronica = Invoice,
        FacturaVentaNacional = Invoice,
        FacturaExportacion = InvoiceExport,
        FacturaElectronica_Exportacion = InvoiceExport,
        Factura_Electrónica_Exportación = InvoiceExport,
        FacturaVentaExportacion = InvoiceExport,
        FacturaContingencia = ContingenceInvoice,
        ContingenciaFactura = ContingenceInvoice,
        DOCUMENTO_SOPORTE = DocumentoSoporte,
        SupportingDocument = DocumentoSoporte,
        DOCUMENTO_SOPORTE_AJUSTE = DocumentoSoporteNotaAjuste,
        NotaCredito = CreditNote,
        NotaDebito = DebitNote,
        NOTA_DEBITO = DebitNote,
        NotaDébitoElectrónica = DebitNote,
        attachedDocument = AttachedDocument,
        DocumentoEquivalente = DocEquivalentePOS,
        Documentoequivalente_facturaelectronica_Pventa = DocEquivalentePOS,
        POSInvoice = DocEquivalentePOS,
        /// <summary>
        /// DsId901 names SS_CUDE by its number, 901.
        /// </summary>
        DsId901 = SS_CUDE,
    }
}
