/*
 * Builds UBL attachment pieces from data linked to one IFaceDoc. GetAttachment fills a UTF-8
 * "text/xml" external reference whose description holds the XML of each referenced document. For
 * every send-queue record returned for Documento.ReferencedDocuments, the XML is read from its
 * entry in the zip under the cloud drive path when the zip exists on disk; otherwise it is fetched
 * by UUID for the production environment. XML that cannot be found adds an error inconsistency
 * instead of a description entry. GetDocumentLineReference builds a single line reference carrying
 * the document's id, UUID, validation response XML and verification result. Every XML payload is
 * wrapped in a CDATA section.
 */
using EvvaRex.BussinessObjects.DataRepository;
using Ionic.Zip;
using Ionic.Zlib;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;


namespace EvvaRex.FacturaElectronica.Helpers
{
    /// <summary>
    /// Clase para generar un UblSharp.CommonAggregateComponents.AttachmentType para su inserción en las facturas.s
    /// </summary>

    public class FACE_AttachmentTypeHelper
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="doc">Documento de tipo IFaceDoc para el cual se generará el attached.</param>
        public FACE_AttachmentTypeHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        private IFaceDoc Documento { get; set; }

        /// <summary>
        /// Función para empezar a general el atached document.
        /// </summary>
        /// <returns>Un UblSharp.CommonAggregateComponents.AttachmentType.</returns>
        public async Task<UblSharp.CommonAggregateComponents.AttachmentType> GetAttachment()
        {
            // Description is awaited inside the initializer, so every referenced document becomes
            // its own TextType entry under one ExternalReference.
            UblSharp.CommonAggregateComponents.AttachmentType attachment = new UblSharp.CommonAggregateComponents.AttachmentType()
            {
                ExternalReference = new UblSharp.CommonAggregateComponents.ExternalReferenceType()
                {
                    MimeCode = new UblSharp.UnqualifiedDataTypes.CodeType { Value = "text/xml" },
                    EncodingCode = new UblSharp.UnqualifiedDataTypes.CodeType { Value = "UTF-8" },
                    Description = await GetAttachmentDescription()
                }
            };
            return attachment;
        }

        private async Task<List<UblSharp.UnqualifiedDataTypes.TextType>> GetAttachmentDescription()
        {
            // The cloned connection is shared by the repository query and the local functions. It
            // is disposed when the using block ends, which is safe only because each local
            // function is awaited inside the loop before the return.
            using (var dpCx = Cx.Clone(Documento.Context))
            {
                List<UblSharp.UnqualifiedDataTypes.TextType> xmlReferencedDocs = new List<UblSharp.UnqualifiedDataTypes.TextType>();

                // The description entries keep the order of the records returned here. A record
                // whose XML is not found leaves no entry, so the list can be shorter than
                // infoDocs.
                var infoDocs = await FACERepository.GetRegistroEnvioAsync(Documento.ReferencedDocuments, dpCx);
                foreach (var infoDoc in infoDocs)
                {
                    await AddXMLToReferencedDocs(infoDoc);
                }

                return xmlReferencedDocs;

                // The local functions capture dpCx and xmlReferencedDocs. Although they are
                // declared after the return, they run only from the loop above.
                async Task AddXMLToReferencedDocs(Modelos.Shared.Transaccional.EvvaRex_FACE_SendQueue infoDoc)
                {
                    // Whether the zip exists on disk picks the source: if it exists, the file is
                    // read; if not, the XML is fetched from storage by UUID.
                    string zipPath = Path.Combine(await FaceFuncs.GetCloudDrivePath(dpCx), infoDoc.NombreArchivoZip);
                    if (File.Exists(zipPath)) await AddFileXMLToDoc(infoDoc);
                    else await AddDBXMLToDoc(infoDoc);
                }

                async Task AddFileXMLToDoc(Modelos.Shared.Transaccional.EvvaRex_FACE_SendQueue infoDoc)
                {
                    // The same path is computed again here with a second GetCloudDrivePath call.
                    string zipPath = Path.Combine(await FaceFuncs.GetCloudDrivePath(dpCx), infoDoc.NombreArchivoZip);
                    // First throws InvalidOperationException when the zip has no entry whose name
                    // equals NombreArchivoXML exactly. The whole entry is read as text and added
                    // inside CDATA.
                    using (ZipFile zip = ZipFile.Read(zipPath))
                    using (var zipEntry = zip.Entries.Where(x => x.FileName == infoDoc.NombreArchivoXML).First().OpenReader())
                        xmlReferencedDocs.Add(new UblSharp.UnqualifiedDataTypes.TextType { Value = $"<![CDATA[{new StreamReader(zipEntry).ReadToEnd()}]]>" });
                }

                async Task AddDBXMLToDoc(Modelos.Shared.Transaccional.EvvaRex_FACE_SendQueue infoDoc)
                {
                    // Here zipPath is used only to fill the error message when the XML is missing.
                    string zipPath = Path.Combine(await FaceFuncs.GetCloudDrivePath(dpCx), infoDoc.NombreArchivoZip);
                    // The cast requires Documento to be a FACE_Doc_Base, otherwise it throws
                    // InvalidCastException. The environment is fixed to Produccion whatever the
                    // document's own setting.
                    string xml = await FaceFuncs.GetXmlByUUIDAsync((FACE_Doc_Base)Documento, infoDoc.UUID,
                        Modelos.Shared.Enums.Ambiente.Produccion, Documento.Context);
                    // The message is formatted with the document's StrIdDocumento and the zip
                    // path. The CDATA text is added only when xml is not null.
                    if (xml == null) Documento.EstadoValidar.AddInconsistencia("", 
                        string.Format(Recursos.Lenguaje.Errores.FACE_DocumentoZipNoEncontradoEnDisco, $"{infoDoc.StrIdDocumento}", zipPath),
                        TipoInconsistencia.Error, GrupoInconsistencias.Otros);
                    else xmlReferencedDocs.Add(new UblSharp.UnqualifiedDataTypes.TextType { Value = $"<![CDATA[{xml}]]>" });
                }
            }
        }

        /// <summary>
        /// Looks up validation data by Documento.StrIdDocumento on a cloned connection. issueDate
        /// is passed through unchanged into the reference.
        /// </summary>
        internal async Task<List<UblSharp.CommonAggregateComponents.LineReferenceType>> GetDocumentLineReference(DateTime issueDate)
        {
            FaceInfoDocValidation vldInfo = await FaceFuncs.GetInfoValidacionByDocumentAsync(Documento.StrIdDocumento, 
                Cx.Clone(Documento.Context));
            // The list always holds exactly one line reference, with LineID "1" and DocumentType
            // "ApplicationResponse".
            return new List<UblSharp.CommonAggregateComponents.LineReferenceType>
            {
                new UblSharp.CommonAggregateComponents.LineReferenceType
                {
                    // The attachment embeds vldInfo.XmlResponse in CDATA, and the verification
                    // fields are copied from vldInfo as they are.
                    LineID = new UblSharp.UnqualifiedDataTypes.IdentifierType { Value = "1" },
                    DocumentReference = new UblSharp.CommonAggregateComponents.DocumentReferenceType
                    {
                        ID = (UblSharp.UnqualifiedDataTypes.IdentifierType)Documento.IdDocumentoFACE,
                        UUID = new UblSharp.UnqualifiedDataTypes.IdentifierType { Value = Documento.UUID, schemeName = "CUFE-SHA384" },
                        IssueDate = issueDate,
                        DocumentType = "ApplicationResponse",
                        Attachment = new UblSharp.CommonAggregateComponents.AttachmentType
                        {
                            ExternalReference = new UblSharp.CommonAggregateComponents.ExternalReferenceType
                            {
                                MimeCode = new UblSharp.UnqualifiedDataTypes.CodeType { Value = "text/xml" },
                                EncodingCode = new UblSharp.UnqualifiedDataTypes.CodeType { Value = "UTF-8" },
                                Description = new List<UblSharp.UnqualifiedDataTypes.TextType>
                                {
                                    new UblSharp.UnqualifiedDataTypes.TextType { Value = $"<![CDATA[{vldInfo.XmlResponse}]]>" }
                                }
                            }
                        },
                        ResultOfVerification = new UblSharp.CommonAggregateComponents.ResultOfVerificationType
                        {
                            ValidatorID = "Unidad Especial Dirección de Impuestos y Aduanas Nacionales",
                            ValidationResultCode = vldInfo.ValidationResultCode,
                            ValidationDate = vldInfo.ValidationDate,
                            ValidationTime = vldInfo.ValidationTime
                        }
                    }
                }
            };
        }
    }
}
