/*
 * Builds a UBL 2.1 CreditNote that adjusts a support document and stores it in UblDocument. It
 * follows the Generar, Preproceso, BuildDocumentAsync sequence: check signature requirements and
 * load DocInfo, throw if EstadoValidar has inconsistencies, then derive identifiers and fill each
 * CreditNote element. Unlike the invoice builder, it adds a discrepancy response and billing
 * references, keeps TipoDocumento fixed at the adjustment type, and finishes with the notes
 * control extension before the signature extension.
 */
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UblSharp;

namespace EvvaRex.FacturaElectronica
{
	public class FACE_Doc_DocumentoSoporteAjuste : FACE_Doc_Base
	{

		public FACE_Doc_DocumentoSoporteAjuste(string idDocumento, Ambiente ambiente, BussinessObjects.DataRepository.FACEDocInfoComun infoComun, Tools.Dapper.DapperContext context) : base(idDocumento, ambiente, infoComun, context)
		{
			TipoDocumento = FACE_TipoDocumento.DOCUMENTO_SOPORTE_AJUSTE;
		}

		/// <summary>
		/// Unlike the invoice version, this does not look TipoDocumento up again, so the adjustment
		/// type set by Generar and Preproceso stays in force.
		/// </summary>
		async Task BuildRequisitos()
		{
			IdDocumentoFACE = FaceFuncsGen.GetDocumentId(this);
			UUID = await FaceFuncsGen.GetUUID(this);
			QrCode = new FACE_QrCodeHelper(this).GetQrCodeUrl();
			Currency = await FaceFuncsGen.GetCurrencyCode(this);
		}

		/// <summary>
		/// Exceptions carry the EstadoValidar text only for problems found in Preproceso; later
		/// problems leave UblDocument unset without throwing.
		/// </summary>
		public override async Task Generar()
		{
			TipoDocumentoEnvio = FaceTipoDocumentoEnvio.NotaDeAjusteDocumentoDeSoporte;
			TipoDocumento = FACE_TipoDocumento.DOCUMENTO_SOPORTE_AJUSTE;
			await Preproceso();
			if (EstadoValidar.TieneInconsistencias)
				throw new Exception(EstadoValidar.ToString());
			await BuildDocumentAsync();
		}

		async Task Preproceso()
		{
			TipoDocumento = FACE_TipoDocumento.DOCUMENTO_SOPORTE_AJUSTE;
			EstadoValidar.JoinSimple(await FACE_Validar.VerificarRequisitosFirma(Context));
			await ConsultarDocInfo(DocInfoComun);
		}

		async Task BuildDocumentAsync()
		{
			// Both checks return silently, one before and one after BuildRequisitos, so no partial
			// CreditNote is assigned to UblDocument.
			if (EstadoValidar.TieneInconsistencias)
				return;
			await BuildRequisitos();
			if (EstadoValidar.TieneInconsistencias)
				return;

			var doc = new CreditNoteType();
			doc.UBLExtensions = new List<UblSharp.CommonExtensionComponents.UBLExtensionType>();
			doc.UBLVersionID = "UBL 2.1";
			doc.CustomizationID = await FaceFuncsGen.GetCustomizationId(this);
			doc.ProfileID = await FaceFuncsGen.GetProfileId(this);
			doc.ProfileExecutionID = FaceFuncsGen.GetProfileExecutionID(this);
			doc.ID = IdDocumentoFACE;
			doc.UUID = await FaceFuncsGen.GetUUID(this);
			doc.IssueDate = FechaDocumentoUtf;
			doc.IssueTime = FaceFuncsGen.HoraDocumento(this);
			// The type code comes from the credit-note helper's support-document variant, not from
			// GetTipoDocumento as in the invoice.
			doc.CreditNoteTypeCode = new FACE_CreditNoteTypeHelper(this).GetCreditNoteTypeDocSoporte();
			doc.Note = FaceFuncsGen.GetNotes(this);
			doc.DocumentCurrencyCode = Currency;
			doc.LineCountNumeric = FaceFuncsGen.GetLines(this);
			// DiscrepancyResponse and BillingReference tie this note to the documents it adjusts;
			// both helpers read from this, so they rely on the DocInfo loaded in Preproceso.
			doc.DiscrepancyResponse = await new FACE_DiscrepancyResponseHelper(this).GetResponsesAsync();
			doc.BillingReference = new FACE_BillingReferenceHelper(this).GetBillingReferences();
			doc.AccountingSupplierParty = await new FACE_SupplierPartyDocSoporteHelper(this).GetSupplierParty();
			doc.AccountingCustomerParty = await new FACE_CustomerPartyDocSoporteHelper(this).GetCustomerParty();
			// Tax representative
			doc.TaxRepresentativeParty = await FaceFuncsGen.GetTaxRepresentativeParty(this);
			doc.PaymentMeans = await FaceFuncsGen.GetPaymentMeans(this);
			doc.PaymentExchangeRate = await FaceFuncsGen.GetExchangeRate(this);
			doc.TaxTotal = await FaceFuncsGen.GetTaxtTotal(this);
			doc.LegalMonetaryTotal = FaceFuncsGen.GetLegalMonetaryTotal(this);
			doc.CreditNoteLine = await FaceFuncsGen.GetCreditNoteDetail(this);

			// Assigned before the namespace, control and signature steps, which all operate on the
			// completed note.
			UblDocument = doc;
			SetXmlNameSapaces(UblDocument);
			// The notes control extension is added before the signature extension, the same order
			// the invoice uses with its own control extension.
			await FaceFuncsGen.SetNotesControl(this, null);
			FaceFuncsGen.SignatureExtension(this);
		}

		/// <summary>
		/// Only a CreditNoteType is modified. The namespace set is rebuilt from scratch, with the
		/// credit note specification as the unprefixed default namespace.
		/// </summary>
		void SetXmlNameSapaces(IBaseDocument document)
		{
			if (document is CreditNoteType creditNote)
			{
				creditNote.Xmlns = null;
				creditNote.Xmlns = new System.Xml.Serialization.XmlSerializerNamespaces();
				creditNote.Xmlns.Add("", Xmlns.CrNoteSpec2.NSpace);
				creditNote.Xmlns.Add(Xmlns.cac.Prefix, Xmlns.cac.NSpace);
				creditNote.Xmlns.Add(Xmlns.cbc.Prefix, Xmlns.cbc.NSpace);
				creditNote.Xmlns.Add(Xmlns.ds.Prefix, Xmlns.ds.NSpace);
				creditNote.Xmlns.Add(Xmlns.ext.Prefix, Xmlns.ext.NSpace);
				creditNote.Xmlns.Add(Xmlns.sts.Prefix, Xmlns.sts.NSpace);
				creditNote.Xmlns.Add(Xmlns.xades.Prefix, Xmlns.xades.NSpace);
				creditNote.Xmlns.Add(Xmlns.xades141.Prefix, Xmlns.xades141.NSpace);
				creditNote.Xmlns.Add(Xmlns.xsi.Prefix, Xmlns.xsi.NSpace);
			}
		}

	}

}
