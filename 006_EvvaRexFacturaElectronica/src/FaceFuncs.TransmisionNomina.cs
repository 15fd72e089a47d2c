/*
 * Transmits individual payroll documents to the DIAN service and computes the codes that identify
 * them. ProcessNominaAsync reads the send-queue row for a document. If the row is not approved, it
 * builds the document and pushes it through the engine. Otherwise it checks the status of a row
 * that has not been sent. The send methods get a WCF client from GetWcfClient, pass each service
 * response to ProcesarDianResponse, and record exceptions as severe inconsistencies on
 * info.EstadoValidar. The two CUNE methods concatenate the same eleven fields, hash them with
 * SHA-384 and store the hash in doc.UUID.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Nomina;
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
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Uploads the zip only when the queue row is not approved and both file names are set, and
        /// returns the status code produced by ProcesarDianResponse. An empty string comes back
        /// when nothing is sent or an exception occurs. An approved row only closes the
        /// notification with the already-transmitted label and marks it for deletion. A row that is
        /// not approved but lacks a file name does nothing.
        /// </summary>
        private static async Task<string> _SendNominaIndividualAsync(FACENominaInfo info,
                                                                     DapperContext context,
                                                                     Ambiente ambiente,
                                                                     EvvaRex_FACE_SendQueue docInfo,
                                                                     TimeCounter timer,
                                                                     global::EvvaRex.Modelos.Shared.CentroDeNotificaciones.NotificationInfo notification)
        {
            string statusCode = String.Empty;
            if (!docInfo.Aprobado && docInfo.NombreArchivoXML != null && docInfo.NombreArchivoZip != null)
            {
                using (WcfDianCustomerServicesClient cl = await GetWcfClient(info.EstadoValidar, context, ambiente))
                {
                    try
                    {
                        // The zip path is the cloud-drive root joined with NombreArchivoZip, and
                        // the whole file is read into memory before it is sent.
                        var pathRoot = await GetCloudDrivePath(context);
                        string ruta = System.IO.Path.Combine(pathRoot, docInfo.NombreArchivoZip);
                        var response = await cl.SendNominaSyncAsync(File.ReadAllBytes(ruta));
                        statusCode = await ProcesarDianResponse(docInfo, info.EstadoValidar, context, timer, response, notification);
                    }
                    catch (Exception ex)
                    {
                        // The exception is not rethrown. It becomes a Grave inconsistency, and the
                        // notification is given those inconsistencies and switched to error, so
                        // the caller only sees an empty status.
                        info.EstadoValidar.AddInconsistencia("", "FaceFuncs.SendNominaIndividualAsync(" + ((EngineDocument)info.Document).Header.StrIdDocumento + ")", ex, TipoInconsistencia.Grave, GrupoInconsistencias.General);
                        await LocalNotificationFuncs.SaveChangesAsync(notification.AddInconsistences(info.EstadoValidar).ChangeToError());
                    }
                }
            }
            else
            {
                if (docInfo.Aprobado)
                {
                    await LocalNotificationFuncs.SaveChangesAsync(notification.ChangeToEndedAndMarkToDelete(Labels.FACE_DocumentoYaFueTransmitidoDian, 15));
                }
            }
            return statusCode;
        }

        /// <summary>
        /// Returns the send-queue row for the document. When forzarConsultar is true, the build
        /// step is skipped and only the status branch can run. A missing row in that case returns
        /// null without contacting the service.
        /// </summary>
        private static async Task<EvvaRex_FACE_SendQueue> ProcessNominaAsync(FACENominaInfo info,
                                                                                DapperContext context,
                                                                                Ambiente ambiente,
                                                                                TipoNotaAjusteNomina tipoNota,
                                                                                DapperContext dpCx,
                                                                                TimeCounter timer,
                                                                                global::EvvaRex.Modelos.Shared.CentroDeNotificaciones.NotificationInfo notification,
                                                                                bool forzarConsultar = false)
        {
            var idDoc = ((EngineDocument)info.Document).Header.StrIdDocumento;
            EvvaRex_FACE_SendQueue tmpDocInfo = await GetDocumentInfo(dpCx, info.EstadoValidar, idDoc);
            if (!forzarConsultar && (tmpDocInfo == null || !tmpDocInfo.Aprobado))
            {
                IFaceDoc doc;
                // MODIFICA and REEMPLAZA share one adjustment builder that receives the note type,
                // while NINGUNA builds a plain individual payroll document.
                switch (tipoNota)
                {
                    case TipoNotaAjusteNomina.NINGUNA:
                        doc = await BuildNominaDocAsync<FACE_Doc_NominaIndividual>(info, context, null, TipoNotaAjusteNomina.NINGUNA, ambiente);
                        break;
                    case TipoNotaAjusteNomina.MODIFICA:
                        doc = await ProcesarDocSoporteDeAjusteNominaSetPruebasAsync(info, ambiente, tipoNota, dpCx);
                        break;
                    case TipoNotaAjusteNomina.REEMPLAZA:
                        doc = await ProcesarDocSoporteDeAjusteNominaSetPruebasAsync(info, ambiente, tipoNota, dpCx);
                        break;
                }
                // The push runs inside the caller's dpCx transaction. The row is then read again,
                // so the returned value reflects the queue state after the push.
                await EngineFuncs.Push(idDoc, transaction: dpCx);
                tmpDocInfo = await GetDocumentInfo(dpCx, info.EstadoValidar, idDoc);
            }
            else
            {
                // Rows that are approved or already marked Enviado are returned as read, with no
                // call to the service.
                if (tmpDocInfo != null && !tmpDocInfo.Enviado)
                {
                    await SendNominaIndividualAsync(info, context, ambiente, dpCx, timer, notification);
                }
            }
            return tmpDocInfo;
        }

        /// <summary>
        /// Asks the service for the status of the stored UUID instead of uploading. When the
        /// response is not valid, the plain payroll document is rebuilt with NINGUNA whatever the
        /// original note type was. Only the status code is returned.
        /// </summary>
        private static async Task<string> SendNominaIndividualAsync(FACENominaInfo info,
                                                                    DapperContext context,
                                                                    Ambiente ambiente,
                                                                    DapperContext dpCx,
                                                                    TimeCounter timer,
                                                                    global::EvvaRex.Modelos.Shared.CentroDeNotificaciones.NotificationInfo notification)
        {
            string statusCode = String.Empty;
            var idDoc = ((EngineDocument)info.Document).Header.StrIdDocumento;
            EvvaRex_FACE_SendQueue tmpDocInfo = await GetDocumentInfo(dpCx, info.EstadoValidar, idDoc);
            using (WcfDianCustomerServicesClient cl = await GetWcfClient(info.EstadoValidar, context, ambiente))
            {
                try
                {
                    // If no queue row exists, tmpDocInfo is null and this dereference throws
                    // inside the try. The throw ends up as a recorded inconsistency rather than
                    // propagating.
                    var response = await cl.GetStatusAsync(tmpDocInfo.UUID);
                    statusCode = await ProcesarDianResponse(tmpDocInfo, info.EstadoValidar, context, timer, response, notification, true);
                    if (!response.IsValid)
                    {
                        await BuildNominaDocAsync<FACE_Doc_NominaIndividual>(info, context, null, TipoNotaAjusteNomina.NINGUNA, ambiente);
                        tmpDocInfo = await GetDocumentInfo(dpCx, info.EstadoValidar, idDoc);
                    }
                }
                catch (Exception ex)
                {
                    // This variant records the error but leaves the notification unchanged.
                    info.EstadoValidar.AddInconsistencia("", "FaceFuncs.SendNominaIndividualAsync(" + ((EngineDocument)info.Document).Header.StrIdDocumento + ")", ex, TipoInconsistencia.Grave, GrupoInconsistencias.General);
                }
            }
            return statusCode;
        }

        /// <summary>
        /// Returns true when there are no inconsistencies, or when the only one is
        /// FACE_DocumentoYaEnviadoDian. In that case the notification's inconsistencies are also
        /// cleared. For example, that error plus any second inconsistency gives a count of 2, so
        /// the result is false.
        /// </summary>
        private static async Task<bool> ManageIfAlreadySendedError(FACENominaInfo info, global::EvvaRex.Modelos.Shared.CentroDeNotificaciones.NotificationInfo notification)
        {
            var permite = false;
            if (info.EstadoValidar.TieneInconsistencias)
            {
                if (info.EstadoValidar.TieneInconsistencias && info.EstadoValidar.HasError(Errors.FACE_DocumentoYaEnviadoDian) && info.EstadoValidar.CantidadInconsistencias == 1)
                {
                    permite = true;
                    await LocalNotificationFuncs.SaveChangesAsync(notification.RemoveInconsistences());
                }
            }
            else
                permite = true;
            return permite;
        }

        /// <summary>
        /// Links the payroll document to its base document. Only the StrIdDocumentoBaseNota column
        /// is updated, through the member-name list, before the engine saves the whole document.
        /// eDoc and info.Document are the same reference, so setting the header through either
        /// changes both.
        /// </summary>
        private static async Task<EngineDocument> MigrateBK(FACENominaInfo info, string idDocumentoBase, DapperContext dpCx)
        {
            EngineDocument eDoc = (EngineDocument)info.Document;
            ((EngineDocument)info.Document).Header.StrIdDocumentoBaseNota = idDocumentoBase;
            await dpCx.UpdateAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(eDoc.Header, eDoc.Header.GetMemberNames(g => g.StrIdDocumentoBaseNota));
            await EngineFuncs.SaveProgramaticDocument(eDoc, false);
            return eDoc;
        }

        /// <summary>
        /// T selects the document class, and any other type returns null. The repository lookup
        /// gets true as its second argument exactly when idDocumentoBase is given. Both branches
        /// convert the document date using the company's trimmed FACE_ZonaHoraria. A null
        /// DatFechaDocumento makes .Value throw InvalidOperationException.
        /// </summary>
        private static async Task<IFaceDoc> BuildNominaDocAsync<T>(FACENominaInfo info,
                                                                   DapperContext dpCx,
                                                                   FACEDocInfoComun infoComun,
                                                                   TipoNotaAjusteNomina tipoNota,
                                                                   Ambiente ambiente,
                                                                   string idDocumentoBase = null)
        {
            IFaceDoc docSoporte = null;
            FACEDocInfo docInfo = await EvvaRex.BussinessObjects.DataRepository.FACERepository.GetFaceInfoByIdAsync(((EngineDocument)info.Document).Header.StrIdDocumento, idDocumentoBase != null, infoComun, dpCx);
            if (typeof(T) == typeof(FACE_Doc_NominaIndividual))
            {
                docSoporte = new FACE_Doc_NominaIndividual(info.Doc.StrIdDocumento, ambiente, infoComun, dpCx)
                {
                    NominaInfo = info,
                    FechaDocumentoUtf = FechasHelper.UtfDate(docInfo.EncabezadoDoc.DatFechaDocumento.Value, docInfo.Empresa.FACE_ZonaHoraria.Trim()),
                    DocInfo = docInfo
                };
            }
            else if (typeof(T) == typeof(FACE_Doc_NominaIndividualDeAjuste))
            {
                // The adjustment class is built only after the base-document link is written, so
                // the save happens before the document object is created.
                EngineDocument eDoc = await MigrateBK(info, idDocumentoBase, dpCx);
                info.Document = eDoc;
                docSoporte = new FACE_Doc_NominaIndividualDeAjuste(info.Doc.StrIdDocumento, ambiente, infoComun, tipoNota, dpCx)
                {
                    NominaInfo = info,
                    FechaDocumentoUtf = FechasHelper.UtfDate(docInfo.EncabezadoDoc.DatFechaDocumento.Value, docInfo.Empresa.FACE_ZonaHoraria.Trim()),
                    DocInfo = docInfo
                };
            }
            return docSoporte;
        }

        /// <summary>
        /// Returns the document types whose id is configured in the company-per-module parameters
        /// for any module in ModulosNomina.
        /// </summary>
        public static async Task<List<Merlin_TiposDocumentos>> GetTiposDocumentosNominaIndividualAsync(DapperContext context)
        {
            // The query runs on a clone of the caller's context, and the clone is disposed when
            // the block ends.
            using (DapperContext dpCx = global::EvvaRex.Tools.Dapper.Cx.Clone.Invoke(context))
            {
                string StrIdDocumento;
                // The module ids are joined with commas, so modules 10 and 20 become "10,20". The
                // SQL's string_split turns that single parameter back into integers.
                StrIdDocumento = ListExtensions.NumberListToString<int>(FaceFuncs.ModulosNomina.Cast<int>().ToList(), ",");
                // The document types that the company's parameters assign to the payroll modules.
                var cmd = @"select * 
    from Merlin_TiposDocumentos 
    where IntIdDocumento in (select IntIdDocumento 
        from Merlin_ParametrosEmpresa_x_Modulo 
        where IntIdModulo in (select cast(value as int) from string_split(@StrIdDocumento, ','))) 
";
                return (await dpCx.QueryAsync<Merlin_TiposDocumentos>(cmd, new { StrIdDocumento })).ToList();
            }
        }

        public static async Task<List<Merlin_MediosPago>> GetMediosPagoNominaIndividualAsync(DapperContext context)
        {
            using (DapperContext dpCx = global::EvvaRex.Tools.Dapper.Cx.Clone.Invoke(context))
            {
                // Payment methods are reached through a left join from contracts. A contract with
                // no matching method yields an all-null row, which distinct reduces to at most
                // one.
                var cmd = "select distinct p.*    from EvvaRex_NM_Contratos as c        left outer join Merlin_MediosPago as p on c.IdMedioDePago = p.IntIdmedioPago ";
                return (await dpCx.QueryAsync<Merlin_MediosPago>(cmd)).ToList();
            }
        }

        public static async Task<List<Merlin_Terceros_Tipos_De_Identificacion>> GetNominaTiposTerceroAsync(DapperContext context)
        {
            using (DapperContext dpCx = global::EvvaRex.Tools.Dapper.Cx.Clone.Invoke(context))
            {
                // Identification types are reached by two left joins, from payroll contract to
                // contract by third-party id and then to the type table. Unmatched contracts can
                // therefore add one all-null row.
                var cmd = @"select distinct t.* 
    from EvvaRex_NM_Contratos as n 
    left outer join Merlin_Contratos as c on n.IdTercero = c.NumIdContrato 
    left outer join Merlin_Terceros_Tipos_De_Identificacion as t on c.IntIdTipoIdentificacion = t.IntIdTipoIdentificacion 
";
                return (await dpCx.QueryAsync<Merlin_Terceros_Tipos_De_Identificacion>(cmd)).ToList();
            }
        }

        /// <summary>
        /// The security code is the SHA-384 of the FACE_NM_IdDelSoftware parameter, the software
        /// PIN and the document number, joined with no separator. An ID "A", a PIN "B" and a number
        /// "NE1" hash the string "ABNE1".
        /// </summary>
        public static async Task<string> GetSoftwareSecurityCodeAsync(IFaceDoc doc)
        {
            var softPin = FaceFuncsGen.GetSoftwarePin(doc);
            var softID = await Cache.GetParmAsync<string>("FACE_NM_IdDelSoftware", doc.Context, false);
            var softwareSC = softID + softPin + doc.IdDocumentoFACE;
            return FaceFuncsGen.GetSHA384(softwareSC);
        }

        /// <summary>
        /// Produces the CUNE string with devengados and deducciones fixed at zero and the employee
        /// document set to "0". All three amounts go through the same two-decimal truncating
        /// formatter. The hash is also stored in doc.UUID.
        /// </summary>
        public static async Task<string> GetCodigoUnicoElectronicoSinValoresAsync(IFaceDoc doc)
        {
            decimal dev = 0.00M;
            decimal ded = 0.00M;
            var _NumNe = doc.IdDocumentoFACE;
            var FecFac = FaceFuncsGen.FechaDocumento(doc, "-");
            var HorFac = FaceFuncsGen.HoraDocumento(doc);
            var valDev = dev.DecimalTrunked2DecImalsToString();
            var valDed = ded.DecimalTrunked2DecImalsToString();
            var vlTodN = (dev - ded).DecimalTrunked2DecImalsToString();
            var _nitNE = await FACE_CalcsHelper.NitFacturador(doc);
            var docEmp = "0";
            var tipXML = ((int)doc.TipoDocumento).ToString().Trim();
            var sftPin = FaceFuncsGen.GetSoftwarePin(doc);
            var tipAmb = ((int)doc.Ambiente).ToString().Trim();
            // The fields are joined with no separators, so the hash depends on both their order
            // and their exact text. A change to either produces a different code.
            var cune = _NumNe + FecFac + HorFac + valDev + valDed + vlTodN + _nitNE + docEmp + tipXML + sftPin + tipAmb;
            var cuneSha384 = FaceFuncsGen.GetSHA384(cune);
            doc.UUID = cuneSha384;
            return cuneSha384;
        }

        /// <summary>
        /// Same field sequence as the version without values, but with the real totals. vlTodN is
        /// devengados minus deducciones: 1,000,000 earned and 80,000 deducted give 920,000 before
        /// formatting. The employee's identity number is trimmed from NominaInfo.Tercero.
        /// </summary>
        public static async Task<string> GetCodigoUnicoElectronicoAsync(IFaceDoc doc)
        {
            decimal dev = GetDevengadosTotal(doc);
            decimal ded = GetDeduccionesTotal(doc);
            var _NumNe = doc.IdDocumentoFACE;
            var FecFac = FaceFuncsGen.FechaDocumento(doc, "-");
            var HorFac = FaceFuncsGen.HoraDocumento(doc);
            var valDev = dev.DecimalTrunked2DecImalsToString();
            var valDed = ded.DecimalTrunked2DecImalsToString();
            var vlTodN = (dev - ded).DecimalTrunked2DecImalsToString();
            var _nitNE = await FACE_CalcsHelper.NitFacturador(doc);
            var docEmp = doc.NominaInfo.Tercero.NumeroDocumentoIdentidad.Trim();
            var tipXML = ((int)doc.TipoDocumento).ToString().Trim();
            var sftPin = FaceFuncsGen.GetSoftwarePin(doc);
            // Both the document type and the environment enter the string as their integer enum
            // values, not their names.
            var tipAmb = ((int)doc.Ambiente).ToString().Trim();
            var cune = _NumNe + FecFac + HorFac + valDev + valDed + vlTodN + _nitNE + docEmp + tipXML + sftPin + tipAmb;
            var cuneSha384 = FaceFuncsGen.GetSHA384(cune);
            doc.UUID = cuneSha384;
            return cuneSha384;
        }
    }
}
