/*
 * Builds a UBL AttachedDocument that wraps an already issued electronic document, taken from the
 * first entry of ReferencedDocuments. Generar runs Preproceso, which collects
 * signature-requirement checks and flags an empty reference list, and then throws if any
 * inconsistency was recorded. Otherwise BuildDocumentAsync stamps the issue date and time in the
 * configured time zone, loads DocInfo for the referenced document through BuildRequisitos, and
 * fills the AttachedDocumentType from helper classes that each receive this instance. The result
 * is stored in UblDocument.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Xml.Serialization;
using UblSharp;
using DateExtensions = EvvaRex.Modelos.Shared.Extensions.DateExtensions;
using Errors = EvvaRex.Modelos.Shared.Base.Errors;


namespace EvvaRex.FacturaElectronica
{
    public class FACE_AttachedDocument : FACE_Doc_Base
    {
        /// <summary>
        /// The document type is fixed as soon as the object is built. The base constructor stores
        /// the id, environment, common info and context.
        /// </summary>
        public FACE_AttachedDocument(string idDocumento, Ambiente ambiente, FACEDocInfoComun infoComun, DapperContext context) : base(idDocumento, ambiente, infoComun, context)
        {
            TipoDocumentoEnvio = FaceTipoDocumentoEnvio.AttachedDocument;
            TipoDocumento = FACE_TipoDocumento.attachedDocument;

        }
        /// <summary>
        /// When inconsistencies exist, the exception message is EstadoValidar.ToString() and no XML
        /// is built.
        /// </summary>
        public override async Task Generar()
        {
            await Preproceso();

            if (EstadoValidar.TieneInconsistencias) throw new Exception(EstadoValidar.ToString());

            await BuildDocumentAsync();
        }

        /// <summary>
        /// DocInfo is loaded for the first referenced document id, not for StrIdDocumento. First()
        /// would throw on an empty list, which is why Preproceso flags that case and Generar throws
        /// before this method runs. QrCode and Currency are cleared because the attached-document
        /// initializer uses neither.
        /// </summary>
        private async Task BuildRequisitos()
        {
            DocInfo = await FACERepository.GetFaceInfoByIdAsync(ReferencedDocuments.First(), false, DocInfoComun, Context);
            IdDocumentoFACE = FaceFuncsGen.GetDocumentId(this);
            QrCode = null;
            Currency = null;
        }



        /// <summary>
        /// JoinSimple merges the signature-check results into EstadoValidar, so both checks are
        /// reported together instead of stopping at the first one.
        /// </summary>
        private async Task Preproceso()
        {
            EstadoValidar.JoinSimple(await FACE_Validar.VerificarRequisitosFirma(Context));
            EstadoValidar.HandleError(ReferencedDocuments.Count == 0, Errors.FACE_FaltaDocumentReferencesParaAttachedDocument);
        }
        private async Task BuildDocumentAsync()
        {

            // The time zone name comes from the cached parameter FACE_ZonaHoraria.
            var zHoraria = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetParmAsync<string>("FACE_ZonaHoraria", Context);//get from db FACE_ZonaHoraria
            // issueDate and issueTime are both derived from this single DateTime.Now value, so
            // they describe the same instant.
            var dateTimeCreation = DateTime.Now;
            var issueDate = FechasHelper.UtfDate(dateTimeCreation, zHoraria);
            var issueTime = DateExtensions.ToAnsiPlain(FechasHelper.UtfDate(dateTimeCreation, zHoraria), DatePart.HourMinuteSecond, "SA Pacific Standard Time");
            // On this early return UblDocument stays unset.
            if (EstadoValidar.TieneInconsistencias) return;
            // This must run before the initializer, because ParentDocumentID reads
            // IdDocumentoFACE, which BuildRequisitos sets.
            await BuildRequisitos();
            // The awaited helper calls run one after another in the order written.
            // ParentDocumentLineReference receives the same issueDate used for IssueDate.
            AttachedDocumentType attachedDocument = new AttachedDocumentType()
            {
                UBLVersionID = "UBL 2.1",
                CustomizationID = "Documentos adjuntos",
                ProfileID = "Factura Electrónica de Venta",
                ProfileExecutionID = FaceFuncsGen.GetProfileExecutionID(this),
                ID = await (new FACE_AttachedDocumentIdHelper(this)).GetAttachadeDocId(),
                IssueDate = issueDate,
                IssueTime = issueTime,
                DocumentType = "Contenedor de Factura Electrónica",
                ParentDocumentID = IdDocumentoFACE,
                SenderParty = await (new FACE_SenderPartyHelper(this)).GetSenderPartyAttachedDocument(),
                ReceiverParty = await (new FACE_ReceiverPartyHelper(this)).GetReceiverPartyAttachedDocument(),
                Attachment = await (new FACE_AttachmentTypeHelper(this)).GetAttachment(),
                ParentDocumentLineReference = await (new FACE_AttachmentTypeHelper(this)).GetDocumentLineReference(issueDate)
            };

            UblDocument = attachedDocument;
            // SetXmlNameSapaces only changes an InvoiceType, so an AttachedDocumentType passes
            // through it unchanged.
            SetXmlNameSapaces(UblDocument);
        }

        /// <summary>
        /// For an invoice, replaces any existing namespace set with a new one. The invoice spec
        /// becomes the default namespace, and the cac, cbc, ds, ext, sts, xades, xades141 and xsi
        /// prefixes are registered.
        /// </summary>
        private void SetXmlNameSapaces(IBaseDocument document)
        {
            if (document is InvoiceType invoice)
            {
                invoice.Xmlns = null;
                invoice.Xmlns = new XmlSerializerNamespaces();
                invoice.Xmlns.Add("", Xmlns.InvoiceSpec2.NSpace);
                invoice.Xmlns.Add(Xmlns.cac.Prefix, Xmlns.cac.NSpace);
                invoice.Xmlns.Add(Xmlns.cbc.Prefix, Xmlns.cbc.NSpace);
                invoice.Xmlns.Add(Xmlns.ds.Prefix, Xmlns.ds.NSpace);
                invoice.Xmlns.Add(Xmlns.ext.Prefix, Xmlns.ext.NSpace);
                invoice.Xmlns.Add(Xmlns.sts.Prefix, Xmlns.sts.NSpace);
                invoice.Xmlns.Add(Xmlns.xades.Prefix, Xmlns.xades.NSpace);
                invoice.Xmlns.Add(Xmlns.xades141.Prefix, Xmlns.xades141.NSpace);
                invoice.Xmlns.Add(Xmlns.xsi.Prefix, Xmlns.xsi.NSpace);
            }
            return;
        }
    }
}
