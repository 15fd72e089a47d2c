/*
 * Document kinds used when sending. The first thirteen are implicit, fv 0 through ds 12; the rest
 * are explicit, 13 to 38 with no gaps. NaN here is an ordinary member with value 10, unrelated to
 * floating-point NaN.
 */
namespace EvvaRex.Modelos.Shared.FACE
{
    public enum FaceTipoDocumentoEnvio
    {
        fv,
        nc,
        nd,
        ar,
        ad,
        ads,
        dse,
        zip,
        nie,
        niae,
        NaN,
        nas,
        ds,
        /// <summary>
        /// DocSoporte sin tipo asignado
        /// </summary>
        SS_CUFE = 13,
        /// <summary>
        /// DocSoporte certificado
        /// </summary>
        SS_CUDE = 14,
        /// <summary>
        /// DocSoporte POS certificado
        /// </summary>
        SS_POS = 15,
        /// <summary>
        /// Several names from here differ from others only by letter case, such as Factura (20) and
        /// factura (32), and have distinct values, so only case-sensitive parsing keeps them apart.
        /// </summary>
        Attached = 16,
        AttachedDocument = 17,
        DocumentoDeSoporte = 18,
        Evento = 19,
        Factura = 20,
        NominaIndividual = 21,
        NominaIndividualAjuste = 22,
        NotaCredito = 23,
        NotaCreditoCancelacion = 24,
        NotaDeAjusteDocumentoDeSoporte = 25,
        NotaDebito = 26,
        NotasDebito = 27,
        NotasElectronicas = 28,
        cnc = 29,
        cnd = 30,
        ed = 31,
        factura = 32,
        ncds = 33,
        notacredito = 34,
        notadebito = 35,
        pos_fs = 36,
        pos_ncss = 37,
        pos_nds = 38,
    }
}
