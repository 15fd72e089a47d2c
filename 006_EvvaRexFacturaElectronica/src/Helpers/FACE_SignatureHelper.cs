/*
 * Appends a placeholder UBL extension to the document, whose content is an empty SignatureDummie
 * element. The extensions list is created if it is null and then extended, so each call adds
 * another placeholder.
 */
using EvvaRex.FacturaElectronica.Enums;
using System.Collections.Generic;
using System.Xml;
using UblSharp;
using UblSharp.CommonExtensionComponents;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_SignatureHelper
    {
        public FACE_SignatureHelper(IFaceDoc doc)
        {
            this.Documento = doc;
        }

        public IFaceDoc Documento { get; set; }
        private List<FACE_DocNames> DocName { get; set; }

        public void SignatureExtension()
        {
            var dummytDoc = new XmlDocument();
            dummytDoc.LoadXml("<SignatureDummie></SignatureDummie>");
            var dummyExucontent = new UBLExtensionType()
            {
                ExtensionContent = dummytDoc.DocumentElement
            };

            // Creating the list only when null keeps any extensions already attached.
            Documento.UblDocument.UBLExtensions = Documento.UblDocument.UBLExtensions ?? new List<UBLExtensionType>();
            Documento.UblDocument.UBLExtensions.Add(dummyExucontent);
        }
    }
}
