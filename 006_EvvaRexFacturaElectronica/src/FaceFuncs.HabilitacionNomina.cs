/*
 * Runs the enablement and sending of electronic payroll documents: it creates the payroll document
 * types, imports a test set from Excel, sends the individual and adjustment documents, and polls
 * the validation state so the user can decide whether to enable the feature. It also builds, signs
 * and packs single payroll documents, cleans up an approved test set, and checks a report period's
 * send queue. Two notifications carry progress for the user: NM004 tracks enablement and NM005
 * tracks sending, keyed by document id or by report period. HabilitarNominaElectronicaAsync leaves
 * NM004 awaiting DIAN approval, and RevisarHabilitacionNominaElectronicaAsync then polls it every
 * ten seconds. The shift and concept tables are static lists built on first read and shared by
 * every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net.NetworkInformation;
using System.Data;
using Dapper;
using System.Security.Cryptography;

using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Helpers;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Nomina;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Acts only when the first test set returned for setId exists and is flagged approved;
        /// otherwise it returns without touching anything. Every queue entry tagged with that set
        /// id is deleted through EliminarDocumentoAsync. An exception ends the deletion loop at the
        /// failing document and is turned into a line on the notification rather than rethrown, so
        /// the caller sees the method complete normally.
        /// </summary>
        public static async Task LimpiarSetDePruebasAprobadoAsync(string setId, NotificationInfo notification, DapperContext context)
        {
            // Each method here works on its own clone of the context, which the using block
            // disposes when the method ends.
            using (var dpCx = context.Clone())
            {
                // FirstOrDefault yields null when no set matches setId, and the null check below
                // then skips the cleanup.
                var setPruebas = (await FACERepository.GetTestSets(dpCx, setId)).FirstOrDefault();
                if (setPruebas != null && setPruebas.Aprobado)
                {
                    await notification.SavechangesWithNewDescription("Estamos limpiando el set de pruebas");
                    var docs = await dpCx.Select<EvvaRex_FACE_SendQueue>().Where(x => x.SetPruebasId == setId).ToListAsync();
                    var prefijos = docs.Select(s => TipoDocFuncs.GetPrefijoDocFromId(s.StrIdDocumento)).Distinct().ToList();
                    try
                    {
                        // Deletion is sequential and in query order. Documents deleted before a
                        // failure are not revisited by this method.
                        foreach (var doc in docs)
                        {
                            await EliminarDocumentoAsync(dpCx, doc.StrIdDocumento);
                        }
                    }
                    catch (Exception)
                    {
                        await notification.SavechangesAddingLineToDescription("No pude limpiar el set de pruebas, revisa los errores y ponte en contacto con soporte");
                    }

                }
            }
        }

        /// <summary>
        /// Null until the matching property is first read. After that the same list instance is
        /// returned to every caller, so an edit made through one caller is seen by all of them.
        /// </summary>
        static List<InfoTurno> _TablaTurnos;
        static List<ConceptosTable> _TablaConceptos;

        public static List<InfoTurno> TablaTurnos
        {
            get
            {
                if (_TablaTurnos == null)
                {
                    _TablaTurnos = new List<InfoTurno>();
                    // All seven shifts share one calendar date, so only the time of day tells them
                    // apart. Each end time is the last second of its range, which makes the range
                    // inclusive: for example, 06:00:00–13:59:59 covers eight hours. Codes 04 and
                    // 05 have identical hours. Codes 06 and 07 are the only ones flagged
                    // Practicas.
                    _TablaTurnos.Add(new InfoTurno() { Codigo = "01", DesdeHora = new DateTime(1899, 12, 30, 6, 0, 0), HastaHora = new DateTime(1899, 12, 30, 13, 59, 59), InicioYFinMismoDia = true });
                    _TablaTurnos.Add(new InfoTurno() { Codigo = "02", DesdeHora = new DateTime(1899, 12, 30, 8, 0, 0), HastaHora = new DateTime(1899, 12, 30, 16, 59, 59), InicioYFinMismoDia = true });
                    _TablaTurnos.Add(new InfoTurno() { Codigo = "03", DesdeHora = new DateTime(1899, 12, 30, 7, 30, 0), HastaHora = new DateTime(1899, 12, 30, 16, 59, 59), InicioYFinMismoDia = true });
                    _TablaTurnos.Add(new InfoTurno() { Codigo = "04", DesdeHora = new DateTime(1899, 12, 30, 7, 0, 0), HastaHora = new DateTime(1899, 12, 30, 14, 59, 59), InicioYFinMismoDia = true });
                    _TablaTurnos.Add(new InfoTurno() { Codigo = "05", DesdeHora = new DateTime(1899, 12, 30, 7, 0, 0), HastaHora = new DateTime(1899, 12, 30, 14, 59, 59), InicioYFinMismoDia = true });
                    _TablaTurnos.Add(new InfoTurno() { Codigo = "06", DesdeHora = new DateTime(1899, 12, 30, 7, 0, 0), HastaHora = new DateTime(1899, 12, 30, 10, 59, 59), InicioYFinMismoDia = true, Practicas = true });
                    _TablaTurnos.Add(new InfoTurno() { Codigo = "07", DesdeHora = new DateTime(1899, 12, 30, 7, 0, 0), HastaHora = new DateTime(1899, 12, 30, 10, 14, 59), InicioYFinMismoDia = true, Practicas = true });
                }

                return _TablaTurnos;
            }
        }

        public static List<ConceptosTable> TablaConceptos
        {
            get
            {
                if (_TablaConceptos == null)
                {
                    _TablaConceptos = new List<ConceptosTable>();
                    // Three concepts are defined. Daytime overtime runs 06:00–20:59:59, excludes
                    // holidays and depends on the shift. Sunday/holiday daytime overtime has the
                    // same hours, applies on holidays, ignores the shift and is capped at 8 hours.
                    // The night surcharge starts at 21:00:00 and ends at 05:59:59, which is
                    // earlier on the same date, so its HoraInicioYFinEnMismoDia is false: the
                    // range crosses midnight.
                    _TablaConceptos.Add(new ConceptosTable() { Tag = Tags.NominaDevengados.HorasExtrasDiurnas, AplicableEnFestivo = false, AplicableDesde = new DateTime(1899, 12, 30, 6, 0, 0), AplicableHasta = new DateTime(1899, 12, 30, 20, 59, 59), HoraInicioYFinEnMismoDia = true, DependeDelTurno = true });
                    _TablaConceptos.Add(new ConceptosTable() { Tag = Tags.NominaDevengados.HorasExtrasDominicalesDiurnasFestivas, AplicableEnFestivo = true, AplicableDesde = new DateTime(1899, 12, 30, 6, 0, 0), AplicableHasta = new DateTime(1899, 12, 30, 20, 59, 59), HoraInicioYFinEnMismoDia = true, DependeDelTurno = false, MaxHoras = 8 });
                    _TablaConceptos.Add(new ConceptosTable() { Tag = Tags.NominaDevengados.HorasRecargoNocturno, AplicableEnFestivo = true, AplicableDesde = new DateTime(1899, 12, 30, 21, 0, 0), AplicableHasta = new DateTime(1899, 12, 30, 5, 59, 59), HoraInicioYFinEnMismoDia = false, DependeDelTurno = true });
                }

                return _TablaConceptos;
            }
        }


        /// <summary>
        /// Builds one employee's test-set individual document through
        /// GetDocNominaIndividualSetPruebas on a cloned context and returns it.
        /// </summary>
        public static async Task<IFaceDoc> ProcesarTerceroSetDePruebasAsync(FACENominaInfo nominaInfo, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                FACE_Doc_NominaIndividual doc = await GetDocNominaIndividualSetPruebas(nominaInfo, dpCx);
                return doc;
            }
        }
        /// <summary>
        /// Obtains the four payroll document types by prefix: NMDS is the support document, NMDA
        /// the adjustment, and NMSP and NMSA the test-set variants. The two test-set types are
        /// named with the support-document label followed by the test-set label. Each type is then
        /// linked to its module; the module lookups in RevisarHabilitacionNominaElectronicaAsync
        /// depend on these links.
        /// </summary>
        public static async Task ValidarTiposDocumentoNominaElectronicaAsync(IValidable vld, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                Merlin_TiposDocumentos docNMDS = 
                    await TipoDocFuncs.CrearTipoDocumento("NMDS", Labels.NOMINA_NombreDocumentoSoporte, dpCx);
                Merlin_TiposDocumentos docNMDA = 
                    await TipoDocFuncs.CrearTipoDocumento("NMDA", Labels.NOMINA_NombreDocumentoAjuste, dpCx);
                Merlin_TiposDocumentos docNMSP = 
                    await TipoDocFuncs.CrearTipoDocumento("NMSP", Labels.NOMINA_NombreDocumentoSoporte + " (" + Labels.GENERAL_SetDePruebas + ")", dpCx);
                Merlin_TiposDocumentos docNMSA = 
                    await TipoDocFuncs.CrearTipoDocumento("NMSA", Labels.NOMINA_NombreDocumentoSoporte + " (" + Labels.GENERAL_SetDePruebas + ")", dpCx);
                
                // The associations use the caller's context, while the types above were obtained
                // through the clone.
                await TipoDocFuncs.AsociarDocumentoAModuloAsync(docNMDS, Modules.FACE_NominaElectronicaIndividual, context);
                await TipoDocFuncs.AsociarDocumentoAModuloAsync(docNMDA, Modules.FACE_NominaElectronicaIndividualAjuste, context);
                await TipoDocFuncs.AsociarDocumentoAModuloAsync(docNMSP, Modules.FACE_NominaElectronicaIndividualSetDePruebas, context);
                await TipoDocFuncs.AsociarDocumentoAModuloAsync(docNMSA, Modules.FACE_NominaElectronicaIndividualSetDePruebasAjuste, context);
            }
        }

        /// <summary>
        /// This is the enablement flow. It stops early if enablement is already complete. Otherwise
        /// it marks the worker busy, loads and validates the shared catalogs, and stops with an
        /// error notification if that validation records inconsistencies. Otherwise it imports the
        /// Excel test set for the given year and month, sends every employee's individual document
        /// and then the adjustments, and finally leaves NM004 waiting for DIAN approval.
        /// </summary>
        public static async Task HabilitarNominaElectronicaAsync(IValidable vld, int anio, int mes, string excelPath, string idSetPruebas, DapperContext context, List<DateTime> fechasPago)
        {
            using (var dpCx = context.Clone())
            {
                // When FACE_NM_HabilitacionCompleta is already true, nothing is imported or sent.
                // The notification is only set to the enabled message, ended and marked for
                // deletion, with its worker enabled and not busy.
                if (await Cache.GetParmAsync<bool>("FACE_NM_HabilitacionCompleta", dpCx, false))
                {
                    var notificationInfo = await LocalNotificationFuncs.Get(EvvaRex.Modelos.Shared.CentroDeNotificaciones.Notification.NM004HabilitacionElectronica, dpCx)
                        .ChangeDescriptionTo(Labels.NOMINA_Habilitada)
                        .ChangeToEndedAndMarkToDelete(10)
                        .EnableWorker()
                        .SetWorkerNotBussy()
                        .SaveChangesAsync();

                    return;
                }

                //Validaciones basicas de datos a importar.
                await LocalNotificationFuncs.Get(EvvaRex.Modelos.Shared.CentroDeNotificaciones.Notification.NM004HabilitacionElectronica, dpCx)
                    .ChangeDescriptionTo(Labels.NOMINA_ImportandoDatosSetPruebas)
                    .SetWorkerBussy()
                    .SaveChangesAsync();

                // The catalogs must be loaded before ValidateInfoComunAsync runs, because it
                // checks tags on each payment method and identification type in them.
                var docInfoComun = await GetInfoComun(dpCx);
                await ValidarTiposDocumentoNominaElectronicaAsync(vld, dpCx);
                await ValidateInfoComunAsync(vld, docInfoComun, dpCx);
                // Inconsistencies gathered by the validation go onto the notification. The worker
                // stays marked busy and the method returns before anything is imported.
                if (vld.EstadoValidar.TieneInconsistencias)
                {
                    await LocalNotificationFuncs.Get(EvvaRex.Modelos.Shared.CentroDeNotificaciones.Notification.NM004HabilitacionElectronica, dpCx)
                        .ChangeDescriptionTo(EvvaRex.Modelos.Shared.Base.Errors.FACE_ErrorEnviandoSetDePruebas.Descripcion).AddInconsistences(vld.EstadoValidar).SetWorkerBussy().ChangeToError().SaveChangesAsync();
                    return;
                }

                // Clears inconsistencies left by an earlier run so the notification starts clean
                // for this attempt.
                await LocalNotificationFuncs.Get(EvvaRex.Modelos.Shared.CentroDeNotificaciones.Notification.NM004HabilitacionElectronica, dpCx)
                    .RemoveInconsistences().ChangeToStarted().SaveChangesAsync();

                // Reads the payroll from the Excel file under the test-set module, using the given
                // year, month and payment dates.
                var nominaTotal = await GetInfoNominaFromExcel(excelPath, anio, mes, context, EvvaRex.Modelos.Shared.Enums.Modules.FACE_NominaElectronicaIndividualSetDePruebas, fechasPago);
                var docs = new List<string>();

                // Passing null as the exclusion list means no employee is skipped. Both sends use
                // Ambiente.Produccion, and the individual documents go before the adjustments.
                await SendNominaIndividualAsync(vld, nominaTotal, null, context, Ambiente.Produccion);
                await SendNominaIndividualDeAjusteAsync(vld, nominaTotal, null, context, Ambiente.Produccion);
                // Only reached after both sends return without throwing. The worker is re-enabled
                // and left not busy while DIAN approval is awaited.
                await LocalNotificationFuncs.Get(EvvaRex.Modelos.Shared.CentroDeNotificaciones.Notification.NM004HabilitacionElectronica, dpCx)
                    .ChangeToAwaiting().EnableWorker().SetWorkerNotBussy().ChangeDescriptionTo(Labels.NOMINA_EsperandoAprobacionDian).SaveChangesAsync();
            }
        }
        /// <summary>
        /// Polls the enablement state until the validable is no longer pending for the user or has
        /// inconsistencies. Both conditions are checked again after each 10000 ms (ten-second)
        /// pause. If the state is clean and the loop reaches the else branch, the first pass
        /// disables the worker, clears this model's entries and exits.
        /// </summary>
        public static Task RevisarHabilitacionNominaElectronicaAsync(IValidable validable, DapperContext context)
        {
            // The returned task is built with new Task and is not started here, so the caller must
            // call Start. It completes when the polling ends and faults with its exception.
            return new Task(() => Task.Run(async () =>
            {
                using (var dpCx = context.Clone())
                {
                    while (!validable.EstadoValidar.TieneInconsistencias && validable.EstadoValidar.EsPendientePorUsuario)
                    {
                        // Without the full-enablement parameter (Face_NM_HabilitacionCompleta) the
                        // loop skips the question block, but it still evaluates the inconsistency
                        // state below.
                        var habilitacionCompleta = await Cache.GetParmAsync<bool>("Face_NM_HabilitacionCompleta", dpCx, false);
                        // Gets the NM004 notification once per pass. It is saved only in the
                        // inconsistency branch below.
                        var notificacion = LocalNotificationFuncs.Get(EvvaRex.Modelos.Shared.CentroDeNotificaciones.Notification.NM004HabilitacionElectronica, dpCx);
                        if (habilitacionCompleta)
                        {
                            // Looks up the test-set document types through the modules they were
                            // linked to in ValidarTiposDocumentoNominaElectronicaAsync.
                            var nmDS = await DocumentsRepository.GetTipoDocByModuleAsync(Modules.FACE_NominaElectronicaIndividualSetDePruebas, dpCx);
                            var nmDA = await DocumentsRepository.GetTipoDocByModuleAsync(Modules.FACE_NominaElectronicaIndividualSetDePruebasAjuste, dpCx);
                            var nmDEAF = nmDA; // the deletion adjustment uses the adjustment's document type
                            // This indexes nmDS, nmDA and nmDEAF without null checks. The test-set
                            // document types must exist for both modules, otherwise this throws
                            // and the task faults.
                            var prefijos = new List<IValue>() {
                            new ValorTexto(nmDS.StrPrefijoDocumento),
                            new ValorTexto(nmDA.StrPrefijoDocumento),
                            new ValorTexto(nmDEAF.StrPrefijoDocumento),
                        };
                            // Removes any enablement question from an earlier pass before adding a
                            // new one, so passes do not pile up copies. An entry is removed only
                            // when it has a prefix matching one of the test-set prefixes, sits in
                            // the Documentos group and has the PreguntasHabilitacionNomina group
                            // id.
                            validable.EstadoValidar.Inconsistencias.RemoveAll(x => x.Prefijo != null && prefijos.Any(y => y.EsIgualA(x.Prefijo.Valor.Value)) && x.Grupo == GrupoInconsistencias.Documentos && x.IdGrupo.EsIgualA(Logs.PreguntasHabilitacionNomina));
                            // StrModelo holds the validable's full type name, which the clearing
                            // step in the else branch matches on. StrDocumentoPrefijo takes the
                            // first prefix, the individual test-set type. StrDatoReferencia is the
                            // validable's key when it implements ISearchable, and null otherwise.
                            var preguntas = new Merlin_Preguntas_Inconsistencias()
                            {
                                StrMensaje = Labels.NOMINA_Habilitacion_1,
                                StrCodigoLenguaje = "NOMINA_Habilitacion_1",
                                StrMensajeFijo = Labels.NOMINA_Habilitacion_1,
                                StrModelo = validable.GetType().FullName,
                                StrGrupo = (int)GrupoInconsistencias.Documentos,
                                StrNombreGrupo = GrupoInconsistencias.Documentos.ToString(),
                                StrIdGrupo = Logs.PreguntasHabilitacionNomina,
                                StrNombreIdGrupo = "Habilitación del documento",
                                StrPadreGrupo = (int)GrupoInconsistencias.Empresa,
                                StrNombrePadre = GrupoInconsistencias.Empresa.ToString(),
                                StrPadreIdGrupo = null,
                                StrNombrePadreId = null,
                                StrDatoReferencia = (validable as EvvaRex.Common.Interfaces.ISearchable)?.Key?.ToString(),
                                POSLINEA = 0,
                                StrDocumentoPrefijo = prefijos.First().Valor.Value,
                                EstadoRevision = (int)Logs.EstadoLog.FacturaElectronica_RevisadoXML,
                                FechaAprobacion = DateTime.Now,
                                UsaDatosReferencia = Logs.NoSI.No,
                                NombreUsuario = dpCx.UserName,
                                Quitado = Logs.NoSI.No
                            };
                            // First answer (enable): it writes "1" to the
                            // HabilitarNominaElectronica result field.
                            preguntas.StrOpciones.Add(
                                new Merlin_Preguntas_Inconsistencias_Opciones()
                                {
                                    StrTexto = Labels.NOMINA_Habilitacion_2,
                                    StrCodigoLenguaje = "NOMINA_Habilitacion_2",
                                    StrTextoFijo = Labels.NOMINA_Habilitacion_2,
                                    StrIDOpcion = Labels.NOMINA_Habilitacion_2,
                                    StrCodigoIDOpcion = "NOMINA_Habilitacion_2",
                                    StrIDOpcionFijo = Labels.NOMINA_Habilitacion_2,
                                    StrIDLenguajeOpcion = "NOMINA_Habilitacion_2",
                                    StrCampoIDResultado = "HabilitarNominaElectronica",
                                    StrValorIDResultado = 1.ToString(),
                                    StrCampoTextoResultado = "HabilitarNominaElectronica",
                                    StrValorTextoResultado = 1.ToString(),
                                }
                            );
                            // Second answer (do not enable): it writes "1" to a separate field,
                            // NoHabilitarNominaElectronica. The chosen option is therefore told by
                            // which field is set, since both store the same value.
                            preguntas.StrOpciones.Add(
                                new Merlin_Preguntas_Inconsistencias_Opciones()
                                {
                                    StrTexto = Labels.NOMINA_Habilitacion_3,
                                    StrCodigoLenguaje = "NOMINA_Habilitacion_3",
                                    StrTextoFijo = Labels.NOMINA_Habilitacion_3,
                                    StrIDOpcion = Labels.NOMINA_Habilitacion_3,
                                    StrCodigoIDOpcion = "NOMINA_Habilitacion_3",
                                    StrIDOpcionFijo = Labels.NOMINA_Habilitacion_3,
                                    StrIDLenguajeOpcion = "NOMINA_Habilitacion_3",
                                    StrCampoIDResultado = "NoHabilitarNominaElectronica",
                                    StrValorIDResultado = 1.ToString(),
                                    StrCampoTextoResultado = "NoHabilitarNominaElectronica",
                                    StrValorTextoResultado = 1.ToString(),
                                }
                            );

                            // A single subgroup lists the three prefixes; because nmDEAF is nmDA,
                            // the adjustment prefix appears twice. The group is shown expanded and
                            // expands when checked.
                            var group = new InconsistenciasGroup();
                            var subGroup = new ItemsSubGroup()
                            {
                                StrGrupo = (int)GrupoInconsistencias.Documentos,
                                StrNombreGrupo = GrupoInconsistencias.Documentos.ToString(),
                                StrIdGrupo = Logs.PreguntasHabilitacionNomina,
                                StrNombreIdGrupo = "Habilitación del documento",
                                StrPadreGrupo = (int)GrupoInconsistencias.Empresa,
                                StrNombrePadre = GrupoInconsistencias.Empresa.ToString(),
                                StrPadreIdGrupo = null,
                                StrNombrePadreId = null,
                                StrMensaje = Labels.GENERAL_SetDePruebas,
                                StrMensajeFijo = Labels.GENERAL_SetDePruebas,
                                StrCodigoLenguaje = "GENERAL_SetDePruebas",
                            };
                            subGroup.AddValueRange(prefijos);
                            group.Group.Add(subGroup);
                            group.Expandido = true;
                            group.ExpandeAlMarcar = true;
                            preguntas.AddRelacion(group);

                            validable.EstadoValidar.Inconsistencias.Add(preguntas);
                        }

                        // This branch can hold the question just added as well as inconsistencies
                        // from elsewhere.
                        if (validable.EstadoValidar.TieneInconsistencias)
                        {
                            // Every enablement question in the validable is flagged as removed
                            // before the inconsistencies are copied onto the notification.
                            validable.EstadoValidar.Inconsistencias.Where(x => x.Grupo == GrupoInconsistencias.Documentos && x.IdGrupo.EsIgualA(Logs.PreguntasHabilitacionNomina))
                                .ToList().ForEach(x => x.StrQuitado = Logs.NoSI.Si);
                            // Puts NM004 into error with the enablement question as its
                            // description, keeping the worker busy while the user has to respond.
                            await notificacion
                                .ChangeToError()
                                .ChangeDescriptionTo(Labels.NOMINA_Habilitacion_1)
                                .SetWorkerBussy()
                                .AddInconsistences(validable.EstadoValidar)
                                .SaveChangesAsync();
                        }
                        else
                        {
                            notificacion.DisableWorker();
                            // Removes every entry whose StrModelo is this validable's type name,
                            // including any enablement question created above.
                            validable.EstadoValidar.Inconsistencias.ClearRange(y => y.StrModelo == validable.GetType().FullName);
                            break;
                        }
                        await Task.Delay(10000);
                    }
                }
            }).GetAwaiter().GetResult());
        }
        /// <summary>
        /// Returns a task built with new Task, so it runs only after the caller starts it; when
        /// started it reads the Face_NM_InternalTestEvvaRex parameter.
        /// </summary>
        public static Task GetTaskEnviarNominaEvvaRex(string periodDeReporte, Ambiente ambiente, DapperContext context)
        {
            return new Task(() => Task.Run(async () =>
            {
                if (await Cache.GetParmAsync<bool>("Face_NM_InternalTestEvvaRex", context, false))
                {
                }
            }).GetAwaiter().GetResult());
        }

        /// <summary>
        /// Checks every queued document of one report period. Only entries that are both sent and
        /// approved count as correct. With no failures, the period's NM005 notification ends and
        /// the period is marked sent; otherwise the notification lists each failing document.
        /// </summary>
        public static async Task RevisarEnvioNominaElectronicaAsync(string periodoReporte, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                // The period-keyed notification is set to awaiting with its worker disabled while
                // the check runs.
                await LocalNotificationFuncs.Get(EvvaRex.Modelos.Shared.CentroDeNotificaciones.Notification.NM005EnvioElectronico, periodoReporte, dpCx)
                    .ChangeToAwaiting().DisableWorker().ChangeDescriptionTo(Labels.NOMINA_RevisandoEnvio).SaveChangesAsync();

                // The WHERE clause tests a column of the outer-joined header, so queue rows with
                // no matching header give NULL there and are dropped. The join therefore behaves
                // as an inner join on the period.
                var cmd = $@"select q.* 
    from EvvaRex_FACE_SendQueue as q 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as d on q.StrIdDocumento = d.StrIdDocumento 
    where d.NominaPeriodoReporte = @PeriodoReporte 
";
                var documentos = (await dpCx.QueryAsync<EvvaRex_FACE_SendQueue>(cmd, new { PeriodoReporte = periodoReporte })).ToList();
                var conError = new List<EvvaRex_FACE_SendQueue>();
                foreach (var doc in documentos)
                {
                    if (!doc.Enviado || !doc.Aprobado)
                        conError.Add(doc);
                }

                // An empty result (the period has no queued documents) also takes the success
                // path, so that period is marked sent.
                if (conError.Count() == 0)
                    await EnvioNominaElectronicaCorrectoAsync(periodoReporte, context);
                else
                    await EnvioNominaElectronicaConErroresAsync(periodoReporte, conError, context);
            }
        }

        /// <summary>
        /// Sends each employee's individual document one after another, skipping those whose
        /// trimmed identity number is in dontSendIds. A null exclusion list is treated as empty.
        /// Matching uses List.Contains, so entries must equal the trimmed id exactly. An exception
        /// from one employee, such as a validation failure, stops the rest of the loop, and the
        /// per-document results are not collected.
        /// </summary>
        public static async Task SendNominaIndividualAsync(IValidable validable, List<FACENominaInfo> nominaTotal, List<string> dontSendIds, DapperContext context, Ambiente ambiente, bool justBuildDocs = false)
        {
            foreach (var nomina in nominaTotal)
            {
                dontSendIds = dontSendIds ?? new List<string>();
                if (!dontSendIds.Contains(nomina.Tercero.NumeroDocumentoIdentidad.Trim()))
                    await SendNominaIndividualAsync(nomina, context, ambiente, tipoNota: TipoNotaAjusteNomina.NoAplica, justBuildDocs: justBuildDocs);
            }
        }

        /// <summary>
        /// Sends one payroll document and returns the queue callback's result. It resets the
        /// document's NM005 notification and then runs the validations, which throw
        /// ArgumentException with the validation state as message when they fail. Next it loads the
        /// queue entry and returns an empty string if only building was requested. Finally it sends
        /// either through the internal test queue or through the external service queue, depending
        /// on the FACE_InternalTestsEvvaRex parameter.
        /// </summary>
        public static async Task<string> SendNominaIndividualAsync(FACENominaInfo info, DapperContext context, Ambiente ambiente, TipoNotaAjusteNomina tipoNota = TipoNotaAjusteNomina.NoAplica, string idDocumentoAReemplazar = null, bool justBuildDocs = false)
        {
            using (var dpCx = context.Clone())
            {
                var notification = await LocalNotificationFuncs.Get(Notification.NM005EnvioElectronico, ((EngineDocument)info.Document).Header.StrIdDocumento, dpCx)
                    .RemoveAddedOptions()
                    .ChangeToInProcess()
                    .SaveChangesAsync();

                if (!await EnviarNominaIndividual_ValidacionesAsync(info, notification, dpCx))
                    throw new ArgumentException(info.EstadoValidar.ToString());

                // The same counter goes to both paths. On the service path its start time is set
                // inside the callback, so timing begins when the queue runs the request.
                var timer = new TimeCounter();
                EvvaRex_FACE_SendQueue docInfo = await GetDocumentInfo(dpCx, info.EstadoValidar, info.Doc.StrIdDocumento);
                // With justBuildDocs, the queue entry has already been loaded but nothing is
                // queued or sent.
                if (justBuildDocs) return string.Empty;
                // Never assigned in this method, so the response processing always receives null
                // here.
                int? statusCode = null;

                if (await Cache.GetParmAsync<bool>("FACE_InternalTestsEvvaRex", context, false))
                {
                    return await Task.Run(async () =>
                    {
                        return await EvvaRex_TestQueueAsync(info, notification, timer, docInfo, dpCx);
                    });
                }
                else
                {
                    return await FACEFuncs_Base.PAQueueAsync( (int)TipoQueue.ProcesosNomina, FACEFuncs_Base.EvvaRex_INT, ConstantesFlex.Face_UrlEvvaRex, dpCx, null, notification, async svc =>
                    {
                        timer.StartDate = DateTime.Now;
                        // Refreshes the queue entry for this document and throws if none is
                        // returned, before the request is built from it.
                        var queue = (await dpCx.UpdateQueueInfoAsync(docInfo.StrIdDocumento, timer: timer)).ThrowIfDataNull();
                        // The software id and PIN come from the company's keys and travel with
                        // every request.
                        var claves = ClavesSoftwareEvenFac.Get(info.Empresa, true);
                        var response = await svc.RecibirFacturasAsync(new SolicitudNomina()
                        {
                            idSofNom = claves.Software,
                            pinSofNom = claves.Pin,
                            DocumentoElectronico = queue.As<ISolicitud>()
                        });

                        // Response handling records the answer against the document and queue
                        // entry. The service's response code, converted to int, is the callback's
                        // result.
                        await response.MensajeRespuesta.ProcesarRespuesta(info.Doc.StrIdDocumento, queue, dpCx, null, notification, (int)TipoInconsistenciaFactura.RepuestaSendEvenArib, timer, statusCode);
                        return response.CodigoRespuesta.ToInt();
                    });
                }
            }
        }

        #region Procesar documentos nomina electrónica y preparar documento soporte 
        /// <summary>
        /// T selects the document class: the individual document or the adjustment document. T must
        /// be one of these two, because for any other type docSoporte stays null and the Generar
        /// call fails. In both cases the document date is the engine header date converted with the
        /// company's trimmed time-zone setting, so that header date must have a value. After
        /// generation, the document is pushed through the engine, its queue entry is loaded, and it
        /// is signed and packed.
        /// </summary>
        public static async Task<IFaceDoc> BuildNominaDocAsync<T>(FACENominaInfo info, DapperContext context, string idDocumentoBase = null, TipoNotaAjusteNomina tipoNota = TipoNotaAjusteNomina.NoAplica, Ambiente ambiente= Ambiente.Pruebas)
        {
            FACEDocInfoComun infoComun =  null;
            using (var dpCx = context.Clone())
            {
                infoComun = await GetInfoComun(dpCx);

                EstadoProceso estado = new EstadoProceso();
                FACEDocInfo docInfo = await PrepararInfoComun(info, dpCx);
                IFaceDoc docSoporte = null;

                if (typeof(T) == typeof(FACE_Doc_NominaIndividual))
                {
                    var doc = new FACE_Doc_NominaIndividual(info.Doc.StrIdDocumento, ambiente, infoComun, dpCx)
                    {
                        NominaInfo = info,
                        DocInfo = docInfo,
                        FechaDocumentoUtf = ((EngineDocument)info.Document).Header.DatFechaDocumento.Value.UtfDate(docInfo.Empresa.FACE_ZonaHoraria.Trim())
                    };
                    docSoporte = doc;
                }
                else if (typeof(T) == typeof(FACE_Doc_NominaIndividualDeAjuste))
                {
                    var doc = new FACE_Doc_NominaIndividualDeAjuste(info.Doc.StrIdDocumento, ambiente, infoComun, tipoNota, dpCx)
                    {
                        NominaInfo = info,
                        FechaDocumentoUtf = ((EngineDocument)info.Document).Header.DatFechaDocumento.Value.UtfDate(docInfo.Empresa.FACE_ZonaHoraria.Trim()),
                        DocInfo = docInfo,
                    };
                    docSoporte = doc;
                }

                await docSoporte.Generar();
                // Merges the engine push results into the local state passed to GetDocumentInfo
                // and SignAndPackDocAsync.
                estado.JoinSimple(await EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.Push(info.Doc.StrIdDocumento, null, dpCx));

                EvvaRex_FACE_SendQueue queueInfo = await GetDocumentInfo(dpCx, estado, info.Doc.StrIdDocumento);
                await SignAndPackDocAsync(queueInfo, docSoporte, estado, dpCx, null);

                return docSoporte;
            }
        }

        /// <summary>
        /// Loads the three catalogs one after another on the given context without cloning it.
        /// Callers pass it either a clone or their own context.
        /// </summary>
        public static async Task<FACEDocInfoComun> GetInfoComun(DapperContext context)
        {
            var docInfoComun = new FACEDocInfoComun();
            docInfoComun.TiposDocumentos = await GetTiposDocumentosNominaIndividualAsync(context);
            docInfoComun.MediosDePago = await GetMediosPagoNominaIndividualAsync(context);
            docInfoComun.TiposIdentificacion = await GetNominaTiposTerceroAsync(context);
            return docInfoComun;
        }

        /// <summary>
        /// Extension method that records missing tags in vld.EstadoValidar instead of throwing, so
        /// callers read TieneInconsistencias afterwards. A null infoComun is loaded here. Each
        /// payment method is checked against two tag groups and each identification type against
        /// one, and an empty catalog adds no checks.
        /// </summary>
        public static async Task ValidateInfoComunAsync(this IValidable vld, FACEDocInfoComun infoComun, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                if (infoComun == null)
                    infoComun = await GetInfoComun(dpCx);
                foreach (var medioPago in infoComun.MediosDePago)
                {
                    await medioPago.GroupTagRequerido(dpCx, EvvaRexTagsGroups.FACE_MedioDePago, vld.EstadoValidar);
                    await medioPago.GroupTagRequerido(dpCx, EvvaRexTagsGroups.TipoPago, vld.EstadoValidar);
                }
                foreach (var tipoIdentificacion in infoComun.TiposIdentificacion)
                {
                    await tipoIdentificacion.GroupTagRequerido(dpCx, EvvaRexTagsGroups.FACE_TipoIdentificacion_Ane, vld.EstadoValidar);
                }
            }
        }
        #endregion

        #region Setpruebas
        /// <summary>
        /// Builds a test-set adjustment document of the given note type. Unlike
        /// BuildNominaDocAsync, it takes the document date from the prepared header in docInfo and
        /// signs and packs only when the queue entry is not yet marked sent. When the entry is
        /// already sent, the generated document is returned without signing.
        /// </summary>
        public static async Task<IFaceDoc> ProcesarDocSoporteDeAjusteNominaSetPruebasAsync(FACENominaInfo nominaInfo, Ambiente ambiente, TipoNotaAjusteNomina tipoNotaAjusteNomina, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                EstadoProceso estado = new EstadoProceso();
                FACEDocInfo docInfo = await PrepararInfoComun(nominaInfo, dpCx);

                var docSoporte = new FACE_Doc_NominaIndividualDeAjuste(nominaInfo.Doc.StrIdDocumento, ambiente, await GetInfoComun(dpCx), tipoNotaAjusteNomina, dpCx)
                {
                    NominaInfo = nominaInfo,
                    FechaDocumentoUtf = docInfo.EncabezadoDoc.DatFechaDocumento.Value.UtfDate(docInfo.Empresa.FACE_ZonaHoraria.Trim()),
                    DocInfo = docInfo,
                };
                await docSoporte.Generar();
                estado.JoinSimple(await EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.Push(nominaInfo.Doc.StrIdDocumento, null, dpCx));

                EvvaRex_FACE_SendQueue queueInfo = await GetDocumentInfo(dpCx, estado, nominaInfo.Doc.StrIdDocumento);

                if (!queueInfo.Enviado)
                {
                    await SignAndPackDocAsync(queueInfo, docSoporte, estado, dpCx, null);
                }

                return docSoporte;
            }
        }
        #endregion

        /// <summary>
        /// Every document of the period was sent and accepted: the period's notification ends and the
        /// period is marked as sent.
        /// </summary>
        static async Task EnvioNominaElectronicaCorrectoAsync(string periodoReporte, DapperContext context)
        {
            // The notification is ended before the period is marked sent.
            await LocalNotificationFuncs.Get(Notification.NM005EnvioElectronico, periodoReporte, context)
                .ChangeToEndedAndMarkToDelete(Labels.FACE_DocumentoEnviadoDian, 60).SaveChangesAsync();
            await NominaFuncs.MarcarNominaElectronicaEnviadaAsync(periodoReporte, context);
        }

        /// <summary>
        /// Some documents of the period were not sent or not accepted: the period's notification goes to
        /// error with each one and DIAN's last answer.
        /// </summary>
        static async Task EnvioNominaElectronicaConErroresAsync(string periodoReporte, List<EvvaRex_FACE_SendQueue> conError, DapperContext context)
        {
            // Adds one inconsistency per failing document, keyed by its id, with the stored
            // Response text appended to the error label, for example "label: response text".
            var detalle = new EstadoProceso();
            foreach (var doc in conError)
                detalle.AddInconsistencia(doc.StrIdDocumento, $"{Labels.NOMINA_ErrorEnviandoNomina}: {doc.Response}");
            await LocalNotificationFuncs.Get(Notification.NM005EnvioElectronico, periodoReporte, context)
                .ChangeToError(Errors.NOMINA_ErrorEnviandoNomina.Descripcion).AddInconsistences(detalle).SaveChangesAsync();
        }
    }
}
