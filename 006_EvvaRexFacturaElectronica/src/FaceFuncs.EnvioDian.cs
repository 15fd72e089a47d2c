using Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using static EvvaRex.BussinessObjects.Seguridad.SeguFuncs;
using EvvaRex.FacturaElectronica.FirmaElctronica;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.ApiCustCare.Models;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica
{
	/// <summary>Define los métodos de la clase <see cref="FaceFuncs"/>.</summary>
	public static partial class FaceFuncs
	{
		/// <summary>
		/// Consulta a DIAN el status del sistema, para determinar si entrar a contingencia o no.
		/// </summary>
		static async Task VerifyDianAvailableForBill(string statusCode, EvvaRex_FACE_SendQueue docInfo, IFaceDoc doc, EstadoProceso estado, DapperContext dpCx, NotificationInfo notification)
		{
			// Si el parámetro no indica contingencia, reintentar el envío antes de entrar en contingencia.
			if (await Cache.GetParmAsync<bool>("FACE_EnContingenciaDian", dpCx, false) != true)
			{
				// Unless the contingency parameter is already set, the send is retried up to 3
				// times before contingency is decided. Each retry logs its attempt number (i + 1)
				// in the notification.
				for (int i = 0; i < 3; i++)
				{
					await notification.AddNewLineToDescription(string.Format(Errores.FACE_ServicioDianNoDisponible, statusCode, i + 1)).SaveChangesAsync();
					// Hacer spin y darle a Dian un minuto más, para que estabilice su servicio.
					// Si se sale del spin loop, verificar nuevamente si DIAN ya está disponible.
					System.Threading.Thread.Sleep(20 * 1000);
					// A null result from the retry keeps the previous status code. The contingency
					// check below therefore still sees the last known failure code.
					statusCode = await SendBillSync(docInfo, estado, dpCx) ?? statusCode;

				}
			}

			// This branch also runs when the contingency parameter was already on. In that case no
			// retries happened and the original status code is the one tested.
			if (Dian.StatusCodesContingenciaDian.Contains(statusCode))
			{
				// Indicar que entró en contingencia
				await notification.AddNewLineToDescription(Errores.FACE_EntrandoEnContingenciaDian).AddNewLineToDescription(Errores.FACE_EnvioDocumentosContingencia).AddNewLineToDescription(Errores.FACE_RegistroContingencaiGuardadoEnLog).SaveChangesAsync();
				// The document is marked as in contingency and not sent, so the normal send loop
				// does not treat it as delivered.
				docInfo.EnContingencia = true;
				docInfo.Enviado = false;
				// Agregar el documento a la lista de pendientes en contingencia
				await EntrarEnContingenciaDian(estado, dpCx);
				// Si el documento es factura electrónica, se debe de regenerar el documento como factura POS.
				if (doc.UblDocument is UblSharp.InvoiceType invoiceType)
				{
					// Only UBL invoices are converted. Other document types keep their type code
					// and are not re-signed.
					await notification.AddNewLineToDescription(Labels.FACE_SeCambioTipoDeDocumento).SaveChangesAsync();
					// The type code is changed before re-signing, so that the signature and
					// package cover the new type.
					invoiceType.InvoiceTypeCode = new() { Value = "04" };
					await SignAndPackDocAsync(docInfo, doc, estado, dpCx, null);
				}
			}
		}

		/// <summary>
		/// Obtener Documento Seleccionado
		/// </summary>
		private static void ObtenerDocumentoSeleccionado(DapperContext context, string senderGuid, string idDocumento)
		{
			// This is an async void local function. The caller does not wait for it, and any
			// exception it throws does not reach ObtenerDocumentoSeleccionado.
			async void ProcesarDocumentoSeleccionado()
			{
				var startDate = DateTime.Now;
				var timer = new TimeCounter();
				// The cloned context belongs to this local function and is disposed when it
				// finishes, independently of the caller's context.
				using var dpCx = Cx.Clone(context);

				async Task IniciarNotificacion()
				{
					var notification = await Notification.DIAN_FactualAuto.Get(idDocumento, dpCx)
						.ChangeToStarted(Labels.FACE_EnviandoDocumento).RemoveAddedOptions().SaveChangesAsync();
				}

				var estado = new EstadoProceso(MessageType.FACE_EnviarDocumento, senderGuid, null);
				// The notification is moved to Started before the document is looked up, so the
				// user sees progress even if the lookup fails.
				await IniciarNotificacion();
				estado.ConnetionString = dpCx.ConnectionString;

				// Obtiene el documento a partir de ID.
				var docInfo = await GetDocumentInfo(dpCx, estado, idDocumento);

				// Enviar el documento en el loop de envío.
				async Task EnviarDocumento()
				{
					// A document is only rebuilt when it exists and is either unsent or
					// unapproved. A document that is both sent and approved is skipped.
					if (docInfo != null && (!docInfo.Enviado || !docInfo.Aprobado))
					{
						IFaceDoc doc = await BuildUbl21DocAsync(docInfo, null, estado, dpCx);
					}
				}
			}

			ProcesarDocumentoSeleccionado();
		}

		/// <summary>
		/// Genera el XML del documento, lo firma y lo empaqueta.
		/// </summary>
		static async Task<bool> GenerarXmlYFirmar(EvvaRex_FACE_SendQueue queueInfo, DapperContext dpCx, NotificationInfo notification, DapperContext context, IValidable validable)
		{
			// The description changes before generation starts, so a failure still leaves
			// "generating XML" as the last visible step.
			await notification.ChangeDescriptionTo(Labels.FACE_GenerandoXML).SaveChangesAsync();
			var generado = false;
			try
			{
				var empresa = new Merlin_ParametrosEmpresa
				{
					IntIdEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", context, false),
				};
				var gen = new FACE_GeneradorDocumentos(Ambiente.Production, dpCx);
				// The generator receives a one-element list. First() below therefore takes the
				// document built from queueInfo.
				await gen.GenerarDocumentos([queueInfo], null, false);
				// Firmar y archivar xml
				await SignAndPackDocAsync(queueInfo, gen.Documentos.First(), validable.EstadoValidar, dpCx, notification);
				await notification.ChangeDescriptionTo(Labels.FACE_DocumentosFirmados).SaveChangesAsync();
				// Validation findings are added to the notification in memory. The result depends
				// on validable, not on whether signing completed.
				notification.AddInconsistencesLite(validable);
				return validable.IsValid;
			}
			catch (Exception ex)
			{
				// Any exception is recorded in the notification and the method falls through to
				// return false.
				await notification.AddInconsistences(ex).SaveChangesAsync();
			}
			return generado;
		}


		/// <summary>
		/// Enviar set de pruebas
		/// </summary>
		static async Task<bool> EnviarSetDePruebasAsync(EvvaRex_FACE_SendQueue queueInfo, DapperContext dpCx, NotificationInfo notification, string idDocumento)
		{
			await notification.ChangeDescriptionTo(Labels.FACE_EnviandoDocumento).SaveChangesAsync();

			// Enviar el documento a través del servicio WCF de DIAN.
			IValidable estadoEnvio = new Validable();
			// The send result is gathered in a new Validable, separate from any earlier validation
			// state, so that only send errors decide the outcome.
			await SendTestSetAsync(idDocumento, queueInfo.SetPruebasId, estadoEnvio.EstadoValidar, notification, dpCx);
			notification.AddInconsistencesLite(estadoEnvio);
			if (estadoEnvio.IsValid)
				await notification.ChangeDescriptionTo(Labels.FACE_SetDePruebasEnviadoRevisarEstado).SaveChangesAsync();
			else
				await notification.ChangeToError(Errors.FACE_IdSetDePruebasNoEsValido.Descripcion).SaveChangesAsync();
			return estadoEnvio.IsValid;
		}

		/// <summary>
		/// Envía el XML a DIAN, via WCF, en modo Sincrónico, utilizando DIAN 2.1.
		/// </summary>
		static async Task<string> SendBillSync(EvvaRex_FACE_SendQueue docInfo, EstadoProceso estado, DapperContext context)
		{
			async Task<string> RechazarPruebasInternas()
			{
				docInfo.Enviado = false;
				docInfo.FechaEnviado = DateTime.Now;
				// This internal rejection uses status "99", the same code that
				// ProcesarDianResponse returns for a DIAN response code of "99".
				estado.AddInconsistencia("", "99: RECHAZADO PRUEBAS INTERNAS EVVAREX");
				await Notification.DIAN_FactualAuto.Get(docInfo.StrIdDocumento, context).SetContext(context).ChangeToError().AddInconsistences(estado).SaveChangesAsync();
				return "99";
			}

			async Task<string> EnviarDocumento()
			{
				EstadoProceso estadoCliente = new();
				string statusCode = null;

				// Si no tiene Xml, ya se hizo un diagnóstico temprano. En vez de volver a intentar descargarlo.
				// El procesamiento de Respuesta del DIAN no se puede llevar a cabo si faltó el XML.
				if (docInfo.NombreArchivoXML != null && docInfo.NombreArchivoZip != null)
				{
					var notification = await Notification.DIAN_FactualAuto.Get(docInfo.StrIdDocumento, context)
						.AddNewLineToDescription(Labels.FACE_EnviandoDocumento).SaveChangesAsync();

					try
					{
						var timer = new TimeCounter();
						using var cl = await GetWcfClient(estadoCliente, context);

						// If the WCF client could not be created, its errors are merged into the
						// caller's state and no request is made.
						if (!estadoCliente.TieneInconsistencias)
						{
							string ruta = Path.Combine(await GetCloudDrivePath(context), docInfo.NombreArchivoZip);
							// The zip file is read whole from the cloud drive path. A missing file
							// throws and is handled by the catch below.
							var response = await cl.SendBillSyncAsync(docInfo.NombreArchivoZip, File.ReadAllBytes(ruta));
							statusCode = await ProcesarDianResponse(docInfo, estado, context, timer, response, notification, true);
						}
						else
						{
							estado.JoinSimple(estadoCliente);
						}
					}
					catch (Exception ex)
					{
						// Auditoría de documentos FACE que no pudieron ser procesados.
						docInfo.StatusLog = LoggerHelper.WriteToLog(docInfo.StatusLog, docInfo.StrIdDocumento, DateTime.Now, ex);
						estado.AddInconsistencia("", "FaceSoapHelper.SendBillSync()", ex);
						// Both the document log and the process state record the failure, and
						// statusCode stays null.
						await notification.AddInconsistences(ex).ChangeToError("FaceSoapHelper.SendBillSync()").SaveChangesAsync();
					}
				}
				return statusCode;
			}

			return await EnviarDocumento();
		}

		private static async Task<List<ParteNombre>> GetKnowPartsNamesAndSurnamesAsync(DapperContext dpCx)
		{
			// First word of each given name, for person-type 2 contracts only. Names of 2
			// characters or less, and names with characters outside Spanish letters and spaces,
			// are dropped. For example, "María José" contributes "María".
			string cmd = $"""
			select distinct 
			Nombre 
				from ( 
					select 
						LEFT(PrimerNombre, 
							CASE WHEN CHARINDEX(' ', PrimerNombre) > 0 
							THEN CHARINDEX(' ', PrimerNombre) - 1 
							ELSE LEN(PrimerNombre) END 
						) as Nombre 
					from Merlin_Contratos 
					where IntTipoPersona = 2 and PrimerNombre is not null and RTRIM(LTRIM(PrimerNombre)) <> '' 
					union all 
					select 
						LEFT(SegundoNombre, 
							CASE WHEN CHARINDEX(' ', SegundoNombre) > 0 
							THEN CHARINDEX(' ', SegundoNombre) - 1 
							ELSE LEN(SegundoNombre) END 
						) as Nombre 
					from Merlin_Contratos 
					where IntTipoPersona = 2 and SegundoNombre is not null and RTRIM(LTRIM(SegundoNombre)) <> '' 
				) as Nombres 
				where LEN(Nombre) > 2 
					and Nombre not like '%[^A-Za-zÁÉÍÓÚáéíóúÑñ ]%' 
			""";
			var nombres = (await dpCx.QueryAsync<string>(cmd)).ToList();
			var parteNombres = nombres.Select(s => new ParteNombre { Descripcion = s, EsNombre = true }).ToList();
			return parteNombres;
		}

		private static async Task<List<ParteNombre>> GetKnowPartsLastNames2Async(DapperContext dpCx)
		{
			// Same extraction for surnames, but without the letter filter, so surnames containing
			// other characters are kept.
			string cmd = $"""
						select distinct 
						Apellido 
							from ( 
								select 
									LEFT(PrimerApellido, 
										CASE WHEN CHARINDEX(' ', PrimerApellido) > 0 
										THEN CHARINDEX(' ', PrimerApellido) - 1 
										ELSE LEN(PrimerApellido) END 
									) as Apellido 
								from Merlin_Contratos 
								where IntTipoPersona = 2 and PrimerApellido is not null and RTRIM(LTRIM(PrimerApellido)) <> '' 
								union all 
								select 
									LEFT(SegundoApellido, 
										CASE WHEN CHARINDEX(' ', SegundoApellido) > 0 
										THEN CHARINDEX(' ', SegundoApellido) - 1 
										ELSE LEN(SegundoApellido) END 
									) as Apellido 
								from Merlin_Contratos 
								where IntTipoPersona = 2 and SegundoApellido is not null and RTRIM(LTRIM(SegundoApellido)) <> '' 
							) as Apellidos 
							where LEN(Apellido) > 2 
						""";
			var apellidos = (await dpCx.QueryAsync<string>(cmd)).ToList();
			var parteNombres = apellidos.Select(s => new ParteNombre { Descripcion = s, EsNombre = false }).ToList();
			return parteNombres;
		}

		public static async Task<string> ProcesarDianResponse(EvvaRex_FACE_SendQueue docInfo, EstadoProceso estado, DapperContext context, TimeCounter timer, DianResponse response, NotificationInfo notification, bool notificarAprobado = false)
		{
			string statusCode;
			bool ExisteReglaValidacionEventCodeVenta()
			{
				bool existeReglaDocumentoDuplicado = false;
				// An error message containing "Regla: 90" marks the document as already received
				// by DIAN. A response without error messages has none.
				foreach (var item in response.ErrorMessage ?? Array.Empty<string>())
				{
					if (item.Contains("Regla: 90"))
					{
						existeReglaDocumentoDuplicado = true;
						break;
					}
				}
				return existeReglaDocumentoDuplicado;
			}
			async Task ProcesarDocumentoAprobado()
			{
				var validacionInf = GetInfoValidacionByDocumentAsync(docInfo);
				docInfo.Enviado = true;
				docInfo.Aprobado = true;
				// The validation date text is parsed as the send date. A value that DateTime.Parse
				// cannot read throws here.
				docInfo.FechaEnviado = DateTime.Parse(validacionInf.ValidationDate);
				docInfo.FechaValidacion = validacionInf.ValidationDate;
				await context.UpdateAsync(docInfo, docInfo.GetMemberNames(g => new { g.FechaEnviado, g.FechaValidacion, g.Enviado, g.Aprobado }));
				// This assigns the statusCode local declared by the out variable below, so an
				// approved response returns "00".
				statusCode = "00";
				await CheckAndNotifyAsync();
			}
			async Task ProcesarDocumentoNoAprobado()
			{
				docInfo.Enviado = false;
				docInfo.FechaEnviado = DateTime.Now;
				estado.AddInconsistencia("", response.StatusCode + ": " + response.StatusDescription);
				if (response.ErrorMessage != null)
				{
					foreach (var item in response.ErrorMessage)
					{
						estado.AddInconsistencia("", item);
					}
				}
				if (notification is not null)
				{
					await notification.SetContext(context).ChangeToError().AddInconsistences(estado).SaveChangesAsync();
				}
			}
			async Task ProcesarDocumentoAprobadoConAceptacionExpresaTacita()
			{
				var validacionInf = GetInfoValidacionByDocumentAsync(docInfo);
				docInfo.Enviado = true;
				docInfo.FechaEnviado = DateTime.Now;
				docInfo.FechaValidacion = validacionInf.ValidationDate;
				await context.UpdateAsync(docInfo, docInfo.GetMemberNames(g => new { g.FechaEnviado, g.FechaValidacion, g.Enviado }));
				Merlin_MovimientoDocumentosFacturacion_Enc docEnc = new()
				{
					StrIdDocumento = docInfo.StrIdDocumento,
					FaceUUID = docInfo.UUID,

				};
				await context.UpdateAsync(docEnc, docEnc.GetMemberNames(g => new { g.FaceUUID }));
				await CheckAndNotifyAsync();
			}
			async Task CheckAndNotifyAsync()
			{
				// The non-short-circuit & evaluates both sides. Notification only happens when one
				// exists and the caller asked for approval notices.
				if (notification is not null & notificarAprobado)
				{
					await notification.SetContext(context).ChangeToEndedAndMarkToDelete(Labels.FACE_DocumentoEnviadoDian, 60).AddManualCloseCommand().AddApprovedStamp().SaveChangesAsync();
				}
			}
			// statusCode is initialised from the timer check and is returned unchanged unless
			// approval sets it to "00".
			timer.CheckElapsedTime("", estado, out statusCode);
			// Se revisa si todo llego bien o si llegaron errores
			bool existeReglaValidacionEventCodeVenta = ExisteReglaValidacionEventCodeVenta();
			// A successful send that also reports rule 90 goes through the rejected path first,
			// and is then recorded as sent with its UUID.
			if (response.IsValid && !existeReglaValidacionEventCodeVenta)
			{
				await ProcesarDocumentoAprobado();
			}
			else
			{
				await ProcesarDocumentoNoAprobado();
				// Response code "99" returns immediately, even if rule 90 was reported.
				if (response.StatusCode == "99")
				{
					return "99";
				}
				else if (existeReglaValidacionEventCodeVenta)
				{
					//Se debe de hacer la validacion del documento para saber que estado tiene y luego pasarlo al memso estado en factura electronica
					await ProcesarDocumentoAprobadoConAceptacionExpresaTacita();
				}
			}

			return statusCode;
		}

		/// <summary>
		/// Actualiza los nombres y apellidos del tercero a partir del nombre del adquiriente reportado por DIAN.
		/// </summary>
		static async Task ActualizarInfoNombresTercero(Merlin_Contratos tercero, AdquirienteResponse adquiriente, DapperContext dpCx)
		{

			async Task GuardarNombresYApellidos(AdquirienteResponse response)
			{
				async Task<bool> UtilizarApiCustomer()
				{
					string user = await Cache.GetParmAsync<string>("StrNit", dpCx, false);
					// The external classification service is tried first. Local word splitting is
					// only used when it fails or returns an unreadable object.
					ApiResponse clasificadoResponse = await Modelos.Shared.ApiCustCare.CustCareService.Utilidades.ClasificarNombreApellidosAsync(response.ReceiverName, user);
					if (clasificadoResponse.IsValid)
					{
						try
						{
							// A null name part in the returned object throws
							// NullReferenceException. The catch returns false, and the local split
							// then overwrites the names.
							NombreCompleto nombreCompleto = clasificadoResponse.GetResponseObject<NombreCompleto>();

							tercero.SegundoApellido = nombreCompleto.SegundoApellido.Descripcion;
							tercero.PrimerApellido = nombreCompleto.PrimerApellido.Descripcion;
							tercero.PrimerNombre = nombreCompleto.PrimerNombre.Descripcion;
							tercero.SegundoNombre = nombreCompleto.SegundoNombre.Descripcion;

							return true;
						}
						catch
						{
							return false;
						}
					}

					return false;
				}

				void HacerSplitNombreCompleto()
				{
					string[] nombreCompletoArray = response.ReceiverName.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

					// With more than 4 words, the first two are surnames in reversed order and
					// everything from the fifth word on is joined into the second given name. For
					// example, "A B C D E" gives SegundoApellido=A, PrimerApellido=B,
					// PrimerNombre=C, SegundoNombre="D E".
					if (nombreCompletoArray.Length > 4)
					{

						tercero.SegundoApellido = nombreCompletoArray[0];
						tercero.PrimerApellido = nombreCompletoArray[1];
						tercero.PrimerNombre = nombreCompletoArray[2];
						tercero.SegundoNombre = string.Join(" ", nombreCompletoArray.Skip(3));
					}
					else
					{
						if (nombreCompletoArray.Length == 4)
						{
							tercero.PrimerApellido = nombreCompletoArray[0];
							tercero.SegundoApellido = nombreCompletoArray[1];
							tercero.PrimerNombre = nombreCompletoArray[2];
							tercero.SegundoNombre = nombreCompletoArray[3];
						}
						// esta opcion se ejecuta al haber por default un apellido y un nombre, se presume en esta opcion que el primero item es el nombre y el segundo el apellido,
						// se invierten los datos para que el primero sea el apellido y el 2 el nombre
						else if (nombreCompletoArray.Length == 3)
						{
							// With 3 words, the last word becomes the first given name and
							// SegundoApellido is left untouched.
							tercero.PrimerNombre = nombreCompletoArray[2];
							tercero.SegundoNombre = nombreCompletoArray[1];
							tercero.PrimerApellido = nombreCompletoArray[0];
						}
						else if (nombreCompletoArray.Length == 2)
						{
							tercero.PrimerNombre = nombreCompletoArray[1];
							tercero.PrimerApellido = nombreCompletoArray[0];
						}
						else if (nombreCompletoArray.Length == 1)
						{
							// The untrimmed original string is stored. An empty or all-space name
							// leaves every field unchanged.
							tercero.PrimerNombre = response.ReceiverName;
						}
					}
				}

				// This runs before classification, so it happens even when classification fails.
				await ReportarNombresYApellidosAsync(dpCx);
				bool quedoClasificado = await UtilizarApiCustomer();
				if (!quedoClasificado)
				{
					HacerSplitNombreCompleto();
				}
			}

			await GuardarNombresYApellidos(adquiriente);
		}

		/// <summary>
		/// Builds the UBL 2.1 document of a queued entry in the company's environment, with the document
		/// class its module asks for (FACE_GeneradorDocumentos). Returns null, with the reasons in estado,
		/// when the module has no electronic document.
		/// </summary>
		static async Task<IFaceDoc> BuildUbl21DocAsync(EvvaRex_FACE_SendQueue docInfo, FACEDocInfoComun infoComun, EstadoProceso estado, DapperContext dpCx)
		{
			var gen = new FACE_GeneradorDocumentos(await GetAmbienteFacturacion(dpCx), dpCx);
			estado.JoinSimple(await gen.GenerarDocumentos([docInfo], infoComun, false));
			return gen.Documentos.FirstOrDefault();
		}

		/// <summary>
		/// Signs the generated document and packs it for DIAN: the file names take the next send number of
		/// the document type and of the zips (EvvaRex_FACE_SendControl), the zip is written to the cloud
		/// drive folder with the signed XML beside it, and the queue entry gets the names, UUID and send
		/// number, marked generated and prepared. Errors go to estado.
		/// </summary>
		static async Task SignAndPackDocAsync(EvvaRex_FACE_SendQueue queueInfo, IFaceDoc doc, EstadoProceso estado, DapperContext dpCx, NotificationInfo notification = null)
		{
			var context = dpCx ?? doc.Context;
			try
			{
				var certificate = await FirmaDigital.Get509Certificate2Async(estado, context);
				if (certificate == null) return;
				var rolFirmante = (RolFirmante)await Cache.GetParmAsync<int>("FACE_RolFirmante", context);
				var sendControl = await FACERepository.GetIdEnvioByTipoDocAsync(DateTime.Now.Year, doc.TipoDocumentoEnvio, context);
				var zipControl = await FACERepository.GetIdEnvioByTipoDocAsync(DateTime.Now.Year, FaceTipoDocumentoEnvio.Attached, context);
				sendControl.IdDeEnvioActual += 1;
				zipControl.IdDeEnvioActual += 1;
				var namesHelper = new FACE_NamesHelper(doc);
				string xmlName = (await namesHelper.GetNames(sendControl.IdDeEnvioActual)).First().DocName;
				string zipName = await namesHelper.GetZippedName(zipControl.IdDeEnvioActual);

				// The signed XML is kept beside its zip in the cloud drive folder (the documents must be
				// kept), where a batch takes it from.
				string drive = await GetCloudDrivePath(context);
				SignAndZip(doc, certificate, rolFirmante, xmlName, Path.Combine(drive, zipName));
				File.WriteAllBytes(Path.Combine(drive, xmlName), doc.XmlInfo);

				queueInfo.NombreArchivoXML = xmlName;
				queueInfo.NombreArchivoZip = zipName;
				queueInfo.UUID = doc.UUID;
				queueInfo.IdEnvio = sendControl.IdDeEnvioActual;
				queueInfo.EstadoEnvio = (int)FaceSendState.Preparado;
				queueInfo.Generado = true;
				await context.UpdateAsync(sendControl, sendControl.GetMemberNames(g => new { g.IdDeEnvioActual }));
				await context.UpdateAsync(zipControl, zipControl.GetMemberNames(g => new { g.IdDeEnvioActual }));
				await context.UpdateAsync(queueInfo, queueInfo.GetMemberNames(g => new { g.NombreArchivoXML, g.NombreArchivoZip, g.UUID, g.IdEnvio, g.EstadoEnvio, g.Generado }));
				if (notification != null)
					await notification.AddNewLineToDescription(Labels.FACE_DocumentosFirmados).SaveChangesAsync();
			}
			catch (Exception ex)
			{
				estado.AddInconsistencia("", $"{nameof(FaceFuncs)}.{nameof(SignAndPackDocAsync)}({queueInfo.StrIdDocumento})", ex);
			}
		}
	}
}
