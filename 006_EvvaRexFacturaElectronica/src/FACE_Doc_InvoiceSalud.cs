/*
 * Builds a UBL invoice of type DsId901. Generar runs Preproceso, which records
 * signature-requirement problems, loads the document through ConsultarDocInfo and flags a header
 * without a matching resolution. It throws if any inconsistency was found. BuildDocumentAsync then
 * sets the document id, UUID, QR code and currency, fills the InvoiceType from FaceFuncsGen calls
 * that receive this instance, sets the XML namespaces and finally adds the health-sector DIAN
 * extensions to the stored document.
 */
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Recursos.Lenguaje;
using System.Xml.Serialization;
using UblSharp;
using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public class FACE_Doc_InvoiceSalud : FACE_Doc_Base
    {
        /// <summary>
        /// TipoDocumento is set here because Preproceso's ConsultarDocInfo reads it. DsId901 is not
        /// among the types that require a referenced document, so the record is loaded with false.
        /// </summary>
        public FACE_Doc_InvoiceSalud(string idDocumento, Ambiente ambiente, FACEDocInfoComun infoComun, DapperContext context) : base(idDocumento, ambiente, infoComun, context)
        {
            TipoDocumento = FACE_TipoDocumento.DsId901;
        }

        private async Task BuildRequisitos()
        {
            // Reasserts the type before GetDocumentId and the other calls that receive this
            // instance.
            TipoDocumento = FACE_TipoDocumento.DsId901;
            IdDocumentoFACE = FaceFuncsGen.GetDocumentId(this);
            UUID = await FaceFuncsGen.GetUUID(this);
            // QrCode is stored on the instance but is not placed in the invoice initializer.
            QrCode = new FACE_QrCodeHelper(this).GetQrCodeUrl();
            Currency = await FaceFuncsGen.GetCurrencyCode(this);
        }
        public override async Task Generar()
        {
            // Preproceso must finish first, since BuildRequisitos and the initializer use DocInfo,
            // FechaDocumentoUtf and Totales loaded there.
            await Preproceso();

            if (EstadoValidar.TieneInconsistencias) throw new Exception(EstadoValidar.ToString());

            await BuildDocumentAsync();
        }

        private async Task BuildDocumentAsync()
        {
            // Both checks return without setting UblDocument. The second catches anything recorded
            // while BuildRequisitos runs.
            if (EstadoValidar.TieneInconsistencias) return;
            await BuildRequisitos();
            if (EstadoValidar.TieneInconsistencias) return;
            // IssueDate comes from FechaDocumentoUtf, which ConsultarDocInfo computed in the
            // company time zone. ID reuses the IdDocumentoFACE set by BuildRequisitos.
            InvoiceType invoice = new InvoiceType()
            {
                UBLExtensions = new(),
                UBLVersionID = "UBL 2.1",
                CustomizationID = await FaceFuncsGen.GetCustomizationId(this),
                ProfileID = await FaceFuncsGen.GetProfileId(this),
                ProfileExecutionID = FaceFuncsGen.GetProfileExecutionID(this),
                ID = IdDocumentoFACE,
                UUID = await FaceFuncsGen.GetUUID(this),
                IssueDate = FechaDocumentoUtf,
                IssueTime = FaceFuncsGen.HoraDocumento(this),
                DueDate = FaceFuncsGen.GetDueDate(this),
                InvoiceTypeCode = FaceFuncsGen.GetTipoDocumento(this),
                Note = FaceFuncsGen.GetNotes(this),
                DocumentCurrencyCode = Currency,
                LineCountNumeric = FaceFuncsGen.GetLines(this),
                InvoicePeriod = await FaceFuncsGen.GetPeriodType(this),
                AccountingSupplierParty = await FaceFuncsGen.GetSupplierParty(this),
                AccountingCustomerParty = await FaceFuncsGen.GetCustomerParty(this),
                TaxRepresentativeParty = await FaceFuncsGen.GetTaxRepresentativeParty(this),
                Delivery = FaceFuncsGen.GetDelivery(this),
                DeliveryTerms = await FaceFuncsGen.GetDeliveryterms(this),
                PaymentMeans = await FaceFuncsGen.GetPaymentMeans(this),
                PaymentTerms = FaceFuncsGen.GetPaymentTerms(this),
                PrepaidPayment = FaceFuncsGen.GetPrepaid(this),
                AllowanceCharge = FaceFuncsGen.GetAllowanceCharge(this),
                PaymentExchangeRate = await FaceFuncsGen.GetExchangeRate(this),
                TaxTotal = await FaceFuncsGen.GetTaxtTotal(this),
                WithholdingTaxTotal = await FaceFuncsGen.GetWithholdingTaxTotal(this),
                LegalMonetaryTotal = FaceFuncsGen.GetLegalMonetaryTotal(this),
                InvoiceLine = await FaceFuncsGen.GetInvoiceDetail(this),
                OrderReference = await FaceFuncsGen.GetOrderReference(this),
            };
            // UblDocument must be assigned before the namespace setup and SetDianExtensionsSalud,
            // both of which work on the stored document.
            UblDocument = invoice;
            SetXmlNameSapaces(UblDocument);
            await FaceFuncsGen.SetDianExtensionsSalud(this);
            return;
        }

        /// <summary>
        /// Because UblDocument holds an InvoiceType here, the pattern match always succeeds, and
        /// the default invoice namespace plus eight prefixes are registered.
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

        private async Task Preproceso()
        {
            // The signature check only records problems. ConsultarDocInfo still runs even if that
            // check failed.
            EstadoValidar.JoinSimple(await FACE_Validar.VerificarRequisitosFirma(Context));

            await ConsultarDocInfo(DocInfoComun);
            // Looks up the header's resolution id among the common resolutions. FirstOrDefault
            // yields null when no entry matches.
            var res = DocInfo.InfoComun.Resoluciones.Where(x => x.IntIdResolucion == DocInfo.EncabezadoDoc.IntIdResolucion).FirstOrDefault();

            // The missing resolution becomes an inconsistency, which makes Generar throw.
            if (res == null)
                EstadoValidar.AddInconsistencia(string.Empty, Errores.FACE_FacturaSinResolucion);
        }
    }
}
