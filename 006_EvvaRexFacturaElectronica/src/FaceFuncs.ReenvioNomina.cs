/*
 * Runs two payroll electronic-document flows and builds two adjustment payloads.
 * SendNominaIndividualDeAjuste replaces an existing document. SendNominaIndividual resends a
 * contract's payroll for a period whose current document was deleted. Each sender works on its own
 * context, dpCx, which it disposes at the end. Each creates a saved notification, gathers the
 * payroll data, sends it, and then marks the notification as failed or finished depending on
 * whether the returned code is "00". The two Build methods turn an IFaceDoc into the Reemplazar or
 * Eliminar adjustment type.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.FacturaElectronica.Nomina;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Returns void, so the caller has no task to await. Every query, notification and send
        /// below goes through dpCx, not the context passed in.
        /// </summary>
        public static async void SendNominaIndividualDeAjuste(DapperContext context, string idDocumentoReemplazar, string peridoReporte, Ambiente ambiente)
        {
            // dpCx is disposed in the finally block, so the local functions that capture it must
            // finish before the method returns.
            var dpCx = Cx.Clone(context);

            try
            {
                var ter = await TerceroFuncs.GetTerceroDeUnDocumento(idDocumentoReemplazar, dpCx);

                var doc = await EngineFuncs.GetDocHeaderByIdAsync(idDocumentoReemplazar, dpCx);
                var vld = new Validable();

                // Creates the document notification, gives it the replacement title and a
                // description ending with the document id, and saves it. The saved instance is
                // what the later steps update.
                var notification = await LocalNotificationFuncs.SaveChangesAsync(
                                    LocalNotificationFuncs.ChangeDescriptionTo(
                                        LocalNotificationFuncs.NewTitle(
                                            LocalNotificationFuncs.Create(Notification.Documento, idDocumentoReemplazar, dpCx),
                                            Recursos.Lenguaje.Labels.NOMINA_ReemplazandoNomina),
                                        $"{Recursos.Lenguaje.Labels.NOMINA_ReemplazandoNomina} ({idDocumentoReemplazar})"));

                // When this check fails, nothing else happens and the notification keeps the state
                // it was saved with.
                if (await SePuedeGenearNotaAjusteNominaAsync(vld, doc, notification, dpCx))
                {
                    try
                    {
                        // doc.IdContratoNomina.Value throws if the header has no contract. That
                        // throw lands in the catch below, like a failed lookup or send, and turns
                        // the notification into an error.
                        var nomina = await GetInfoNominaEvvaRexByContratoAsync(vld,
                                                                                peridoReporte,
                                                                                doc.IdContratoNomina.Value,
                                                                                Modules.NivelacionDeNominaElectromica,
                                                                                notification,
                                                                                dpCx);

                        // The adjustment is sent as a Reemplazar note that points at
                        // idDocumentoReemplazar. A returned code of "00" counts as success, and
                        // any other code takes the error path.
                        var codigo = await SendNominaIndividualDeAjusteAsync(nomina,
                                                                            TipoNotaAjusteNomina.Reemplazar,
                                                                            idDocumentoReemplazar,
                                                                            dpCx,
                                                                            ambiente);

                        if (codigo != "00") await ReemplazarNominaError();
                        else await FinalizarReemplazoNomina();
                    }
                    catch (Exception e)
                    {
                        // Empty field names are used because the exception itself is the recorded
                        // problem. The notification is switched to error and saved with these
                        // inconsistencies.
                        vld.EstadoValidar.AddInconsistencia("", "", null, e);

                        await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(
                                                                        LocalNotificationFuncs.ChangeToError(notification),
                                                                    vld));
                    };

                    // On a non-"00" code, only the worker is disabled. The notification is not
                    // marked for deletion, unlike the resend flow's error path.
                    async Task ReemplazarNominaError()
                    {
                        await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.DisableWorker(LocalNotificationFuncs.SetContext(notification, dpCx)));
                    }

                    // On success, the notification is ended, marked for deletion with 10, given a
                    // manual close command, and saved, all in that order.
                    async Task FinalizarReemplazoNomina()
                    {
                        await LocalNotificationFuncs.SaveChangesAsync(
                                                            LocalNotificationFuncs.AddManualCloseCommand(
                                                                LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(
                                                                    LocalNotificationFuncs.SetContext(notification, dpCx),
                                                                    10)));
                    }
                }

            }
            finally
            {
                dpCx?.Dispose();
            }
        }

        /// <summary>
        /// Resends payroll for one contract and reporting period. It is allowed only when the
        /// period's current document exists and its adjustment type is Eliminar.
        /// </summary>
        public static async void SendNominaIndividual(DapperContext context, decimal idContratoNomina, string periodoReporte, Ambiente ambiente)
        {
            var dpCx = Cx.Clone(context);

            try
            {
                var vld = new Validable();

                var docVigente = await GetDocumentoVigenteContratoAsync(idContratoNomina, periodoReporte, dpCx);


                // The flag is true when there is no current document or its adjustment type is not
                // Eliminar. The block below runs only if no inconsistency was recorded, which
                // keeps docVigente non-null there.
                vld.EstadoValidar.HandleError(docVigente == null || docVigente.TipoNotaAjusteNomina != (int)TipoNotaAjusteNomina.Eliminar,
                                              Modelos.Shared.Base.Errors.NOMINA_ReenvioRequiereDocumentoBaseEliminado);

                if (!vld.EstadoValidar.TieneInconsistencias)
                {
                    // The third party is looked up from the current document's contract id and is
                    // only used by GetNomina to build the adjustment document.
                    var ter = await TerceroFuncs.GetByIdAsync(docVigente.NumIdContrato, dpCx);

                    var notification = await LocalNotificationFuncs.SaveChangesAsync(
                                        LocalNotificationFuncs.ChangeDescriptionTo(
                                            LocalNotificationFuncs.NewTitle(
                                                LocalNotificationFuncs.Create(Notification.Documento, docVigente.StrIdDocumento, dpCx),
                                                Recursos.Lenguaje.Labels.NOMINA_ReemplazandoNomina),
                                            $"{Recursos.Lenguaje.Labels.NOMINA_ReemplazandoNomina} ({docVigente.StrIdDocumento})"));

                    // Retrieving the payroll has its own try, so a failure here sets the
                    // notification to error, marks it for deletion with 30, and returns before any
                    // send is attempted.
                    FACENominaInfo nomina;
                    try
                    {
                        nomina = await GetNomina();
                    }
                    catch (Exception e)
                    {
                        vld.EstadoValidar.AddInconsistencia("", "", null, e);

                        await LocalNotificationFuncs.SaveChangesAsync(
                                        LocalNotificationFuncs.AddInconsistences(
                                            LocalNotificationFuncs.ChangeToErrorAndMarkToDelete(notification, 30),
                                            vld));
                        return;
                    }

                    // nomina is null when GetNomina found no adjustment document. In that case
                    // nothing is sent and the notification stays as first saved.
                    if (nomina != null)
                    {
                        try
                        {
                            // Unlike the replacement flow, this call passes no predecessor id or
                            // note type. The Reenvio document attached in GetNomina carries that
                            // information.
                            var codigo = await SendNominaIndividualAsync(nomina, dpCx, ambiente);

                            if (codigo != "00") await ReemplazarNominaError();
                            else await FinalizarReemplazoNomina();
                        }
                        catch (Exception e)
                        {
                            vld.EstadoValidar.AddInconsistencia("", "", null, e);

                            await LocalNotificationFuncs.SaveChangesAsync(
                                            LocalNotificationFuncs.AddInconsistences(
                                                LocalNotificationFuncs.ChangeToErrorAndMarkToDelete(notification, 30),
                                                vld));
                        }

                        async Task ReemplazarNominaError()
                        {
                            // Here the error path both marks the notification for deletion with 30
                            // and disables the worker, in contrast to the replacement flow.
                            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.DisableWorker(LocalNotificationFuncs.ChangeToErrorAndMarkToDelete(LocalNotificationFuncs.SetContext(notification, dpCx), 30)));
                        }

                        async Task FinalizarReemplazoNomina()
                        {
                            // The current document is set to Aprobado, and only the
                            // EstadoDocumentoNomina column is written. The message and the
                            // notification update follow only after that write completes.
                            docVigente.EstadoDocumentoNomina = (int)EstadoDocumentoNomina.Aprobado;
                            await dpCx.UpdateAsync(docVigente,
                                                    nameof(Merlin_MovimientoDocumentosFacturacion_Enc.EstadoDocumentoNomina));
                            // Broadcasts that a payroll document changed. NominaPeriodoReporte is
                            // used for both message values and as the token argument.
                            Messenger.Default.Send(new GenericMessage(MessageType.DocumentoFacturaNominaActualizada, docVigente.NominaPeriodoReporte, docVigente.NominaPeriodoReporte), docVigente.NominaPeriodoReporte);
                            await LocalNotificationFuncs.SaveChangesAsync(
                                                            LocalNotificationFuncs.AddManualCloseCommand(
                                                                LocalNotificationFuncs.ChangeToEndedAndMarkToDelete(
                                                                    LocalNotificationFuncs.SetContext(notification, dpCx),
                                                                    10)));
                        }
                    }

                    // Builds the payroll info first, then asks for a Reenvio adjustment document
                    // based on the current document and the third party. It returns null when
                    // there is no such document, so tmpNomina is dropped.
                    async Task<FACENominaInfo> GetNomina()
                    {
                        var tmpNomina = await GetInfoNominaEvvaRex();
                        var eDoc = await GetAjusteEngineDocumentAsync(docVigente.StrIdDocumento, ter, Modules.Nomina_Electronica, TipoNotaAjusteNomina.Reenvio, dpCx);
                        if (eDoc == null) return null;
                        tmpNomina.Document = eDoc;

                        return tmpNomina;
                    }

                    // Uses the contract id from the current document rather than the
                    // idContratoNomina parameter, and uses the module that the replacement flow
                    // also uses.
                    async Task<FACENominaInfo> GetInfoNominaEvvaRex()
                    {
                        return await GetInfoNominaEvvaRexByContratoAsync(vld,
                                                                           periodoReporte,
                                                                           docVigente.IdContratoNomina.Value,
                                                                           Modules.NivelacionDeNominaElectromica,
                                                                           notification,
                                                                           dpCx);
                    }
                }
            }
            finally
            {
                dpCx?.Dispose();
            }
        }

        /// <summary>
        /// Fills every section of a replacement adjustment from doc. The async helpers are awaited
        /// one after another, so each section is complete before the next one starts. The QR code
        /// is copied straight from doc.
        /// </summary>
        public static async Task<NominaIndividualDeAjusteTypeReemplazar> BuildUbl21NominaIndividualDeAjusteReemplazarDocAsync(IFaceDoc doc)
        {
            var response = new NominaIndividualDeAjusteTypeReemplazar();

            response.ReemplazandoPredecesor = await GetPredecesor(doc);
            response.Periodo = GetPeriodo(doc);
            response.NumeroSecuenciaXML = GetSecuenciaXML(doc);
            response.LugarGeneracionXML = await GetLugarGeneracionXML(doc);
            response.ProveedorXML = await GetProveedorXML(doc);
            response.CodigoQR = doc.QrCode;
            response.InformacionGeneral = await GetInformacionGeneral(doc);
            response.Empleador = await GetEmpleador(doc);
            response.Trabajador = await GetTrabajador(doc);
            response.Pago = GetPago(doc);
            response.FechasPagos = GetFechasPago(doc);
            response.Devengados = await GetDevengados(doc);
            response.Deducciones = GetDeducciones(doc);
            response.DevengadosTotal = GetDevengadosTotal(doc);
            response.DeduccionesTotal = GetDeduccionesTotal(doc);
            response.ComprobanteTotal = GetComprobanteTotal(doc);

            return response;
        }

        /// <summary>
        /// The deletion variant carries only the predecessor reference, sequence, generation place,
        /// provider, QR, general information and employer. It has no period, worker, payment or
        /// totals sections.
        /// </summary>
        public static async Task<NominaIndividualDeAjusteTypeEliminar> BuildUbl21NominaIndividualDeAjusteEliminarDocAsync(IFaceDoc doc)
        {
            var response = new NominaIndividualDeAjusteTypeEliminar();

            response.EliminandoPredecesor = await GetPredecesor(doc);
            response.NumeroSecuenciaXML = GetSecuenciaXML(doc);
            response.LugarGeneracionXML = await GetLugarGeneracionXML(doc);
            response.ProveedorXML = await GetProveedorXML(doc);
            response.CodigoQR = doc.QrCode;
            response.InformacionGeneral = await GetInformacionGeneral(doc);
            response.Empleador = await GetEmpleador(doc);

            return response;
        }
    }
}
