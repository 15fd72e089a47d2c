/*
 * Builds the UBL 2.1 invoice structure for an equivalent document (DocumentoEquivalente) from data
 * loaded through the base class. Generar drives the sequence. Preproceso checks the signing
 * prerequisites, loads the document info and confirms that the header's resolution exists, and any
 * inconsistency collected in EstadoValidar stops generation with an exception. BuildDocumentAsync
 * then sets the ID, UUID, QR URL and currency on the instance. It assembles an InvoiceType from
 * FaceFuncsGen calls that receive this instance, stores it in UblDocument, sets its XML namespaces
 * and then adds the DIAN extensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.Modelos.Shared.FACE;
using UblSharp.CommonExtensionComponents;


namespace EvvaRex.FacturaElectronica
{
    public class FACE_Doc_DocumentoEquivalente : FACE_Doc_Base
    {
        public FACE_Doc_DocumentoEquivalente(string idDocumento, Ambiente ambiente, FACEDocInfoComun infoComun, DapperContext context)
            : base(idDocumento, ambiente, infoComun, context)
        {
            // Assigned after the base constructor has run, so code inside the base constructor
            // still sees the property's earlier value.
            TipoDocumento = FACE_TipoDocumento.DocumentoEquivalente;
        }

        /// <summary>
        /// Fills instance fields read during the build: IdDocumentoFACE and Currency are copied
        /// into the InvoiceType below, and the QR URL is computed only after the ID and UUID are
        /// assigned.
        /// </summary>
        async Task BuildRequisitos()
        {
            IdDocumentoFACE = FaceFuncsGen.GetDocumentId(this);
            UUID = await FaceFuncsGen.GetUUID(this);
            QrCode = new FACE_QrCodeHelper(this).GetQrCodeUrl();
            Currency = await FaceFuncsGen.GetCurrencyCode(this);
        }



        public override async Task Generar()
        {
            await Preproceso();
            // Preproceso only accumulates problems in EstadoValidar; here they become an exception
            // whose text is the collected messages.
            if (EstadoValidar.TieneInconsistencias)
                throw new Exception(EstadoValidar.ToString());
            await BuildDocumentAsync();
        }

        private async Task Preproceso()
        {
            // Problems with the signing prerequisites are merged into EstadoValidar, but the
            // document info is still loaded.
            EstadoValidar.JoinSimple(await Helpers.FACE_Validar.VerificarRequisitosFirma(Context));
            await ConsultarDocInfo(DocInfoComun);
            // The header's IntIdResolucion must match one of the common info's resolutions; with
            // no match, or an empty list, FirstOrDefault gives null and a no-resolution
            // inconsistency is recorded, which makes Generar throw.
            var res =
                DocInfo.InfoComun.Resoluciones.Where(x => x.IntIdResolucion == DocInfo.EncabezadoDoc.IntIdResolucion)
                    .FirstOrDefault();
            if (res == null)
                EstadoValidar.AddInconsistencia("", Errores.FACE_FacturaSinResolucion);
        }

        private void SetXmlNameSapaces(IBaseDocument document)
        {
            // Only an InvoiceType receives namespaces; any other IBaseDocument is left unchanged.
            // The namespace set is replaced with a new one that maps the invoice namespace to the
            // empty prefix, making it the default.
            var factura = document as InvoiceType;
            if (factura != null)
            {
                factura.Xmlns = null;
                factura.Xmlns = new XmlSerializerNamespaces();
                factura.Xmlns.Add("", Xmlns.InvoiceSpec2.NSpace);
                factura.Xmlns.Add(Xmlns.cac.Prefix, Xmlns.cac.NSpace);
                factura.Xmlns.Add(Xmlns.cbc.Prefix, Xmlns.cbc.NSpace);
                factura.Xmlns.Add(Xmlns.ds.Prefix, Xmlns.ds.NSpace);
                factura.Xmlns.Add(Xmlns.ext.Prefix, Xmlns.ext.NSpace);
                factura.Xmlns.Add(Xmlns.sts.Prefix, Xmlns.sts.NSpace);
                factura.Xmlns.Add(Xmlns.xades.Prefix, Xmlns.xades.NSpace);
                factura.Xmlns.Add(Xmlns.xades141.Prefix, Xmlns.xades141.NSpace);
                factura.Xmlns.Add(Xmlns.xsi.Prefix, Xmlns.xsi.NSpace);
            }
        }

        private async Task BuildDocumentAsync()
        {
            // Skips the whole build when problems are pending, both before and after
            // BuildRequisitos, leaving UblDocument unassigned.
            if (EstadoValidar.TieneInconsistencias)
                return;
            await BuildRequisitos();
            if (!EstadoValidar.TieneInconsistencias)
            {
                // Initializers run top to bottom, awaiting each helper in turn; UUID is requested
                // again here rather than taken from the field set in BuildRequisitos.
                var document = new InvoiceType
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
                    OrderReference = await FaceFuncsGen.GetOrderReference(this),
                    AccountingSupplierParty = await FaceFuncsGen.GetSupplierParty(this),
                    AccountingCustomerParty = await FaceFuncsGen.GetCustomerParty(this),
                    PaymentMeans = await FaceFuncsGen.GetPaymentMeans(this),
                    AllowanceCharge = FaceFuncsGen.GetAllowanceCharge(this),
                    PaymentExchangeRate = await FaceFuncsGen.GetExchangeRate(this),
                    TaxTotal = await FaceFuncsGen.GetTaxtTotal(this),
                    WithholdingTaxTotal = await FaceFuncsGen.GetWithholdingTaxTotal(this),
                    LegalMonetaryTotal = FaceFuncsGen.GetLegalMonetaryTotal(this),  
                    InvoiceLine = await FaceFuncsGen.GetInvoiceDetail(this)
                };


                UblDocument = document;

                // Namespaces are set before the DIAN extensions are added.
                SetXmlNameSapaces(UblDocument);

                await FaceFuncsGen.SetDianExtensionsDocEquivalente(this);
            }
        }
    }
}
