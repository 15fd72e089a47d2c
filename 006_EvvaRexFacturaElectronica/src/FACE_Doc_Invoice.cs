/*
 * Builds the UBL 2.1 invoice for one queued document. Generar first runs Preproceso, which merges
 * the signature-requirement checks, loads the document info and requires a matching resolution.
 * Any inconsistency found there stops generation with an exception that carries the validation
 * state. BuildDocumentAsync then fills shared instance fields in BuildRequisitos and assembles an
 * InvoiceType from FaceFuncsGen calls that each receive this instance. It stores the result in
 * UblDocument, sets its XML namespaces, and finally adds the control and signature extensions.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Common.Proccess;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UblSharp;
using UblSharp.CommonExtensionComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica
{
    public class FACE_Doc_Invoice : FACE_Doc_Base
    {
        public FACE_Doc_Invoice(string idDocumento, Ambiente ambiente, FACEDocInfoComun infoComun, Tools.Dapper.DapperContext context) : base(idDocumento, ambiente, infoComun, context)
        {
            // Provisional type; BuildRequisitos replaces it with the type EngineFuncs reports for
            // the document header and module.
            TipoDocumento = FACE_TipoDocumento.Invoice;
        }

        /// <summary>
        /// Each call receives this, so later calls see the values assigned before them: the QR
        /// helper is created after IdDocumentoFACE and UUID are set, and Currency is ready before
        /// DocumentCurrencyCode reads it.
        /// </summary>
        private async Task BuildRequisitos()
        {
            TipoDocumento = await EngineFuncs.GetInvoiceType(DocInfo.EncabezadoDoc.StrIdDocumento, (Modules)DocInfo.EncabezadoDoc.IntIdModulo, Context);
            IdDocumentoFACE = FaceFuncsGen.GetDocumentId(this);

            UUID = await FaceFuncsGen.GetUUID(this);
            QrCode = new FACE_QrCodeHelper(this).GetQrCodeUrl();
            Currency = await FaceFuncsGen.GetCurrencyCode(this);
        }

        public override async Task Generar()
        {
            await Preproceso();
            // Inconsistencies collected by Preproceso become an exception whose message is the
            // validation state text, so no document is built.
            if (EstadoValidar.TieneInconsistencias)
                throw new Exception(EstadoValidar.ToString());
            await BuildDocumentAsync();

        }

        private async Task BuildDocumentAsync()
        {
            // With inconsistencies the method returns before BuildRequisitos and leaves
            // UblDocument untouched.
            if (EstadoValidar.TieneInconsistencias) return;

            await BuildRequisitos();
            // Checked again after BuildRequisitos, so the InvoiceType is assembled only when the
            // state still has no inconsistencies.
            if (!EstadoValidar.TieneInconsistencias)
            {
                // Property initializers run in written order and each await completes before the
                // next starts, so the FaceFuncsGen calls run one after another against this
                // instance.
                var doc = new InvoiceType()
                {
                    UBLExtensions = new List<UBLExtensionType>(),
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
                    OrderReference = await FaceFuncsGen.GetOrderReference(this)
                };
                
                // Assigned before the extension steps because they receive only this and reach the
                // document through it; the control extension is added before the signature
                // extension.
                UblDocument = doc;
                SetXmlNameSapaces(UblDocument);
                await FaceFuncsGen.SetInvoiceControlExtension(this);
                FaceFuncsGen.SignatureExtension(this);
            }
        }

        private void SetXmlNameSapaces(IBaseDocument document)
        {
            // Only InvoiceType documents get namespaces; any other IBaseDocument passes through
            // unchanged.
            if (document is InvoiceType doc)
            {
                doc.Xmlns = null;
                doc.Xmlns = new System.Xml.Serialization.XmlSerializerNamespaces();
                // The empty prefix makes the invoice namespace the default one when XmlSerializer
                // writes the root element.
                doc.Xmlns.Add("", Xmlns.InvoiceSpec2.NSpace);
                doc.Xmlns.Add(Xmlns.cac.Prefix, Xmlns.cac.NSpace);
                doc.Xmlns.Add(Xmlns.cbc.Prefix, Xmlns.cbc.NSpace);
                doc.Xmlns.Add(Xmlns.ds.Prefix, Xmlns.ds.NSpace);
                doc.Xmlns.Add(Xmlns.ext.Prefix, Xmlns.ext.NSpace);
                doc.Xmlns.Add(Xmlns.sts.Prefix, Xmlns.sts.NSpace);
                doc.Xmlns.Add(Xmlns.xades.Prefix, Xmlns.xades.NSpace);
                doc.Xmlns.Add(Xmlns.xades141.Prefix, Xmlns.xades141.NSpace);
                doc.Xmlns.Add(Xmlns.xsi.Prefix, Xmlns.xsi.NSpace);
            }
        }

        private async Task Preproceso()
        {
            // Signature-requirement results are merged first, but the method carries on
            // regardless, so every problem found here is gathered before Generar throws.
            EstadoValidar.JoinSimple(await FACE_Validar.VerificarRequisitosFirma(Context));
            await ConsultarDocInfo(DocInfoComun);
            // Looks among the resolutions loaded into InfoComun for the one whose id matches the
            // header's IntIdResolucion; no match adds an inconsistency with an empty field name.
            var res = DocInfo.InfoComun.Resoluciones.Where(x => x.IntIdResolucion == DocInfo.EncabezadoDoc.IntIdResolucion).FirstOrDefault();
            if (res == null)
                EstadoValidar.AddInconsistencia("", Errores.FACE_FacturaSinResolucion);
        }
    }

}
