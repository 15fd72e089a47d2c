/*
 * Payroll support covering three areas: per-contract electronic payroll submission summaries,
 * printing of payment support documents, and flags on payroll cycles that mark a reporting period
 * as transmitting or transmitted. It also records access-control (clock-in) entries:
 * RegistroControlDeAcceso resolves the payroll cycle, assigns the scheduled shift through
 * GetIdDiaRegistro and GetTurnoByTerceroDia, finds the previous worked shift, inserts the new row,
 * then recomputes and stores the record group shared with that previous row.
 * GetRegistrosDeControlDeAccesoByDateAsync reads worked shifts back with their contract, shift and
 * classifications, assigns group numbers per contract and may drop rows with errors. Most methods
 * run their SQL on a clone of the given DapperContext that is disposed when the method ends; the
 * insert and updates in RegistroControlDeAcceso use the given context directly.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.BussinessObjects.Tasks;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        #region Envio nomina electronica
        /// <summary>
        /// Builds one row per contract and payroll document for a reporting period. The inner query
        /// sums payroll values per concept type, and the CASE multipliers put each sum into either
        /// the accrued or the deducted column; a concept flagged Devengado with 100 gives
        /// ValorDevengado 100 and ValorDeduccion 0. The outer query joins the document header and
        /// send queue and subtracts the sums into TotalPagado. Because the outer grouping includes
        /// the document id, a contract with two documents in the period yields two rows, each
        /// carrying the full contract totals.
        /// </summary>
        public static async Task<List<InfoEnvioContrato>> GetResumenEnvioNominaElectronicaAsync(String periodoReporte, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                String cmd = @"select 
    IdContrato, 
    e.StrIdDocumento, 
    e.StrIdDocumento, 
    dbo.Merlin_fn_ReducirIdDocumentoV3(e.StrIdDocumento,16) as IdDoc, 
    e.StrIdDocumentoBaseNota, 
    dbo.Merlin_fn_ReducirIdDocumentoV3(e.StrIdDocumentoBaseNota,16) as IdDocBase, 
    StrNitUsuario, 
    StrNombreUsuario, 
    sum(ValorDevengado) as ValorDevengado, 
    sum(ValorDeduccion) as ValorDeduccion, 
    e.EstadoDocumentoNomina, 
    coalesce(e.TipoNotaAjusteNomina,0) as TipoNotaAjusteNomina, 
    sum(ValorDevengado) - sum(ValorDeduccion) as TotalPagado, 
    q.Aprobado, 
    PeriodoReporteNominaElectronica  
from 
    ( 
        select 
            n.IdContrato, 
            cl.PeriodoReporteNominaElectronica, 
            ter.StrNitUsuario, 
            ter.StrNombreUsuario, 
            sum(n.Valor) * (case when cp.Devengado = 1 then 1 else 0 end) as ValorDevengado, 
            sum(n.Valor) * (case when cp.Deduccion = 1 then 1 else 0 end) as ValorDeduccion 
        from EvvaRex_NM_Nomina as n 
            left join Merlin_nm_CiclosDeNomina as cl on n.IdCiclo = cl.NumClaveCiclo 
            left outer join EvvaRex_NM_ConceptosDeNomina as cp on n.IdConcepto = cp.Id 
            left outer join EvvaRex_NM_Contratos as ct on n.IdContrato = ct.Id 
            left outer join Merlin_Contratos as ter on ter.NumIdContrato = ct.IdTercero 
        where cl.PeriodoReporteNominaElectronica = @PeriodoReporte 
        group by cl.PeriodoReporteNominaElectronica, cp.Devengado,cp.Deduccion, n.IdContrato, ter.StrNitUsuario,ter.StrNombreUsuario 
    ) as t 
    left outer join Merlin_MovimientoDocumentosFacturacion_Enc as e on t.IdContrato = e.IdContratoNomina and e.NominaPeriodoReporte = t.PeriodoReporteNominaElectronica 
    left outer join EvvaRex_FACE_SendQueue as q on e.StrIdDocumento = q.StrIdDocumento 
group by IdContrato,PeriodoReporteNominaElectronica,StrNitUsuario,StrNombreUsuario,e.StrIdDocumento, e.EstadoDocumentoNomina, e.TipoNotaAjusteNomina,q.Aprobado, e.StrIdDocumentoBaseNota,e.DatFechaDocumento 
order by StrNitUsuario, e.DatFechaDocumento 
";
                var lista = (await dpCx.QueryAsync<InfoEnvioContrato>(cmd, new { PeriodoReporte = periodoReporte })).ToList();
                // Rows whose document state is not in Vigentes keep their identifying data but
                // have their amounts zeroed, so only documents in a Vigentes state show the
                // contract totals.
                lista.ForEach(x =>
                {
                    if (!Vigentes.Contains((EstadoDocumentoNomina)x.EstadoDocumentoNomina))
                    {
                        x.TotalPagado = 0m;
                        x.ValorDevengado = 0m;
                        x.ValorDeduccion = 0m;
                    }
                });
                return lista;
            }
        }
        #endregion

        #region Prining
        /// <summary>
        /// Queues a single direct-print job holding one support-document report per contract, each
        /// parameterised with that contract's document id. When the list is empty, nothing is
        /// queued.
        /// </summary>
        public static async Task PrintDocumentoSoportePagoAsync(Merlin_nm_CiclosDeNomina ciclo,
            List<InfoEnvioContrato> contratosImprimir,
            DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                if (contratosImprimir.Count() > 0)
                {
                    ReportHolder holder = new ReportHolder("Imprimir: Nómina", PrintProccessMode.PrintDirect);
                    foreach (var item in contratosImprimir)
                    {
                        ReportInfoFR rpt = await holder.AddGenericReport(ReportesEmpresa.FormatoSoportePagoTransferencia, 0, dpCx);
                        rpt.AddParameter(ParmsAllowed.IdDocumento, item.StrIdDocumento);
                    }
                    // The whole holder is handed to the task queue under this task name using the
                    // caller's context, not the clone.
                    await TaskFuncs.PutTaskAsync("REPORTSPrintDocByDocId", holder, context);
                }
            }
        }
        #endregion
        #region Marcar Ciclo
        /// <summary>
        /// Sets the Transmitiendo flag on every cycle row of the reporting period;
        /// DesMarcarTransmitiendo clears the same flag for the same rows.
        /// </summary>
        public static void MarcarTransmitiendo(String periodDeReporte, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                String cmd = @"update Merlin_nm_CiclosDeNomina
    set Transmitiendo = 1
    where PeriodoReporteNominaElectronica = @PeriodoReporte 
";
                dpCx.Execute(cmd, new { PeriodoReporte = periodDeReporte });
            }
        }
        public static void DesMarcarTransmitiendo(String periodDeReporte, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                String cmd = @"update Merlin_nm_CiclosDeNomina
    set Transmitiendo = 0
    where PeriodoReporteNominaElectronica = @PeriodoReporte 
";
                dpCx.Execute(cmd, new { PeriodoReporte = periodDeReporte });
            }
        }
        /// <summary>
        /// Marks every cycle of the period as transmitted. Transmitiendo is left as it is, so
        /// clearing it is a separate call to DesMarcarTransmitiendo.
        /// </summary>
        public static void MarcarTransmitido(String periodDeReporte, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                String cmd = @"update Merlin_nm_CiclosDeNomina
    set NominaElectronicaTransmitida = 1
    where PeriodoReporteNominaElectronica = @PeriodoReporte 
";
                dpCx.Execute(cmd, new { PeriodoReporte = periodDeReporte });
            }
        }
        #endregion
        #region Registro control de acceso
        /// <summary>
        /// Creates a registration for the given identification, stamped with the server's current
        /// time rather than the local clock. It runs the full registration and returns the object
        /// with whatever shift data that step filled in.
        /// </summary>
        public static async Task<RegistroControlDeAcceso> RegistroControlDeAcceso(String idTercero, DapperContext context)
        {
            var registro = new RegistroControlDeAcceso()
            {
                Identificacion = idTercero,
                FechaRegistro = await SrvFuncs.NowOnServerAsync(context),
            };
            await RegistroControlDeAcceso(registro, context);
            return registro;
        }
        /// <summary>
        ///     Este metodo inserta un registro de nómina en la base de datos, buscando las
        ///     tablas necesarias para realizar la importación.
        ///     Por favor revisar que el intento no exista antes de hacer esta importación,
        ///     este metodo no valida.
        /// </summary>
        /// <param name="registro"></param>
        /// <param name="context"></param>
        public static async Task RegistroControlDeAcceso(RegistroControlDeAcceso registro, DapperContext context)
        {
            var ter = await TerceroFuncs.GetByIdentificacionAsync(registro.Identificacion, context);
            // The cycle is chosen by the registration date and stored on the record, because
            // GetIdDiaRegistro later uses it to compute the day number within the cycle.
            registro.Ciclo = await GetCicloNomimaPorFecha(registro.FechaRegistro, context);
            // When Identify returns true, the method stops here and nothing is inserted or
            // updated.
            if (await registro.Identify()) return;
            registro.Translate();
            await AsignarTurno(registro, context);
            await AsignarRegistroAnterior(registro, context);
            // Earlier worked shifts of the same contract inside a date window. The earliest one
            // supplies the group id that the new row is first inserted with.
            String cmd = @"select * 
    from Merlin_Nm_TurnosTrabajados 
    where NumIdContrato = @NumIdContrato 
        AND DatFechaIngreso between @Desde and @Hasta 
    order by DatFechaIngreso
";
            // The window starts at the cycle start when the contract's classification restarts the
            // cycle, otherwise at the entry day itself. Hasta is the entry date at midnight, so
            // with BETWEEN, entries later on that same day fall outside the window. For example,
            // an entry on the 15th in a cycle starting on the 10th searches from the 10th to the
            // 15th at 00:00.
            var cls = await registro.TurnoTrabajado.Merlin_Contratos.GetMerlinClasificacionTercero(context);
            var turnos = (await context.QueryAsync<Merlin_Nm_TurnosTrabajados>(cmd, new
            {
                NumIdContrato = registro.TurnoTrabajado.NumIdContrato,
                Desde = cls.ReiniciarCicloNominaPorClasificacion ? (await GetFechaInicioCiclo(registro.TurnoTrabajado.DatFechaIngreso.Value.Date, context)) : registro.TurnoTrabajado.DatFechaIngreso.Value.Date,
                Hasta = registro.TurnoTrabajado.DatFechaIngreso.Value.Date
            })).ToList();
            // This is null when the window has no rows.
            registro.TurnoTrabajado.IntIdGrupoDeRegistros = turnos.FirstOrDefault()?.IntIdGrupoDeRegistros;
            await context.InsertAsync<Merlin_Nm_TurnosTrabajados>(registro.TurnoTrabajado);
            // The group id is recomputed in memory after the insert. The two updates below then
            // persist it for the previous row, when there is one, and for the new row, replacing
            // the value inserted above.
            AsignarGrupoRegistros(registro, context);
            if (registro.TurnoTrabajadoAnterior != null) await context.UpdateAsync(registro.TurnoTrabajadoAnterior, nameof(Merlin_Nm_TurnosTrabajados.IntIdGrupoDeRegistros));
            await context.UpdateAsync<Merlin_Nm_TurnosTrabajados>(registro.TurnoTrabajado, nameof(Merlin_Nm_TurnosTrabajados.IntIdGrupoDeRegistros));
        }
        static void AsignarGrupoRegistros(RegistroControlDeAcceso registro, DapperContext context)
        {
            AsignarGrupoRegistros(registro.TurnoTrabajado, registro.TurnoTrabajadoAnterior, context);
        }
        /// <summary>
        /// A shift without a start or end time gets no group. A shift whose start and end equal the
        /// previous record's joins that record's group, or starts a new one when the previous
        /// record has none. Any other shift starts a new group built from the nomina day of week of
        /// the entry and the next correlative of series 42. Times set by ExtrapolarFechaTurno carry
        /// the registration date, so a match then also needs the same date.
        /// </summary>
        static void AsignarGrupoRegistros(Merlin_Nm_TurnosTrabajados turno, Merlin_Nm_TurnosTrabajados turnoAnterior, DapperContext context)
        {
            if (turno.DatHoraInicialTurno == null || turno.DatHoraFinalTurno == null)
            {
                turno.IntIdGrupoDeRegistros = null;
            }
            else
            {
                turno.IntIdGrupoDeRegistros =
                   turnoAnterior != null &&
                   turno.DatHoraInicialTurno == turnoAnterior.DatHoraInicialTurno &&
                   turno.DatHoraFinalTurno == turnoAnterior.DatHoraFinalTurno ?
                       turnoAnterior.IntIdGrupoDeRegistros == null ?
                            NumberExtensions.Combine(DateExtensions.DayOfWeekNomina(turno.DatFechaIngreso.Value), DataFuncs.GetNextCorrelativo(42))
                           : turnoAnterior.IntIdGrupoDeRegistros
                   : NumberExtensions.Combine(DateExtensions.DayOfWeekNomina(turno.DatFechaIngreso.Value), DataFuncs.GetNextCorrelativo(42));
                // This back-fills an ungrouped previous record. For example, if the previous
                // record is 06:00–14:00 with no group and the new one has the same times, both end
                // up with the same new id.
                if (turnoAnterior != null && turnoAnterior.IntIdGrupoDeRegistros == null)
                    turnoAnterior.IntIdGrupoDeRegistros = turno.IntIdGrupoDeRegistros;
            }
        }
        /// <summary>
        /// Records without an assigned shift use the earlier detection logic; records with an
        /// assigned shift use the new detection logic.
        /// </summary>
        public static async Task<bool> IdentificarSiRegistroEsSalida(RegistroControlDeAcceso registro, DapperContext context)
        {
            if (registro.TurnoTrabajado.Merlin_NM_Turnos == null)
                return await IdentificarSiRegistroEsSalida_DeteccionAnterior(registro, context);
            else
                return await IdentificarSiRegistroEsSalida_NuevaDeteccion(registro, context);
        }

        #region Asignar dia del turno
        /// <summary>
        /// Assigns the scheduled shift to an already stored worked shift. The day number is
        /// computed from the cycle that contains the entry date, and the shift is looked up for
        /// that day. When a shift is found, its times are moved onto the entry date, unless the
        /// record already has inconsistencies, and only the three shift columns are written back.
        /// When no shift is found, nothing is stored and NumDiaCiclo is set only in memory.
        /// </summary>
        public static async Task AsignarTurno(Merlin_Nm_TurnosTrabajados turno, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                int idDiaDeRegistroDelTercero = await GetIdDiaRegistro(turno, await GetCicloNomimaPorFecha(turno.DatFechaIngreso.Value, context), dpCx);
                turno.NumDiaCiclo = idDiaDeRegistroDelTercero;
                turno.Merlin_NM_Turnos =
                  await GetTurnoByTerceroDia(turno.NumIdContrato, idDiaDeRegistroDelTercero, dpCx);
                if (turno.Merlin_NM_Turnos != null)
                {
                    turno.IntIdTurnoAsignado = turno.Merlin_NM_Turnos.IntIdTurno;
                    turno.EstadoValidar.HandleError(
                       turno.Merlin_NM_Turnos == null,
                       Errors.NOMINA_NoSeEncontroElTurnoParaElTerceroFecha, new object[] { turno.DatFechaIngreso, turno.Merlin_Contratos.StrNombreUsuario }, default(TipoInconsistencia), null, true);
                    // Inconsistencies already on the record mark it as inconsistent, and the shift
                    // times are then copied without moving them onto the entry date.
                    if (turno.EstadoValidar.TieneInconsistencias)
                        turno.BitInconsistencias = true;
                    else
                        ExtrapolarFechaTurno(turno.Merlin_NM_Turnos, (DateTime)turno.DatFechaIngreso);
                    turno.DatHoraInicialTurno = turno.Merlin_NM_Turnos.DatHoraInicial;
                    turno.DatHoraFinalTurno = turno.Merlin_NM_Turnos.DatHoraFinal;
                    await dpCx.UpdateAsync(turno, turno.GetMemberNames(i => new { i.IntIdTurnoAsignado, i.DatHoraInicialTurno, i.DatHoraFinalTurno }));
                }
            }

        }

        /// <summary>
        /// By default the day number is the nomina day of week of the entry. When the parameter
        /// IntIdMetodoAsignacionTurnos is 1, it is instead the number of days since the cycle start
        /// plus one; an entry two days after the start gives 3. First throws if no cycle row
        /// matches.
        /// </summary>
        private static async Task<int> GetIdDiaRegistro(Merlin_Nm_TurnosTrabajados turno, Merlin_nm_CiclosDeNomina ciclo, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                Int32 idDiaDeRegistroDelTercero = DateExtensions.DayOfWeekNomina(turno.DatFechaIngreso);
                if (await Cache.GetParmAsync<Int32>("IntIdMetodoAsignacionTurnos", dpCx) == 1)
                {
                    idDiaDeRegistroDelTercero = (
                      await dpCx.QueryAsync<Int32>(
                         @"SELECT DATEDIFF(day, DatFechaIni, @p_DatFechaIngreso)+1 FROM Merlin_nm_CiclosDeNomina WHERE IntIdCiclo = @m_IntIdCiclo",
                         new { p_DatFechaIngreso = turno.DatFechaIngreso, m_IntIdCiclo = ciclo.IntIdCiclo }
                         )).First();
                    // Any value above the cycle length becomes 1; this is not a modulo. With a
                    // 14-day cycle, both 15 and 16 become 1.
                    idDiaDeRegistroDelTercero =
                       idDiaDeRegistroDelTercero > GetDiasCiclo(ciclo) ? 1 : idDiaDeRegistroDelTercero;
                }

                return idDiaDeRegistroDelTercero;
            }
        }

        /// <summary>
        /// Same assignment as the overload above, but it uses the cycle already on the registration
        /// and the registration date, and nothing is written to the database. The later insert in
        /// RegistroControlDeAcceso stores these values.
        /// </summary>
        public static async Task AsignarTurno(RegistroControlDeAcceso registro, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                int idDiaDeRegistroDelTercero = 0;
                idDiaDeRegistroDelTercero = await GetIdDiaRegistro(registro.TurnoTrabajado, registro.Ciclo, dpCx);
                registro.TurnoTrabajado.NumDiaCiclo = idDiaDeRegistroDelTercero;
                registro.TurnoTrabajado.Merlin_NM_Turnos =
                  await GetTurnoByTerceroDia(registro.TurnoTrabajado.NumIdContrato, idDiaDeRegistroDelTercero, dpCx);
                if (registro.TurnoTrabajado.Merlin_NM_Turnos != null)
                {
                    registro.TurnoTrabajado.IntIdTurnoAsignado = registro.TurnoTrabajado.Merlin_NM_Turnos.IntIdTurno;
                    registro.EstadoValidar.HandleError(
                       registro.TurnoTrabajado.Merlin_NM_Turnos == null,
                       Errors.NOMINA_NoSeEncontroElTurnoParaElTerceroFecha, new object[] { registro.FechaRegistro, registro.TurnoTrabajado.Merlin_Contratos.StrNombreUsuario }, default(TipoInconsistencia), null, false);
                    if (registro.EstadoValidar.TieneInconsistencias)
                        registro.TurnoTrabajado.BitInconsistencias = true;
                    else
                        ExtrapolarFechaTurno(registro.TurnoTrabajado.Merlin_NM_Turnos, registro.FechaRegistro);
                    registro.TurnoTrabajado.DatHoraInicialTurno = registro.TurnoTrabajado.Merlin_NM_Turnos.DatHoraInicial;
                    registro.TurnoTrabajado.DatHoraFinalTurno = registro.TurnoTrabajado.Merlin_NM_Turnos.DatHoraFinal;
                }
            }
        }

        /// <summary>
        /// Keeps the shift's hours and replaces its date with the given date, moving the end
        /// forward by DiasPosterioresParaHoraFinal days. A 22:00–06:00 shift with one extra day,
        /// placed on day D, becomes D 22:00 to D+1 06:00. The passed shift object itself is
        /// changed, and null is ignored.
        /// </summary>
        public static void ExtrapolarFechaTurno(Merlin_NM_Turnos turno, DateTime fecha)
        {
            if (turno == null) return;
            turno.DatHoraInicial = fecha.AsignarHora(turno.DatHoraInicial);
            turno.DatHoraFinal = fecha.AsignarHora(turno.DatHoraFinal).AddDays(turno.DiasPosterioresParaHoraFinal);
        }

        /// <summary>
        /// Looks up the shift mapped to a contract and a day number in the per-tercero shift table.
        /// Callers pass the contract id. The result is the first match, or null when none exists;
        /// reads use NOLOCK.
        /// </summary>
        public static async Task<Merlin_NM_Turnos> GetTurnoByTerceroDia(decimal idTercero, int diaEnElTurno, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                String cmd =
   @"select *
    from Merlin_NM_Turnos with (nolock)
    where IntIdTurno in
        (select IntIdTurno
            FROM Merlin_Terceros_TurnosxTercero with (nolock)
            WHERE IntIdTerceroTurno = @m_IntIdTerceroDiaRegistro AND NumIdTercero = @p_NumIdContrato)";

                var turno = (await dpCx.QueryAsync<Merlin_NM_Turnos>(cmd, new
                {
                    m_IntIdTerceroDiaRegistro = diaEnElTurno,
                    p_NumIdContrato = idTercero
                })).FirstOrDefault();
                return turno;
            }
        }

        public static async Task AsignarRegistroAnterior(RegistroControlDeAcceso registro, DapperContext context)
        {
            registro.TurnoTrabajadoAnterior = await AsignarRegistroAnterior(registro.TurnoTrabajado, registro.FechaRegistro, context);
        }
        /// <summary>
        /// The previous record is the one with the highest NumIdTurnoTrabajado among the contract's
        /// entries strictly before the reference date, so the order is decided by id rather than by
        /// date. The result is null when there are no earlier entries.
        /// </summary>
        public static async Task<Merlin_Nm_TurnosTrabajados> AsignarRegistroAnterior(
            Merlin_Nm_TurnosTrabajados turno,
            DateTime referenceDate,
            DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                String cmd = @"declare @IdTurnotrabajando numeric 
select @IdTurnotrabajando = MAX(NumIdTurnoTrabajado) 
    from Merlin_Nm_TurnosTrabajados 
    where NumIdContrato = @NumIdContrato 
        and DatFechaIngreso < @FechaReferencia 
 select * 
    from Merlin_Nm_TurnosTrabajados 
    where NumIdTurnoTrabajado = @IdTurnotrabajando 
";
                var anterior = (await dpCx.QueryAsync<Merlin_Nm_TurnosTrabajados>(cmd, new { NumIdContrato = turno.NumIdContrato, FechaReferencia = referenceDate })).FirstOrDefault();
                // Only the worked-shift table is loaded by the query, so the current record's
                // contract object is reused for the previous record.
                if (anterior != null) anterior.Merlin_Contratos = turno.Merlin_Contratos;
                return anterior;
            }
        }
        #endregion
        /// <summary>
        /// Finds the shift for the day after the current one and places it on the next calendar
        /// day.
        /// </summary>
        public static async Task<Merlin_NM_Turnos> GetInfoTurnoSiguiente(RegistroControlDeAcceso registro, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                int idSiguienteTurno = (int)registro.TurnoTrabajado.NumDiaCiclo + 1;
                int idDiaDeRegistroDelTercero = DateExtensions.DayOfWeekNomina(registro.FechaRegistro.AddDays(1));
                // When IntIdMetodoAsignacionTurnos is 1, a day past NumDiasCicloNomina wraps to 1.
                // Otherwise days run 1 to 7, so day 7 is followed by day 1.
                if (await Cache.GetParmAsync<int>("IntIdMetodoAsignacionTurnos", dpCx) == 1)
                {
                    if (idSiguienteTurno > await Cache.GetParmAsync<int>("NumDiasCicloNomina", context))
                        idSiguienteTurno = 1;
                }
                else
                    idSiguienteTurno = idSiguienteTurno == 8 ? 1 : idSiguienteTurno;
                var turno =
                  await GetTurnoByTerceroDia(registro.TurnoTrabajado.NumIdContrato, idSiguienteTurno, dpCx);
                ExtrapolarFechaTurno(turno, registro.FechaRegistro.AddDays(1));
                return turno;
            }
        }
        /// <summary>
        /// Runs the Excel import in order: read the file, validate the rows, validate the import
        /// structure, process the rows, then finish the progress. Any exception becomes an
        /// inconsistency on validable instead of propagating, so callers must check validable. The
        /// server time captured before the import is passed to processing and returned even when
        /// the import fails.
        /// </summary>
        public static async Task<DateTime> ImportarRegistrosControlDeaccesoExcel(IValidable validable, String pathToExcelFile, ProgresoTarea progreso, DapperContext context)
        {
            List<RegistroControlAccesoImportado> registros = new List<RegistroControlAccesoImportado>();
            DateTime importDate = await SrvFuncs.NowOnServerAsync(context);
            try
            {
                await LeerArchivoControlAcceso(pathToExcelFile, progreso, registros);
                await ValidarRegistrosControlAcceso(validable, progreso, registros, context);
                await ValidarEstructuraDeImportacion(registros, validable, progreso, context);
                await ProcesarRegistrosControlAcceso(validable, progreso, registros, context, importDate);
                progreso.FinalizarProgreso();
            }
            catch (Exception ex)
            {
                validable.EstadoValidar.AddInconsistencia("", "Se produjo un error al importar", ex);
            }
            return importDate;
        }

        #endregion Registro control de acceso
        #region Generico
        /// <summary>
        /// Resolves the cycle by its key and delegates with the cycle's start and end dates.
        /// </summary>
        public static async Task<List<Merlin_Nm_TurnosTrabajados>> GetRegistrosDeControlDeAccesoByDateAsync(decimal numClaveCiclo, DapperContext context, ProgresoTarea progreso)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var ciclo = await GetCicloNomimaPorClaveAsync(numClaveCiclo, dpCx);
                return await GetRegistrosDeControlDeAccesoByDateAsync(ciclo.DatFechaIni, ciclo.DatFechaFin, dpCx, progreso);
            }
        }
        public static async Task<List<Merlin_Nm_TurnosTrabajados>> GetRegistrosDeControlDeAccesoByDateAsync(System.DateTime desde, System.DateTime hasta, DapperContext context, ProgresoTarea progreso)
        {
            if (progreso != null) progreso.IniciarProgreso("Consultando");
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The constant '_SplitPoint_' columns mark where Dapper splits each row into the
                // worked shift, the contract and the shift.
                const string cmd = @"select 
    t.* , 's1' as _SplitPoint_, 
    c.* , 's2' as _SplitPoint_, 
    tr.* 
from Merlin_Nm_TurnosTrabajados as t 
   left outer join Merlin_Contratos as c on t.NumIdContrato = c.NumIdContrato    left outer join Merlin_NM_Turnos as tr on t.IntIdTurnoAsignado = tr.IntIdTurno 
where DatFechaIngreso between @Desde and @Hasta 
order by t.NumIdContrato,DatFechaIngreso ";
                var turnos = (await dpCx.QueryAsync<Merlin_Nm_TurnosTrabajados, Merlin_Contratos, Merlin_NM_Turnos, Merlin_Nm_TurnosTrabajados>(
                    cmd,
                    (t, c, tr) =>
                    {
                        t.Merlin_Contratos = c;
                        // An assigned shift is attached only when IntIdTurnoAsignado is set;
                        // otherwise it is left null even if the join returned columns.
                        t.Merlin_NM_Turnos = t.IntIdTurnoAsignado == null ? null : tr;
                        return t;
                    },
                    new
                    {
                        Desde = desde,
                        Hasta = hasta
                    },
                    splitOn: "_SplitPoint_")).ToList();
                // Progress updates are skipped when no progress object is given, as at the start
                // of this method.
                progreso?.IncreaseValue(turnos.Count());
                progreso?.ClearStatus();
                int progressCounter = 0;
                bool stepsZero = false;
                // Classifications are read once for the distinct contract ids instead of once per
                // record.
                var terceros = await GetTerceroClasificacionRegistroTerceroFilter(turnos.GroupBy(g => g.NumIdContrato).Select(g => g.First().NumIdContrato).ToList(), dpCx);
                turnos.ForEach(turno =>
                {
                    // The first record sets Steps to 0 and every later record sets it to 20.
                    if (progreso != null) { if (!stepsZero) { progreso.Steps = 0; stepsZero = true; } else progreso.Steps = 20; }
                    progressCounter++;
                    progreso?.UpdateProgressCounter(progressCounter);
                    // Each record receives its own new classification objects copied from the
                    // shared query result, so changing one record's list does not affect the
                    // others.
                    turno.Merlin_Contratos.ClasificacionesDeTercero = terceros.Where(h => h.NumIdTercero == turno.NumIdContrato)
                        .Select(h => new ClasificacionesDeTercero()
                        {
                            Activa = h.Activa,
                            BloquearCodeudores = h.BloquearCodeudores,
                            IdClasificacionTerceroDefinicion = h.IdClasificacionTerceroDefinicion,
                            IdClasificacionTerceroEnum = h.IdClasificacionTerceroEnum,
                            IdClasificacionTerceroTercero = h.IdClasificacionTerceroTercero,
                            ModificarLimitesDeCredito = h.ModificarLimitesDeCredito,
                            NumIdTercero = h.NumIdTercero,
                            Obligatoria = h.Obligatoria,
                            ReiniciarCicloNominaPorClasificacion = h.ReiniciarCicloNominaPorClasificacion,
                            IdJerarquiaCompuesta = h.IdJerarquiaCompuesta == null ? null : new JerarquiaNodoTercero()
                            {
                                IdClasificacion = h.IdJerarquiaCompuesta.IdClasificacion,
                                IdClasificacionEnum = h.IdJerarquiaCompuesta.IdClasificacionEnum,
                                IdJerarquia = h.IdJerarquiaCompuesta.IdJerarquia,
                                NumIdTercero = h.IdJerarquiaCompuesta.NumIdTercero
                            }
                        }).ToList();
                    turno.Merlin_Contratos._clasificacion = turno.Merlin_Contratos.GetClasificacionFromClasificacionesDeTercero;
                });
                var turnosPorTercero = turnos.GroupBy(g => g.NumIdContrato)
                    .ToList();
                // Records come ordered by contract and entry date, so every record of a contract
                // receives the group number computed from that contract's earliest record.
                turnosPorTercero.ForEach(g =>
                {
                    decimal? numGrupo = GetGrupoRegistros(turnos, g.First());
                    foreach (var t in g)
                    {
                        t.IntIdGrupoDeRegistros = numGrupo;
                    }
                });
                // A record is dropped only when it has both inconsistencies and errors. The drop
                // happens only when such records exist and IncluirErroresEnConsultas is nonzero;
                // when the parameter is 0, every record is returned.
                var turnosConInconsistencias = turnos
                    .Where(t => t.EstadoValidar.TieneInconsistencias && t.EstadoValidar.TieneErrores).ToList();
                var turnosResultado = (turnosConInconsistencias.Count() == 0 ||
                                       !Convert.ToBoolean(await Cache.GetParmAsync<int>("IncluirErroresEnConsultas", context)))
                                      ? turnos
                                      : turnos.Except(turnosConInconsistencias).ToList();
                return turnosResultado;
            }
        }
        #endregion Generico
    }
}
