/*
 * Builds a UBL 2.1 Invoice for a support document and stores it in UblDocument. Generar is the
 * entry point. Preproceso checks signature requirements into EstadoValidar and loads DocInfo, and
 * Generar throws if that leaves inconsistencies. BuildDocumentAsync then runs BuildRequisitos,
 * which sets the ID, UUID, QR and Currency properties that the element filling reads back. It
 * fills each Invoice element from shared helpers, then sets namespaces, currency variables, the
 * control extension and the signature extension, in that order.
 */
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UblSharp;
using UblSharp.CommonExtensionComponents;
using UblSharp.CommonAggregateComponents;
using EvvaRex.BussinessObjects.DocEngine.Validations;

namespace EvvaRex.FacturaElectronica
{
	public class FACE_Doc_DocumentoSoporte : FACE_Doc_Base
	{

		/// <summary>
		/// Presets TipoDocumento; Generar assigns it again and BuildRequisitos later replaces it
		/// with the looked-up type.
		/// </summary>
		public FACE_Doc_DocumentoSoporte(string idDocumento, Ambiente ambiente, BussinessObjects.DataRepository.FACEDocInfoComun infoComun, Tools.Dapper.DapperContext context) : base(idDocumento, ambiente, infoComun, context)
		{
			TipoDocumento = FACE_TipoDocumento.DOCUMENTO_SOPORTE;
		}


		/// <summary>
		/// Must run after ConsultarDocInfo, because it reads DocInfo.EncabezadoDoc. TipoDocumento
		/// comes from the header's document id and module, queried on a clone of Context rather
		/// than Context itself.
		/// </summary>
		async Task BuildRequisitos()
		{
			TipoDocumento = await EngineFuncs.GetInvoiceType(DocInfo.EncabezadoDoc.StrIdDocumento, (Modules)DocInfo.EncabezadoDoc.IntIdModulo, Tools.Dapper.Cx.Clone(Context));
			IdDocumentoFACE = FaceFuncsGen.GetDocumentId(this);
			UUID = await FaceFuncsGen.GetUUID(this);
			QrCode = new FACE_QrCodeHelper(this).GetQrCodeUrl();
			Currency = await FaceFuncsGen.GetCurrencyCode(this);
		}

		/// <summary>
		/// Failures found before building throw an exception carrying the EstadoValidar text;
		/// failures during building only return early and leave UblDocument unassigned.
		/// </summary>
		public override async Task Generar()
		{
			TipoDocumentoEnvio = FaceTipoDocumentoEnvio.DocumentoDeSoporte;
			TipoDocumento = FACE_TipoDocumento.DOCUMENTO_SOPORTE;
			await Preproceso();
			if (EstadoValidar.TieneInconsistencias)
				throw new Exception(EstadoValidar.ToString());
			await BuildDocumentAsync();
		}


		async Task Preproceso()
		{
			TipoDocumento = FACE_TipoDocumento.NOTA_DEBITO;
			EstadoValidar.JoinSimple(await FACE_Validar.VerificarRequisitosFirma(Context));
			await ConsultarDocInfo(DocInfoComun);
		}

		async Task BuildDocumentAsync()
		{
			// Guard for callers other than Generar; when reached through Generar this is already
			// known to be false.
			if (EstadoValidar.TieneInconsistencias)
				return;

			await BuildRequisitos();
			// The document is built only if EstadoValidar is still free of inconsistencies after
			// BuildRequisitos; otherwise UblDocument keeps its previous value.
			if (!EstadoValidar.TieneInconsistencias)
			{
				var doc = new InvoiceType();
				doc.UBLExtensions = new List<UblSharp.CommonExtensionComponents.UBLExtensionType>();
				doc.UBLVersionID = "UBL 2.1";
				doc.CustomizationID = await FaceFuncsGen.GetCustomizationId(this);
				doc.ProfileID = await FaceFuncsGen.GetProfileId(this);
				doc.ProfileExecutionID = FaceFuncsGen.GetProfileExecutionID(this);
				doc.ID = IdDocumentoFACE;
				// The UUID is fetched again through GetUUID instead of reusing the UUID property
				// set in BuildRequisitos.
				doc.UUID = await FaceFuncsGen.GetUUID(this);
				doc.IssueDate = FechaDocumentoUtf;
				doc.IssueTime = FaceFuncsGen.HoraDocumento(this);
				// El due date está en el documento encabezado
				doc.DueDate = FechasHelper.UtfDate(DocInfo.EncabezadoDoc.DatFechaDocumento.Value, DocInfo.Empresa.FACE_ZonaHoraria.Trim());
				doc.InvoiceTypeCode = FaceFuncsGen.GetTipoDocumento(this);
				doc.Note = FaceFuncsGen.GetNotes(this);
				// Currency is the value BuildRequisitos stored, so that call must come first.
				doc.DocumentCurrencyCode = Currency;
				doc.LineCountNumeric = FaceFuncsGen.GetLines(this);
				// Invoice Period
				doc.InvoicePeriod = await FaceFuncsGen.GetPeriodType(this);
				doc.AccountingSupplierParty = await new FACE_SupplierPartyDocSoporteHelper(this).GetSupplierParty();
				doc.AccountingCustomerParty = await new FACE_CustomerPartyDocSoporteHelper(this).GetCustomerParty();
				// Tax representative
				doc.TaxRepresentativeParty = await FaceFuncsGen.GetTaxRepresentativeParty(this);
				doc.Delivery = FaceFuncsGen.GetDelivery(this);
				doc.DeliveryTerms = await FaceFuncsGen.GetDeliveryterms(this);
				doc.PaymentMeans = await FaceFuncsGen.GetPaymentMeans(this);
				doc.PaymentTerms = FaceFuncsGen.GetPaymentTerms(this);
				doc.PrepaidPayment = FaceFuncsGen.GetPrepaid(this);
				// Instancia de distintos tipos de carga o allowance (cargos / descuento)
				doc.AllowanceCharge = FaceFuncsGen.GetAllowanceCharge(this);
				doc.PaymentExchangeRate = await FaceFuncsGen.GetExchangeRate(this);
				doc.TaxTotal = await FaceFuncsGen.GetTaxtTotal(this);
				doc.WithholdingTaxTotal = await FaceFuncsGen.GetWithholdingTaxTotal(this);
				doc.LegalMonetaryTotal = FaceFuncsGen.GetLegalMonetaryTotal(this);
				doc.InvoiceLine = await new FACE_DocSoporteInvioceLineHelper(this).GetInvoiceDetail();
				// UblDocument is assigned before the remaining steps, which receive this or
				// UblDocument and run only on a fully populated Invoice.
				UblDocument = doc;
				SetXmlNameSapaces(UblDocument);
				FACE_CalcsHelper.SetCurrecyVariables(this);
				await FaceFuncsGen.SetInvoiceControlExtension(this);
				FaceFuncsGen.SignatureExtension(this);
			}
		}

		/// <summary>
		/// Acts only when the document is an InvoiceType; any other type is left unchanged.
		/// Creating a new XmlSerializerNamespaces discards any previously registered prefixes. The
		/// empty prefix makes the invoice specification namespace the default, so the root and its
		/// default-namespace elements serialize without a prefix.
		/// </summary>
		void SetXmlNameSapaces(IBaseDocument document)
		{
			if (document is InvoiceType invoice)
			{
				invoice.Xmlns = null;
				invoice.Xmlns = new System.Xml.Serialization.XmlSerializerNamespaces();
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
		}


	}
}
