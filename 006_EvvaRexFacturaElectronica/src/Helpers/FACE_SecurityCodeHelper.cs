/*
 * Builds a document's software security code from the company's software settings and the document
 * identifier, hashed with SHA-384.
 */
using EvvaRex.FacturaElectronica.DianExtensions;
using System;
using UblSharp.UnqualifiedDataTypes;
namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_SecurityCodeHelper
    {
        public FACE_SecurityCodeHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        public IFaceDoc Documento { get; set; }

        public IdentifierType GetSecurityCode()
        {
            string IdDelSoftware = Documento.DocInfo.Empresa.FACE_IdDelSoftware.Trim();
            string Pin = Documento.DocInfo.Empresa.FACE_SoftwarePin.Trim();
            string NIdentificacion = Documento.IdDocumentoFACE.Trim();
            // Each part is trimmed and the parts are joined with no separator, e.g. "AB", "12" and
            // "X1" give "AB12X1"; if any of the three is null, Trim throws.
            string cadenaCodificar = IdDelSoftware + Pin + NIdentificacion;
            string ret = FACE_CalcsHelper.GetSHA384(cadenaCodificar);

            // The hash text goes into an identifier that carries the same Dian scheme agency ID
            // and name that DianExtensionWrapperType gives a new security code element.
            IdentifierType result = new IdentifierType()
            {
                Value = ret,
                schemeAgencyID = EvvaRex.FacturaElectronica.DianExtensions.Agencias.Dian.SchemeId,
                schemeAgencyName = EvvaRex.FacturaElectronica.DianExtensions.Agencias.Dian.SchemeAgencyName
            };
            return result;
        }
    }
}
