/*
 * Sends a sales document to DIAN as an electronic invoice or credit note, and also turns DIAN
 * numbering ranges and payroll data into the structures of the electronic documents. SendBillSync
 * first creates a result notification. PrepareBillForSendAsync then generates the document and
 * writes its UUID to the billing header and to the send queue. Only after that is the queue entry
 * read and, if it is not yet approved, sent either with its test set through SendTestSetAsync or
 * directly. Each sending method works on its own clone of the given DapperContext. The remaining
 * helpers stand alone: they clean mailbox lists, build resolutions and fill payroll periods,
 * earnings and deductions, mostly through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Logging;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.FacturaElectronica.Nomina.Types;
using Serilog;
using Newtonsoft.Json;
using EvvaRex.Helpers;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        public static async Task<PostprocesoFaceAction> SendBillSync(String idDocumento, DapperContext context)
        {
            // Every database step below, including those in the local functions declared after the
            // return, runs on this clone, which is disposed when the method returns.
            using (var dpCx = Cx.Clone(context))
            {
                Documento doc = null;
                var validable = new Validable();
                var timer = new TimeCounter();
                var estado = new EstadoProceso();

                // The notification is created before anything else because the test-set send
                // receives it and reports on it.
                NotificationInfo notification = await CreateInitialNotificationAsync();

                // PrepareBillForSendAsync catches its own errors and returns false, in which case
                // nothing is sent and no PDF is requested.
                if (!await InitializeProcessingAsync()) return PostprocesoFaceAction.Ninguno;

                // The entry is read after preparation, so it carries the UUID just stored and, for
                // a new document, the queue entry that Push created.
                EvvaRex_FACE_SendQueue docInfo = await GetDocumentInfo(dpCx, estado, idDocumento);
                // The check is true when an entry exists and is not approved, and only then is the
                // document sent. A missing or already approved entry ends with Ninguno.
                if (await ShouldSkipProcessingAsync())
                {
                    await SendTestSetAsync(docInfo, doc);
                    using (var dp2Cx = Cx.Clone(context))
                    {
                        // After sending, the two quotation modules get no PDF, and every other
                        // module returns CreateAndPushPdf so the caller builds and pushes it.
                        var modulo = await EngineFuncs.GetModuleIdByDocAsync(idDocumento, dp2Cx);
                        if (modulo == Modules.CotizacionesVenta2_ || modulo == Modules.CotizacionesVentaSalon)
                            return PostprocesoFaceAction.Ninguno;
                        return PostprocesoFaceAction.CreateAndPushPdf;
                    }
                }

                return PostprocesoFaceAction.Ninguno;

                // The document's result notification, titled while it is sent.
                Task<NotificationInfo> CreateInitialNotificationAsync()
                    => BussinessObjects.Notifications.LocalNotificationFuncs.SaveChangesAsync(BussinessObjects.Notifications.LocalNotificationFuncs.ChangeDescriptionTo(
                        BussinessObjects.Notifications.LocalNotificationFuncs.Create(Notification.FACE_DocumentResult, idDocumento, dpCx), Recursos.Lenguaje.Labels.FACE_EnviandoDocumento));

                // Builds the electronic document and stores its UUID; false when it could not.
                Task<bool> InitializeProcessingAsync() => PrepareBillForSendAsync(idDocumento, dpCx);

                // Goes on only with a queue entry that DIAN has not approved yet.
                Task<bool> ShouldSkipProcessingAsync() => Task.FromResult(docInfo != null && !docInfo.Aprobado);

                // A document of a test set goes with its set; any other goes straight to DIAN.
                async Task SendTestSetAsync(EvvaRex_FACE_SendQueue queue, Documento documento)
                {
                    // False means the document has no test set, was already sent or got no track
                    // id, so it falls back to the overload that takes the queue entry, estado and
                    // this connection.
                    if (!await FaceFuncs.SendTestSetAsync(queue.StrIdDocumento, notification, dpCx))
                        await SendBillSync(queue, estado, dpCx);
                }
            }
        }

        // Versión de SendBillSync solo para procesar el TestSet, sin manejo de notificaciones
        public static async Task<bool> SendTestSetAsync(String idDocumento, NotificationInfo notification, DapperContext context)
        {
            // Its EstadoValidar is the state handed both to GetDocumentInfo and to the set send,
            // so both record into the same object.
            var validable = new Validable();
            using (var dpCx = Cx.Clone(context))
            {
                var queueInfo = await GetDocumentInfo(dpCx, validable.EstadoValidar, idDocumento);
                if (await IsApplicableForTestSetAsync())
                {
                    // Both a non-applicable document and a blank result from the set send end in
                    // false, which the caller treats as a cue to send the document directly.
                    if (await SendTestSetAsync()) return true;
                }
                return false;

                // Only a document of a test set that has not been sent yet.
                Task<bool> IsApplicableForTestSetAsync() => Task.FromResult(queueInfo != null && !string.IsNullOrWhiteSpace(queueInfo.SetPruebasId) && !queueInfo.Enviado);

                // Sends it with its set; true when DIAN gave a track id.
                async Task<bool> SendTestSetAsync()
                    => !string.IsNullOrWhiteSpace(await FaceFuncs.SendTestSetAsync(idDocumento, queueInfo.SetPruebasId, validable.EstadoValidar, notification, dpCx));
            }
        }

        public async static Task<bool> PrepareBillForSendAsync(string idDocumento, DapperContext context)
        {
            var estado = new EstadoProceso();
            try
            {
                using (var dpCx = Cx.Clone(context))
                {
                    #region Perfilador
                    // The profiler lines only time the stages: a child step opens before each
                    // stage and completes after it, and the parent completes last.
                    var stepId = StepProfiler.ChildStep(Log.Logger, $"PrepareBillForSendAsync({idDocumento})", ChildMode.Inline);
                    var childStepId = StepProfiler.GetChild(stepId, $"FaceFuncs.GetDocumentInfo({idDocumento})");
                    #endregion
                    var docInfo = await GetDocumentInfo(dpCx, estado, idDocumento);
                    #region Perfilador
                    StepProfiler.CompleteStep(childStepId);
                    #endregion
                    // A document not yet in the send queue is pushed and read again. If it is
                    // still null, the UUID assignment below throws, and the catch returns false.
                    if (docInfo == null)
                    {
                        await EngineFuncs.Push(idDocumento, queryName: null, dpCx);
                        docInfo = await GetDocumentInfo(dpCx, estado, idDocumento);
                    }
                    #region Perfilador
                    childStepId = StepProfiler.GetChild(stepId, $"ProcesarTipo CreditNote / Invoice");
                    #endregion
                    IFaceDoc doc;
                    // The credit-note check picks the document class. Both classes get the billing
                    // environment and the same connection.
                    if (await EngineFuncs.EsNotaVentaFace(idDocumento, dpCx))
                        doc = new FACE_Doc_CreditNote(idDocumento, await GetAmbienteFacturacion(dpCx), null, dpCx);
                    else
                        doc = new FACE_Doc_Invoice(idDocumento, await GetAmbienteFacturacion(dpCx), null, dpCx);
                    #region Perfilador
                    StepProfiler.CompleteStep(childStepId);
                    #endregion
                    #region Perfilador
                    childStepId = StepProfiler.GetChild(stepId, $"iFaceDoc.Generar()");
                    #endregion
                    // Generar has to run before doc.UUID is read below, because the UUID stored
                    // comes from the generated document.
                    await doc.Generar();
                    #region Perfilador
                    StepProfiler.CompleteStep(childStepId);
                    #endregion
                    #region Perfilador
                    childStepId = StepProfiler.GetChild(stepId, $"Actualizar UUID en BD");
                    #endregion
                    docInfo.UUID = doc.UUID;
                    var updateFaceUuid = new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = idDocumento, FaceUUID = doc.UUID };
                    // Passing member names limits the update to the FaceUUID column of the billing
                    // header. The next line likewise updates only the UUID of the queue entry.
                    await dpCx.UpdateAsync(updateFaceUuid, updateFaceUuid.GetMemberNames(g => g.FaceUUID));
                    await dpCx.UpdateAsync(docInfo, docInfo.GetMemberNames(g => g.UUID));
                    #region Perfilador
                    StepProfiler.CompleteStep(childStepId);
                    #endregion
                    #region Perfilador
                    StepProfiler.CompleteStep(stepId);
                    #endregion
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The inconsistency goes into this method's own estado and the error is logged.
                // The caller sees only false.
                estado.AddInconsistencia(ex);
                Log.Logger.Error(ex, $"Error in PrepareBillForSendAsync for document {idDocumento}");
                return false;
            }
        }

        internal static string SanificationCellContentForExcel(string buzonesTercero, string listaNoNotificar)
        {
            // Commas are treated as semicolons and null as an empty list. Both lists are trimmed
            // and lowercased, so matching ignores case and surrounding spaces.
            listaNoNotificar = listaNoNotificar?.Replace(",", ";") ?? "";
            buzonesTercero = buzonesTercero?.Replace(",", ";") ?? "";

            IEnumerable<string> buzones = buzonesTercero
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim().ToLower());

            IEnumerable<string> noNotificar = listaNoNotificar
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim().ToLower());

            // Mailboxes in the do-not-notify list are dropped. Duplicates in the first list are
            // kept.
            IEnumerable<string> buzonesFiltrados = buzones
                .Where(buzon => !noNotificar.Contains(buzon));

            return string.Join(";", buzonesFiltrados);
        }

        private static void MergeResolutions(NumberRangeResponseList list, ref PrintXmlByDocumentNumberRequest_Context c)
        {
            // With a null list or a null ResponseList, c.responses is left unchanged. Otherwise
            // every range is appended after those already there.
            if (list != null && list.ResponseList != null)
            {
                c.responses
                    .AddRange(list.ResponseList.ToList());
            }
        }


        internal static Merlin_TiposDocumentos_Resoluciones SetResolutionResponse(NumberRangeResponse rango)
        {
            var res = TipoDocFuncs.GetNewRes();
            // Both dates must be exactly in yyyy-MM-dd form, otherwise ParseExact throws a
            // FormatException.
            res.DatFechaResolucion = DateTime.ParseExact(rango.ResolutionDate, "yyyy-MM-dd", CultureInfo.GetCultureInfo("en-US"));
            res.StrCodigoAutorizacion = rango.ResolutionNumber;
            // A range without a technical key is stored as an electronic equivalent document
            // resolution; one with a key as an electronic invoicing one.
            res.TipoResolucion = rango.TechnicalKey == null ? (int)TipoResolucionFacturacion.DocumentoEquivalenteElectronico : (int)TipoResolucionFacturacion.FacturacionElectronica;
            res.DatFechaCaducidad = DateTime.ParseExact(rango.ValidDateTo, "yyyy-MM-dd", CultureInfo.GetCultureInfo("en-US"));
            res.NumConsecutivoInicialResolucion = rango.FromNumber;
            res.NumConsecutivoFinalResolucion = rango.ToNumber;
            res.ClaveTecnica = rango.TechnicalKey;
            return res;
        }

        internal static decimal CalculateWorkedTime(decimal dividendo, decimal divisor)
        {
            // The result is what remains of dividendo after removing whole multiples of divisor.
            // For example, 30 and 12 give Floor(2.5)=2 and 30−24=6. A zero divisor throws
            // DivideByZeroException.
            decimal anios = Math.Floor(dividendo / divisor);
            decimal meses = dividendo - (anios * divisor);
            return meses;
        }

        static void FillTiempoLaborado(ref FACE_DocNominaElectronica.trabajador c)
        {
            DateTime fechaInicial = c.doc.NominaInfo.Tercero.FechaIngreso;
            // Without a retirement date, the span runs to the last day of the payroll month and
            // year.
            DateTime fechaFinal = c.doc.NominaInfo.Tercero.FechaRetiro ?? DateExtensions.LastMonthDay(c.doc.NominaInfo.Mes, c.doc.NominaInfo.Anio);
            double segundos = fechaInicial.DaysBetweenDates(fechaFinal, false);
            // The count is split into 360-day years, 30-day months and remaining days. Counts
            // under 360 or under 30 give zero for that unit.
            double anios = Math.Floor(segundos >= 360d ? (segundos / 360d) : 0d);//Anos
            double remanente = segundos - (anios * 360d);
            double meses = Math.Floor(remanente >= 30d ? (remanente / 30d) : 0d);
            double diasCompleto = (segundos - (anios * 360d)) - (meses * 30d);
            // Recombining the parts gives back the same count. For example, 400 splits into 1
            // year, remanente 40, 1 month and 10 days, so 360+30+10=400, which is then formatted
            // by DecimalTrunked2DecImalsToString.
            c.perido.TiempoLaborado = ((decimal)(anios * 360d + meses * 30d + diasCompleto)).DecimalTrunked2DecImalsToString();
        }

        static void FillIngreso(ref FACE_DocNominaElectronica.trabajador c)
        {

            c.perido.FechaIngreso = c.doc.NominaInfo.Tercero.FechaIngreso;

        }
        static void FillRetiro(ref FACE_DocNominaElectronica.trabajador c)
        {
            // The retirement date is set only when it falls within the payroll month, so an
            // earlier or later retirement leaves FechaRetiro untouched.
            if (c.doc.NominaInfo.Tercero.FechaRetiro != null && c.doc.NominaInfo.Tercero.FechaRetiro.Between(DateExtensions.FirstMonthDay(c.doc.NominaInfo.Mes, c.doc.NominaInfo.Anio), DateExtensions.LastMonthDay(c.doc.NominaInfo.Mes, c.doc.NominaInfo.Anio)))
            {
                c.perido.FechaRetiro = c.doc.NominaInfo.Tercero.FechaRetiro.Value;
            }
        }

        static void StoreHorasFromBasico(decimal horas, ref Bonificaciones_Auxilios_Salario c)
        {
            if (c.basico == null) return;
            // Hours move from basico to otrosDevengados at basico's hourly rate, rounded to whole
            // units. For example, Valor 1,200,000 over 240 hours moving 8 gives 40,000, leaving
            // 232 hours and 1,160,000. Zero Horas throws on the division.
            decimal transfer = Math.Round(c.basico.Valor / c.basico.Horas * horas, 0);
            c.basico.Horas -= horas;
            c.basico.Valor -= transfer;
            c.otrosDevengados.Horas += horas;
            c.otrosDevengados.Valor += transfer;
        }

        static void FillLicenciaR(ref Devengados c)
        {
            // Without entries, LicenciaR is left as it was. Otherwise all entries collapse into
            // one element with summed days and pay.
            if (c.licenciaR.Count() > 0)
            {
                c.lic.LicenciaR = new[] {
                    new NominaIndividualTypeDevengadosLicenciasLicenciaR() {
                        // Math.Round on a decimal rounds a midpoint to even, so 2.5 summed days
                        // becomes 2.
                        Cantidad =Convert.ToInt32(Math.Round(c.licenciaR.Sum(s => s.Dias),0)),
                        Pago = c.licenciaR.Sum(s => s.Valor)
                    }
                };
            }
        }

        static void FillLicenciaNR(ref Devengados c)
        {
            if (c.licenciaNR.Count() > 0)
            {
                c.lic.LicenciaNR = new[]{
                    new NominaIndividualTypeDevengadosLicenciasLicenciaNR() {
                        // This element carries only the day count, with no Pago.
                        Cantidad= Convert.ToInt32(Math.Round(c.licenciaNR.Sum(s=>s.Dias),0)),
                    }
                };
            }
        }

        static NominaIndividualTypeDevengadosVacacionesVacacionesComunes[] FillVacacionesComunes(ref DevengadosVacaciones c)
        {
            // An empty list sums to zero and returns null here, before Average, which throws on an
            // empty sequence. Entries whose values total zero are dropped as well.
            if (c.totalVacacionesComunes.Sum(s => s.Valor) == decimal.Zero) return null;
            var litComunes = new List<NominaIndividualTypeDevengadosVacacionesVacacionesComunes>();
            // Cantidad is the average of the entries' days, not their sum. For example, two
            // entries of 15 days give 15.
            litComunes.Add(new NominaIndividualTypeDevengadosVacacionesVacacionesComunes()
            {
                Pago = Math.Round(c.totalVacacionesComunes.Sum(s => s.Valor), 2),
                Cantidad = Convert.ToInt32(Math.Round(c.totalVacacionesComunes.Average(s => s.Dias), 0)),
            });
            return litComunes.ToArray();
        }

        static NominaIndividualTypeDevengadosVacacionesVacacionesCompensadas[] FillVacacionesCompens(ref DevengadosVacaciones c)
        {
            // As with common vacations, a zero total returns null and Cantidad averages the days
            // of all entries.
            if (c.totalVacacionesCompens.Sum(s => s.Valor) == decimal.Zero) return null;
            var litCompensadas = new List<NominaIndividualTypeDevengadosVacacionesVacacionesCompensadas>();
            litCompensadas.Add(new NominaIndividualTypeDevengadosVacacionesVacacionesCompensadas()
            {
                Pago = Math.Round(c.totalVacacionesCompens.Sum(s => s.Valor), 2),
                Cantidad = Convert.ToInt32(Math.Round(c.totalVacacionesCompens.Average(s => s.Dias), 0)),
            });
            return litCompensadas.ToArray();
        }

        /// <summary>
        /// Calcular los valores consolidados de salud
        /// </summary>
        static NominaIndividualTypeDeduccionesSalud GetSaludValue(ref Deducciones c)
        {
            // Only deductions tagged as health count. With none, a zero percentage and deduction
            // are still returned, so the element is always present.
            var filter = c.detDeducciones.Where(x => x.InfoConcepto.TagId == (int?)Tags.NominaDeducciones.DeduccionesSalud).ToList();
            if (filter.Count == 0)
            {
                return new NominaIndividualTypeDeduccionesSalud()
                {
                    Porcentaje = Round2(0.00m),
                    Deduccion = Round2(0.00m)
                };
            }

            // The first entry's percentage stands for the whole group, while the deduction sums
            // every entry.
            decimal porcentajeObtenido = filter.FirstOrDefault()?.Porcentaje ?? 0.00m;
            return new NominaIndividualTypeDeduccionesSalud()
            {
                Porcentaje = Round2(porcentajeObtenido),
                Deduccion = Round2(filter.Sum(x => x.Valor))
            };
        }

        /// <summary>
        /// Calcular los valores consolidados de Fondo de pension
        /// </summary>
        static NominaIndividualTypeDeduccionesFondoPension GetPensionValue(ref Deducciones c)
        {
            // Pension is consolidated the same way as health: zeros when there are no entries,
            // otherwise the first percentage and the summed value.
            var filter = c.detDeducciones.Where(x => x.InfoConcepto.TagId == (int?)Tags.NominaDeducciones.FondoPension).ToList();
            if (filter.Count == 0)
            {
                return new NominaIndividualTypeDeduccionesFondoPension()
                {
                    Porcentaje = Round2(0.00m),
                    Deduccion = Round2(0.00m)
                };
            }
            decimal porcentajeObtenido = filter.FirstOrDefault()?.Porcentaje ?? 0.00m;
            return new NominaIndividualTypeDeduccionesFondoPension()
            {
                Porcentaje = Round2(porcentajeObtenido),
                Deduccion = Round2(filter.Sum(x => x.Valor))
            };
        }

        /// <summary>
        /// Calcular los valores consolidados de fondo Salario Pension
        /// </summary>
        static NominaIndividualTypeDeduccionesFondoSP GetSalarioPensionValue(ref Deducciones c)
        {
            var filter = c.detDeducciones.Where(x => x.InfoConcepto.TagId == (int?)Tags.NominaDeducciones.FondoSp).ToList();
            // Unlike health and pension, this returns null when there are no entries, so no
            // FondoSP element is produced.
            if (filter == null || filter.Count() == 0) return null;
            return new NominaIndividualTypeDeduccionesFondoSP()
            {
                Porcentaje = Round2(filter.First().Porcentaje),
                DeduccionSP = Round2(filter.Sum(s => s.Valor))
            };
        }

        static NominaIndividualTypeDeduccionesLibranza[] FillLibranzas(ref Deducciones c)
        {
            var filter = c.detDeducciones.Where(x => x.InfoConcepto.TagId == (int?)Tags.NominaDeducciones.Libranzas).ToList();
            // Each loan deduction becomes its own row, with no consolidation and no rounding of
            // Deduccion. With no entries the result is null rather than an empty array.
            var detail = filter.Count() == 0 ? null : new List<NominaIndividualTypeDeduccionesLibranza>();
            if (detail != null)
            {
                foreach (var s in filter)
                {
                    var row = new NominaIndividualTypeDeduccionesLibranza()
                    {
                        Descripcion = s.DescripcionConcepto,
                        Deduccion = s.Valor
                    };
                    detail.Add(row);
                }
            }
            return detail?.ToArray();
        }
    }
}
