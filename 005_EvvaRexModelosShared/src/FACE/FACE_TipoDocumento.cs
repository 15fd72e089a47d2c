namespace EvvaRex.Modelos.Shared.FACE
{
    /// <summary>
    /// Values are codes rather than positions and are not in ascending order; 4 is unused.
    /// </summary>
    public enum FACE_TipoDocumento
    {
        NotAsigned = 0,
        Invoice = 1,
        InvoiceExport = 2,
        ContingenceInvoice=3,
        DocumentoSoporte=5,
        DocumentoSoporteNotaAjuste = 95,
        CreditNote=91,
        DebitNote=92,
        NominaIndividual=102,
        NominaIndividualDeAjuste=103,
        ApplicationResponse=104,
        AttachedDocument=105,
        AttachedDocumentDs= 106,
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
        /// <summary>
        /// The two contingency kinds take 7 and 8, declared after the larger codes.
        /// </summary>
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
    }
}
