/*
 * Turns access-control clock records into payroll figures kept on a shared NominaDocument.
 * LiquidarDevengados loads the cycle's reference data (holidays, Sundays, concepts, contract
 * types, risk levels, positions and the time-band baseline) onto the document, groups the clock
 * records by contract and hands each worker to LiquidarNominaTercero, which fills that worker's
 * Detallado and totals. GetLineaBaseDeTiempo builds per-day night and day bands, and
 * GetMatrizTiempoTrabajado measures each entry/exit span against them. GenerarPrenomina reads
 * DetalleLiquidado, so it only has data after liquidation, and exports per-concept and per-worker
 * sheets.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.FilesBO.Drivers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// Flattens every liquidated concept line of every worker into one Prenomina row, then sums
        /// those rows per worker. Both lists go to Excel, but only the detailed list is returned.
        /// </summary>
        public static async Task<List<Prenomina>> GenerarPrenomina(NominaDocument document, ProgresoTarea progreso, DapperContext context)
        {
            var prenomina = new List<Prenomina>();
            using var dpCx = Cx.Clone(context);
            foreach (var nomina in document.DetalleLiquidado)
            {
                foreach (var o in nomina.Detallado)
                {
                    // A concept's flags decide which column receives o.Valor. A concept with more
                    // than one flag set puts the same value into each of those columns, and an
                    // unflagged concept contributes only zeros.
                    var reg = new Prenomina
                    {
                        Identificacion = nomina.Tercero.StrNitUsuario,
                        Nombre = nomina.Tercero.StrNombreUsuario,

                        IdConcepto = o.IdConcepto,
                        NombreConcepto = o.EvvaRex_NM_ConceptosDeNomina.Nombre,
                        MinutosCalculados = o.MinutosCalculados,
                        Horas = o.CantidadHoras,
                        ValorDevengado = o.EvvaRex_NM_ConceptosDeNomina.Devengado ? o.Valor : 0,
                        ValorDeducido = o.EvvaRex_NM_ConceptosDeNomina.Deduccion ? o.Valor : 0,
                        AportesEmpleador = o.EvvaRex_NM_ConceptosDeNomina.AporteEmpleador ? o.Valor : 0,
                    };
                    // Employer contributions are not subtracted. A devengado line of 1000 gives
                    // 1000, and a deduction line of 80 gives -80, so the per-worker sum nets them
                    // to 920.
                    reg.ValorAPagar = reg.ValorDevengado - reg.ValorDeducido;
                    prenomina.Add(reg);
                }
            }

            // The grouping key is identification plus name, so one identification that appears
            // under two names gives two consolidated rows. Concept fields stay at their defaults
            // on these rows.
            var consolidada = prenomina
                .GroupBy(o => new { o.Identificacion, o.Nombre }).Select(s => new Prenomina
                {
                    Identificacion = s.Key.Identificacion,
                    Nombre = s.Key.Nombre,

                    ValorDevengado = s.Sum(x => x.ValorDevengado),
                    ValorDeducido = s.Sum(x => x.ValorDeducido),
                    AportesEmpleador = s.Sum(x => x.AportesEmpleador),
                    ValorAPagar = s.Sum(x => x.ValorAPagar)
                })
                .ToList();

            // Both exports share the cloned context and the progress object. The cycle key in each
            // sheet name tells runs for different cycles apart.
            await Funcs.SendToExcel(prenomina, $"Prenomina_Detallada_{document.Ciclo.NumClaveCiclo}", progreso, dpCx);
            await Funcs.SendToExcel(consolidada, $"Prenomina_Consolidado_{document.Ciclo.NumClaveCiclo}", progreso, dpCx);

            return prenomina;
        }
        /// <summary>
        /// Cycle-wide entry point. It loads everything the per-worker liquidation reads from the
        /// document, then liquidates one worker per distinct contract found in the clock records.
        /// </summary>
        public static async Task LiquidarDevengados(
            NominaDocument nominaDoc,
            ProgresoTarea progreso,
            DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            await CargarParametrosDevengados(nominaDoc, dpCx);

            // The start date is truncated to midnight so that a holiday on the first day is
            // included even when DatFechaIni carries a time.
            nominaDoc.Festivos = await Funcs.GetFestivosAsync(nominaDoc.Ciclo.DatFechaIni.TruncTime(), nominaDoc.Ciclo.DatFechaFin, dpCx);

            nominaDoc.Dominicales = DateExtensions.GetDomingos(nominaDoc.Ciclo.DatFechaIni, nominaDoc.Ciclo.DatFechaFin);

            nominaDoc.ConceptosDeNomina = await dpCx.Select<EvvaRex_NM_ConceptosDeNomina>().ToListAsync();
            nominaDoc.ConceptosPorTipoDeContrato = await GetConceptosTiposDeContrato(dpCx);
            nominaDoc.TiposDeContrato = await GetTiposDeContrato(dpCx);
            nominaDoc.NivelesDeRiesgoLaboral = await GetNivelesRiesgoLaboral(dpCx);
            nominaDoc.Cargos = await GetCargosAsync(false, dpCx);
            // The bands are built from the document's horario hours, so those hours must already
            // be set at this point.
            nominaDoc.LineaBaseDeTiempo = GetLineaBaseDeTiempo(nominaDoc, nominaDoc.Ciclo.DatFechaIni, nominaDoc.Ciclo.DatFechaFin);

            // Clock records already on the document are reused, and the database is queried only
            // when none were supplied.
            nominaDoc.RegistrosControlDeAcceso = nominaDoc.RegistrosControlDeAcceso ?? new(await GetRegistrosDeControlDeAccesoByDateAsync(nominaDoc.Ciclo.NumClaveCiclo, dpCx, progreso));
            // An existing list is kept and appended to, so running this twice on the same document
            // adds a second entry for each contract.
            nominaDoc.DetalleLiquidado = nominaDoc.DetalleLiquidado ?? new();

            progreso.IniciarProgreso(nominaDoc.RegistrosControlDeAcceso.Count, $"Iniciando proceso de nómina, {nominaDoc.RegistrosControlDeAcceso.Count} registros.");

            // The loop runs once per distinct contract id. Every record needs a NumIdContrato,
            // because a null key reaching ter.Value throws InvalidOperationException.
            foreach (decimal? ter in nominaDoc.RegistrosControlDeAcceso.Select(s => s.NumIdContrato).Distinct().ToList())
            {
                var nomina = new NominaIndividual
                {
                    IdTercero = ter.Value,
                    Contrato = await GetContratoActivoAsync(ter.Value, dpCx),
                    Tercero = await Tercero.TerceroFuncs.GetByIdAsync<Merlin_Contratos>(ter.Value, dpCx),
                    RegistrosControlDeAcceso = nominaDoc.RegistrosControlDeAcceso.Where(x => x.NumIdContrato == ter.Value).ToList(),
                    Detallado = new(),
                };
                // Counts the non-worked rows for this contract whose last-revision date falls
                // inside the cycle and that are not yet posted. The value is a row count, not a
                // sum of days.
                nomina.DiasNoLaborados = (await dpCx.Select<Merlin_Nm_NoLaborados>()
                    ?.Where(x => x.NumIdContrato == ter)
                    ?.Where(x => x.DatFecUltRevision >= nominaDoc.Ciclo.DatFechaIni && x.DatFecUltRevision <= nominaDoc.Ciclo.DatFechaFin)
                    ?.Where(x => !x.BitContabilizado)?.To<Merlin_Nm_NoLaborados>().ToListAsync()).Count;

                // The worker is added before liquidation, so it stays in DetalleLiquidado even if
                // LiquidarNominaTercero throws partway through.
                nominaDoc.DetalleLiquidado.Add(nomina);

                await LiquidarNominaTercero(nominaDoc, nomina, dpCx);
            }
        }

        /// <summary>
        /// Liquidates one worker. It classifies each group of clock records in ascending group id,
        /// then adds risk-based and periodic concepts, then computes totals over everything in
        /// Detallado.
        /// </summary>
        public static async Task LiquidarNominaTercero(NominaDocument document, NominaIndividual nomina, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // Daily hours come from the contract type. See GetHorasDia for the derivation.
            decimal horasDia = await GetHorasDia(nomina.Contrato.IdTipoContrato, dpCx);

            var conceptosAplicables = await GetConceptosAplicablesControlDeAcceso(context);

            foreach (int idGrupoRegistros in nomina.RegistrosControlDeAcceso.Select(s => s.IntIdGrupoDeRegistros).Distinct().OrderBy(o => o))
            {
                var info = ClasificarHorasTrabajadas(document, conceptosAplicables,
                    nomina.RegistrosControlDeAcceso.Where(x => x.IntIdGrupoDeRegistros == idGrupoRegistros).ToList(), horasDia);
            }

            // Devengado is summed before the risk and periodic steps run, and it adds every
            // Detallado value whatever the concept's flags.
            nomina.Devengado = nomina.Detallado.Sum(s => s.Valor);

            await CalcularDevengadosPorRiesgos(document, nomina, dpCx);
            await AplicarConceptosPeriodicos(document, nomina, dpCx);
            // Runs last, so the totals include lines added by the two preceding steps. Employer
            // contributions fall in neither total.
            await CompletarLiquidacionAsync();

            // the worker's totals: earnings, deductions and the net to pay
            Task CompletarLiquidacionAsync()
            {
                nomina.TotalDevengado = nomina.Detallado.Where(x => x.EvvaRex_NM_ConceptosDeNomina.Devengado).Sum(s => s.Valor);
                nomina.TotalDeducciones = nomina.Detallado.Where(x => x.EvvaRex_NM_ConceptosDeNomina.Deduccion).Sum(s => s.Valor);
                nomina.TotalAPagar = nomina.TotalDevengado - nomina.TotalDeducciones;
                return Task.CompletedTask;
            }
        }
        /// <summary>
        /// For an optional concept, the concept comes from the contract's own concept list and is
        /// returned only if that entry is active, otherwise null. For a mandatory concept, it comes
        /// from the document's catalogue. First() throws when no matching entry exists in either
        /// case.
        /// </summary>
        private static EvvaRex_NM_ConceptosDeNomina GetConceptoAUsar(NominaDocument document, NominaIndividual nomina, EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato concepto) => concepto.Opcional ?
                        nomina.Contrato.EvvaRex_NM_Contratos_Conceptos.Where(x => x.IdConcepto == concepto.IdConcepto).First().Activo ?
                        nomina.Contrato.EvvaRex_NM_Contratos_Conceptos.Where(x => x.IdConcepto == concepto.IdConcepto).First().EvvaRex_NM_ConceptosDeNomina : null : document.ConceptosDeNomina.Where(x => x.Id == concepto.IdConcepto).First();

        /// <summary>
        /// Keeps CantidadHoras in step with MinutosCalculados on an EvvaRex_NM_Nomina. For example,
        /// 120 minutes sets 2 hours.
        /// </summary>
        private static void TmpLiq_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(EvvaRex_NM_Nomina.MinutosCalculados))
            {
                if (sender is EvvaRex_NM_Nomina o)
                {
                    o.CantidadHoras = o.MinutosCalculados / 60;
                }
            }
        }

        /// <summary>
        /// Produces three bands per day from fechaInicial to fechaFinal, in this order: early
        /// night, day, late night. Last() of the result is therefore the late-night band of the
        /// final day.
        /// </summary>
        public static List<FranjaDeTiempo> GetLineaBaseDeTiempo(NominaDocument document, DateTime fechaInicial, DateTime fechaFinal)
        {
            List<FranjaDeTiempo> registrosPlaneados = new();

            foreach (var item in DateExtensions.DateList(fechaInicial, fechaFinal))
            {
                registrosPlaneados.AddRange(new List<FranjaDeTiempo>
                {
                    new FranjaDeTiempo
                    {
                        // The early night band starts at midnight and the late one ends at
                        // 23:59:59.997, so together with the day band they cover the whole day.
                        Inicia = DateExtensions.AsignarHora(item, new DateTime(1, 1, 1, 00, 00, 00)),
                        Termina = DateExtensions.AsignarHora(item, document.HoraFinalHorarioNocturno),
                        Tipo = TipoHorario.HorarioNocturno
                    },
                    new FranjaDeTiempo
                    {
                        Inicia = DateExtensions.AsignarHora(item, document.HoraInicialHorarioDiurno),
                        Termina = DateExtensions.AsignarHora(item, document.HoraFinalHorarioDiurno),
                        Tipo = TipoHorario.Diurno
                    },
                    new FranjaDeTiempo
                    {
                        Inicia = DateExtensions.AsignarHora(item, document.HoraInicialHorarioNocturno),
                        Termina = DateExtensions.AsignarHora(item, new DateTime(1, 1, 1, 23, 59, 59, 997)),
                        Tipo = TipoHorario.HorarioNocturno

                    }
                });
            }

            return registrosPlaneados;
        }
        
        /// <summary>
        /// Splits each included record's entry/exit span across the baseline bands. One
        /// TiempoTrabajado is added for every baseline band, so each record yields as many rows as
        /// the baseline has bands. A single extra row is added when the bands did not absorb the
        /// whole span.
        /// </summary>
        private static List<TiempoTrabajado> GetMatrizTiempoTrabajado(NominaDocument document, InfoRegistroParaClasificar info)
        {
            List<TiempoTrabajado> matrizDeTiempoTrabajado = new List<TiempoTrabajado>();
            decimal tiempoTrabajadoPorClasificar = 0;
            decimal tiempoTotalAsignadoAFranjas = 0;
            decimal tiempoTotalAsignado = 0;
            foreach (var registroEntrada in info.RegistrosIncluidos)
            {
                // The lookup uses the current record's IdMarcacion. When exactly two records share
                // that mark, the one that is not the current record is flagged as overtime.
                var _registroEntradaSalida = document.RegistrosControlDeAcceso.Where(x => x.IdMarcacion == registroEntrada.IdMarcacion).ToList();
                // Any count other than two flags nothing.
                if (_registroEntradaSalida.Count == 2)
                {
                    var registroSalida = _registroEntradaSalida.First() == registroEntrada ? _registroEntradaSalida[1] : _registroEntradaSalida[0];
                    registroSalida.TratarComoTiempoExtra = true;
                }

                // Both entry and exit are put on the event date and shifted by
                // DiasPosterioresAlEvento. With no shift, 08:00 to 17:00 gives 540 minutes.
                var tiempoEntreEntradaSalida = DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime(), TimeSpan.Parse(registroEntrada.StrHoraEntrada)).AddDays(registroEntrada.DiasPosterioresAlEvento)
                    .MinutesBetweenDatesAsDecimal(DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime(), TimeSpan.Parse(registroEntrada.StrHoraSalida)).AddDays(registroEntrada.DiasPosterioresAlEvento));

                tiempoTrabajadoPorClasificar += tiempoEntreEntradaSalida;
                // Reset for each record, so the fallback check below compares only this record's
                // band minutes against its own span.
                tiempoTotalAsignadoAFranjas = 0;
                // Band times are re-applied to the entry's date, so each comparison below measures
                // the entry and exit against that band on the entry's day.
                foreach (var item in document.LineaBaseDeTiempo)
                {
                    decimal tiempoEntrada = 0;
                    decimal tiempoSalida = 0;

                    DateTime fechaEvento = DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime(), TimeSpan.Parse(registroEntrada.StrHoraEntrada)).AddDays(registroEntrada.DiasPosterioresAlEvento);
                    if (fechaEvento >= DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Inicia) && fechaEvento < DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Termina))
                    {
                        // Both ends of this span are the entry itself, so an entry inside the band
                        // leaves tiempoEntrada at 0.
                        tiempoEntrada = DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime(), TimeSpan.Parse(registroEntrada.StrHoraEntrada)).AddDays(registroEntrada.DiasPosterioresAlEvento)
                        .MinutesBetweenDatesAsDecimal(DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime(), TimeSpan.Parse(registroEntrada.StrHoraEntrada)).AddDays(registroEntrada.DiasPosterioresAlEvento));
                    }
                    else if (fechaEvento < DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Inicia))
                    {
                        // Entry before the band starts: tiempoEntrada is the minutes from entry to
                        // band start. An entry at or after the band end leaves it at 0.
                        tiempoEntrada = DateExtensions.AsignarHora(fechaEvento.TruncTime(), TimeSpan.Parse(registroEntrada.StrHoraEntrada)).AddDays(registroEntrada.DiasPosterioresAlEvento)
                        .MinutesBetweenDatesAsDecimal(DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Inicia));
                    }

                    DateTime fechaEvento2 = DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime(), TimeSpan.Parse(registroEntrada.StrHoraSalida)).AddDays(registroEntrada.DiasPosterioresAlEvento);
                    // Exit inside the band (start excluded, end included): tiempoSalida becomes
                    // the whole entry-to-exit span. For a 06:00–21:00 band and 08:00–17:00, that
                    // is 540.
                    if (fechaEvento2 > DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Inicia) && fechaEvento2 <= DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Termina))
                    {
                        tiempoSalida = DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime(), TimeSpan.Parse(registroEntrada.StrHoraSalida)).AddDays(registroEntrada.DiasPosterioresAlEvento)
                        .MinutesBetweenDatesAsDecimal(DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime(), TimeSpan.Parse(registroEntrada.StrHoraEntrada)).AddDays(registroEntrada.DiasPosterioresAlEvento));
                    }
                    else if (fechaEvento2 > DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Termina))
                    {
                        // Exit after the band ends: tiempoSalida is the minutes from band end to
                        // exit. For a 00:00–06:00 band and exit at 17:00, that is 660.
                        tiempoSalida = DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime(), item.Termina)
                        .MinutesBetweenDatesAsDecimal(DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime(), TimeSpan.Parse(registroEntrada.StrHoraSalida)).AddDays(registroEntrada.DiasPosterioresAlEvento));
                    }

                    tiempoTrabajadoPorClasificar -= tiempoSalida;
                    if (tiempoSalida > 0)
                    {
                        // Both values are capped at the band length only when some exit time was
                        // found. In the 00:00–06:00 example, 660 is cut to 360.
                        if ((tiempoEntrada > 0) && (tiempoEntrada >= DateExtensions.MinutesBetweenDatesAsDecimal(DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Inicia), DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Termina))))
                        {
                            tiempoEntrada = DateExtensions.MinutesBetweenDatesAsDecimal(DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Inicia), DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Termina));
                        }
                        if (tiempoSalida >= DateExtensions.MinutesBetweenDatesAsDecimal(DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Inicia), DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Termina)))
                        {
                            tiempoSalida = DateExtensions.MinutesBetweenDatesAsDecimal(DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Inicia), DateExtensions.AsignarHora(fechaEvento.TruncTime(), item.Termina));
                        }
                    }

                    TiempoTrabajado tiempoTrabajado = new TiempoTrabajado();
                    tiempoTrabajado.Tipo = item.Tipo;

                    // HoraInicial and HoraFinal are offsets from midnight of the shifted event date, using
                    // the minute values worked out above. They are not the real clock times of the
                    // entry and exit.
                    tiempoTrabajado.HoraInicial = registroEntrada.DatFechaEvento.AddDays(registroEntrada.DiasPosterioresAlEvento).TruncTime().AddMinutes((double)tiempoEntrada);
                    tiempoTrabajado.HoraFinal = registroEntrada.DatFechaEvento.AddDays(registroEntrada.DiasPosterioresAlEvento).TruncTime().AddMinutes((double)tiempoSalida);
                    // With the example above, the day band gives offsets of 00:00 and 09:00, so
                    // Minutos is 540.
                    tiempoTrabajado.Minutos = tiempoTrabajado.HoraInicial.MinutesBetweenDatesAsDecimal(tiempoTrabajado.HoraFinal);

                    // Only tiempoSalida counts as assigned time. tiempoEntrada affects only
                    // HoraInicial.
                    tiempoTotalAsignado += tiempoSalida;
                    tiempoTotalAsignadoAFranjas += tiempoSalida;

                    matrizDeTiempoTrabajado.Add(tiempoTrabajado);
                }

                //Se debe validar si la planificación de la franja (entrada y/o salida) está dentro del rango de la fecha en la que inicio
                if ((tiempoTotalAsignadoAFranjas < tiempoEntreEntradaSalida)
                    && (tiempoEntreEntradaSalida == DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime().AddDays(registroEntrada.DiasPosterioresAlEvento), TimeSpan.Parse(registroEntrada.StrHoraEntrada))
                    .MinutesBetweenDatesAsDecimal(DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime().AddDays(registroEntrada.DiasPosterioresAlEvento), TimeSpan.Parse(registroEntrada.StrHoraSalida)))))
                {
                    // The condition compares the span computed with the day shift added before the
                    // hour is set against the one computed after. When they match and band minutes
                    // fall short, one row covering the real entry to exit on the shifted date is
                    // added.
                    TiempoTrabajado tiempoTrabajado = new TiempoTrabajado();
                    // With a baseline from GetLineaBaseDeTiempo, this is the late-night band's
                    // type, HorarioNocturno.
                    tiempoTrabajado.Tipo = document.LineaBaseDeTiempo.Last()?.Tipo ?? 0;

                    tiempoTrabajado.HoraInicial = DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime().AddDays(registroEntrada.DiasPosterioresAlEvento), TimeSpan.Parse(registroEntrada.StrHoraEntrada));
                    tiempoTrabajado.HoraFinal = DateExtensions.AsignarHora(registroEntrada.DatFechaEvento.TruncTime().AddDays(registroEntrada.DiasPosterioresAlEvento), TimeSpan.Parse(registroEntrada.StrHoraSalida));
                    tiempoTrabajado.Minutos = tiempoTrabajado.HoraInicial.MinutesBetweenDatesAsDecimal(tiempoTrabajado.HoraFinal);

                    tiempoTotalAsignado += tiempoTrabajado.Minutos;
                    tiempoTotalAsignadoAFranjas += tiempoTrabajado.Minutos;

                    matrizDeTiempoTrabajado.Add(tiempoTrabajado);
                }
            }

            return matrizDeTiempoTrabajado;
        }

        /// <summary>
        /// Attaches the shift and its expected minutes to the classification info. It reads
        /// TratarComoTiempoExtra, which GetMatrizTiempoTrabajado sets, so the result depends on
        /// whether that flagging has already happened.
        /// </summary>
        public static async Task SetInfoTurno(InfoRegistroParaClasificar info, int? idTurno, DapperContext context)
        {
            // Nothing is set when there is no shift id or when the first included record is
            // overtime. First() throws if RegistrosIncluidos is empty.
            if (idTurno == null || info.RegistrosIncluidos.First().TratarComoTiempoExtra) return;

            using var dpCx = Cx.Clone(context);

            Merlin_NM_Turnos turno = await Cache.GetAsync<Merlin_NM_Turnos>(idTurno, dpCx);
            info.Turno = turno;

            // The end is the shift's final hour on the start date, moved forward
            // DiasPosterioresParaHoraFinal days. A 22:00 start with a 06:00 end and 1 day gives
            // 480 minutes.
            DateTime fechaFinal = DateExtensions.AsignarHora(turno.DatHoraInicial, turno.DatHoraFinal).AddDays(turno.DiasPosterioresParaHoraFinal);
            info.MinutosEsperadosTurno = (decimal)DateExtensions.MinutesBetweenDates(turno.DatHoraInicial, fechaFinal);
        }

        /// <summary>
        /// Returns the whole table of legal concepts per contract type, with no filter.
        /// </summary>
        public static async Task<List<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato>> GetConceptosTiposDeContrato(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            return await dpCx.Select<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato>().ToListAsync();
        }

        /// <summary>
        /// Returns the whole table of occupational risk levels, with no filter.
        /// </summary>
        public static async Task<List<EvvaRex_NM_NivelesDeRiesgoLaboral>> GetNivelesRiesgoLaboral(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            return await dpCx.Select<EvvaRex_NM_NivelesDeRiesgoLaboral>().ToListAsync();
        }

        /// <summary>
        /// Enum overload that forwards the enum's integer value to the int lookup.
        /// </summary>
        public static async Task<EvvaRex_NM_ConceptosDeNomina> GetConceptoNominaByIdAsync(ConceptosNominaSys id, DapperContext context)
            => await GetConceptoNominaByIdAsync((int)id, context);

        /// <summary>
        /// Returns null when no concept has that id.
        /// </summary>
        public static async Task<EvvaRex_NM_ConceptosDeNomina> GetConceptoNominaByIdAsync(int id, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            return await dpCx.Select<EvvaRex_NM_ConceptosDeNomina>().Where(x => x.Id == id).FirstOrDefaultAsync();
        }
        /// <summary>
        /// Derives daily hours from the contract type's monthly base hours.
        /// </summary>
        public static async Task<decimal> GetHorasDia(int idTipoContrato, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var tipoContrato = await GetTipoDeContratoByIdAsync(idTipoContrato, dpCx);

            // The cast to decimal comes before dividing by 5 and then 6, which is 30 in all, so
            // fractions survive. For example, 240 gives 8 and 230 gives about 7.67.
            var horasDia = (decimal)tipoContrato.HorasBaseMes / 5 / 6;

            return horasDia;
        }

    }


}
