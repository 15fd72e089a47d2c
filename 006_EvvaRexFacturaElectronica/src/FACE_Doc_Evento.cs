/*
 * Builds a UBL 2.1 ApplicationResponse for an event recorded against a document and stores it in
 * UblDocument. InfoEvento must be set before Generar, because Preproceso reads it without a null
 * check. Preproceso assembles DocInfo itself from the base document's header, its contract party,
 * cached company data and the identification types. It then sets the ID, date, UUID and QR, and
 * checks signature requirements. Generar throws only on inconsistencies from Preproceso;
 * exceptions inside BuildDocumentAsync are recorded in EstadoValidar, so callers must also check
 * it afterwards.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using UblSharp;

namespace EvvaRex.FacturaElectronica
{
	public class FACE_Doc_Evento : FACE_Doc_Base
	{

		#region--> Properties

		private Modelos.Shared.Transaccional.EvvaRex_FACE_EventosPorDocumento _InfoEvento;
		/// <summary>
		/// Source of the event id, base and event document ids and event date; the parent header's
		/// FaceUUID is used later for the events control.
		/// </summary>
		public Modelos.Shared.Transaccional.EvvaRex_FACE_EventosPorDocumento InfoEvento
		{
			get => _InfoEvento;
			set => SetProperty(ref _InfoEvento, value);
		}
		#endregion

		/// <summary>
		/// Both type properties are set only here; Generar does not reset them, unlike the other
		/// document builders.
		/// </summary>
		public FACE_Doc_Evento(string idDocumento, Ambiente ambiente, BussinessObjects.DataRepository.FACEDocInfoComun infoComun, Tools.Dapper.DapperContext context) : base(idDocumento, ambiente, infoComun, context)
		{
			TipoDocumento = FACE_TipoDocumento.Evento;
			TipoDocumentoEnvio = FaceTipoDocumentoEnvio.Evento;
		}

		public override async Task Generar()
		{
			await Preproceso();
			if (EstadoValidar.TieneInconsistencias)
				throw new Exception(EstadoValidar.ToString());
			await BuildDocumentAsync();
		}

		/// <summary>
		/// Both are populated by Preproceso and read by the UUID and identifier builders.
		/// </summary>
		public Evento Evento { get; set; } = null;
		public string DocReferencedType { get; set; } = null;



		async Task Preproceso()
		{
			Evento = FaceFuncs.GetInfoEvento((EventoFacturaElectronica)InfoEvento.IdEvento);
			// Always "01" (1 padded to two digits); it is passed into every CUDE computation
			// below.
			DocReferencedType = 1.ToString().PadLeft(2, '0');

			// Conusltar Proveedor
			var docEnc = await EngineFuncs.GetDocHeaderByIdAsync(InfoEvento.StrIdDocumentoBase, Context);
			// The party is looked up by the header's contract id and becomes the only entry in
			// Terceros.
			var proveedor = await TerceroFuncs.GetByIdAsync<Merlin_Contratos>(docEnc.NumIdContrato, Context);
			// Replaces any existing DocInfo rather than calling ConsultarDocInfo, so later helpers
			// see only these four pieces of data.
			DocInfo = new FACEDocInfo()
			{
				EncabezadoDoc = docEnc,
				Empresa = await Cache.GetAsync<FACE_InfoEmpresa>("0", Cx.Clone(Context), false),
				Terceros = new List<Merlin_Contratos>() { proveedor },
				InfoComun = new FACEDocInfoComun()
				{
					TiposIdentificacion = await Context.Select<Merlin_Terceros_Tipos_De_Identificacion>().WithNoLock().ToListAsync()
				}
			};
			// Runs after DocInfo is assigned because it fills the company's fiscal
			// responsibilities into that object.
			await FACERepository.GetResponsabilidadFiscalEmpresa(Context, DocInfo);
			//Setear variables
			IdDocumentoFACE = Funcs.GetNumDocumentoFromId(InfoEvento.StrIdDocumento).ToString("G0").Trim();
			// Must follow the Empresa load, since the conversion uses the company's trimmed time
			// zone.
			FechaDocumentoUtf = FechasHelper.UtfDate(InfoEvento.FechaEvento, DocInfo.Empresa.FACE_ZonaHoraria.Trim());
			// Needs Evento, DocReferencedType and DocInfo from above; QrCode is computed only
			// after UUID is set.
			UUID = await GetUUID();
			QrCode = new FACE_QrCodeHelper(this).GetQrCodeUrl();
			EstadoValidar.JoinSimple(await FACE_Validar.VerificarRequisitosFirma(Context));
		}

		private async Task BuildDocumentAsync()
		{
			if (EstadoValidar.TieneInconsistencias)
				return;
			await BuildRequisitos();
			// A BuildRequisitos result with inconsistencies skips construction silently; it
			// currently adds none.
			if (!EstadoValidar.TieneInconsistencias)
			{
				try
				{
					var doc = new ApplicationResponseType();

					doc.UBLVersionID = "UBL 2.1";
					doc.UBLExtensions = new List<UblSharp.CommonExtensionComponents.UBLExtensionType>();
					// A fixed literal here, whereas the invoice and credit note builders get
					// CustomizationID from a helper.
					doc.CustomizationID = "1";
					doc.ProfileID = await FaceFuncsGen.GetProfileId(this);
					doc.ProfileExecutionID = FaceFuncsGen.GetProfileExecutionID(this);
					doc.ID = new UblSharp.UnqualifiedDataTypes.IdentifierType() { Value = IdDocumentoFACE };
					// Computed separately from the UUID property, through the identifier variant
					// that uses the same reference selection.
					doc.UUID = await GetUUIDIdentifier();
					doc.IssueDate = FechaDocumentoUtf;
					doc.IssueTime = FaceFuncsGen.HoraDocumento(this);
					doc.SenderParty = await new FACE_SenderPartyHelper(this).GetSenderPartyEvento();
					doc.ReceiverParty = await new FACE_ReceiverPartyHelper(this).GetReceiverPartyEvento();
					doc.DocumentResponse = await FaceFuncs.GetDocumentResponse(this);
					doc.Note = FaceFuncs.GetNotaAceptacionTacita(this);

					// Set to the Document Property
					UblDocument = doc;
					SetXmlNameSapaces(UblDocument);
					// Passes the parent document's stored FaceUUID, not this event's UUID.
					await FaceFuncsGen.SetEventsControl(this, DocInfo.EncabezadoDoc.FaceUUID);
					FaceFuncsGen.SignatureExtension(this);
				}
				catch (Exception ex)
				{
					// Any failure while filling or signing is stored as an inconsistency and is
					// not rethrown; UblDocument may already hold the response if the failure came
					// after the assignment.
					EstadoValidar.AddInconsistencia("", "", null, ex);
				}
			}
		}

		/// <summary>
		/// Only an ApplicationResponseType is touched, and unlike the invoice and credit note
		/// versions no default namespace entry is registered.
		/// </summary>
		void SetXmlNameSapaces(IBaseDocument document)
		{
			if (document is ApplicationResponseType creditNote)
			{
				creditNote.Xmlns = null;
				creditNote.Xmlns = new System.Xml.Serialization.XmlSerializerNamespaces();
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

		async Task BuildRequisitos()
		{
		}

		async Task<UblSharp.UnqualifiedDataTypes.IdentifierType> GetUUIDIdentifier()
		{
			// For event id 34 the referenced id is derived from the loaded header via
			// GetDocumentId; for every other event it is the header's trimmed
			// StrDocReferenciaCompras.
			if (InfoEvento.IdEvento == 34)
			{
				// Buscar el documento padre
				var docId = FaceFuncsGen.GetDocumentId(DocInfo.EncabezadoDoc);
				return await new FACE_CudeHelper(this).GetCudeARIdentifier(Evento, docId, DocReferencedType);
			}
			return await new FACE_CudeHelper(this).GetCudeARIdentifier(Evento, DocInfo.EncabezadoDoc.StrDocReferenciaCompras.Trim(), DocReferencedType);
		}

		/// <summary>
		/// Makes the same reference choice as GetUUIDIdentifier but returns the CUDE as a string,
		/// calling GetCudeAR with true as its first argument.
		/// </summary>
		async Task<string> GetUUID()
		{
			if (InfoEvento.IdEvento == 34)
			{
				// Buscar el documento padre
				var docId = FaceFuncsGen.GetDocumentId(DocInfo.EncabezadoDoc);
				return await new FACE_CudeHelper(this).GetCudeAR(true, Evento, docId, DocReferencedType);
			}
			return await new FACE_CudeHelper(this).GetCudeAR(true, Evento, DocInfo.EncabezadoDoc.StrDocReferenciaCompras.Trim(), DocReferencedType);
		}
	}
}
