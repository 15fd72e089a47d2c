/*
 * Computes a SHA-384 code for an ApplicationResponse. It concatenates the document id, date, time,
 * issuer and acquirer NITs, the event's response code, the referenced document and its type, and
 * optionally the software pin, then hashes the result with FaceFuncsGen.GetSHA384.
 * GetCudeARIdentifier wraps that hash as a UBL identifier with the scheme name "CUDE-SHA384",
 * always requesting the pin.
 */
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared.FACE;
using System.Threading.Tasks;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.Helpers
{
    /// <summary>
    /// Clase para realizar un cálculo del CUDE.
    /// </summary>
    public class FACE_CudeHelper
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="doc">Documento para calcular el CUDE de un ApplicationResponse.</param>
        public FACE_CudeHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        private IFaceDoc Documento { get; set; }

        /// <summary>
        /// Calcula el CUDE para un ApplicationResponse.
        /// </summary>
        /// <returns>String con el CUDE calculado.</returns>
        public async Task<string> GetCudeAR(bool participante, Evento evento, string docReferencia, string docReferencedType)
        {
            // SEP is empty, so the fields are joined with nothing between them; for example "A"
            // and "B" give "AB".
            string SEP = "";
            string nDocum = Documento.IdDocumentoFACE;
            string fechaF = FaceFuncsGen.FechaDocumento(Documento, "-");
            string horEmi = FaceFuncsGen.HoraDocumento(Documento);
            string nitOFe = await FACE_CalcsHelper.NitFacturador(Documento);
            string nitAdq = FACE_CalcsHelper.NitAdquiriente(Documento);
            string respCode = evento.ResponseCode;
            string docRefer = docReferencia;
            string docTypeCode = docReferencedType;
            // The software pin is appended only when participante is true; otherwise it adds
            // nothing.
            string softPin = participante ? FaceFuncsGen.GetSoftwarePin(Documento) : string.Empty;

            // The order of the fields determines the hash, so reordering or adding a field changes
            // every code produced.
            string cufe = (
                nDocum + SEP +
                fechaF + SEP +
                horEmi + SEP +
                nitOFe + SEP +
                nitAdq + SEP +
                respCode + SEP +
                docRefer + SEP +
                docTypeCode +
                softPin);

            return FaceFuncsGen.GetSHA384(cufe);
        }

        /// <summary>
        /// This always passes participante as true, and schemeID comes from the document's profile
        /// execution id.
        /// </summary>
        public async Task<IdentifierType> GetCudeARIdentifier(Evento evento, string docReferencia, string docReferencedType)
        {
            return new IdentifierType
            {
                Value = await GetCudeAR(true, evento, docReferencia, docReferencedType),
                schemeID = FaceFuncsGen.GetProfileExecutionID(Documento),
                schemeName = "CUDE-SHA384"
            };
        }
    }
}
