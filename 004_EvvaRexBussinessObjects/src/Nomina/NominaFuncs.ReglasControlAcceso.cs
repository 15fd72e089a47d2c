using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Nomina
{
    /// <summary>
    /// The access-control rules that adjust a group of a worker's records (EJECUTARREGLACONTROLACCESO):
    /// each works on the adjusted times (DatFechaIngreso_Ajustada/DatFechaSalida_Ajustada) with the
    /// rule's tolerance in minutes, and the worked minutes are computed again after it.
    /// </summary>
    public static partial class NominaFuncs
    {
        /// <summary>
        /// Loads what the rules of the group need: the enabled rules, the holidays of its days, the
        /// worker's earlier records of the same week and the ordinary minutes of a day and a week
        /// (NomHorasBaseMes spread over five weeks of six days).
        /// </summary>
        public static async Task PrepararGrupoDeRegistros(this GrupoDeRegistros grupo, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            grupo.ReglasAplicables = new AsyncObservableCollection<ReglaControlDeAcceso>(await GetReglasControlDeAcceso(dpCx));
            var registros = grupo.RegistrosControlDeAccceso.Where(x => x.DatFechaIngreso != null).ToList();
            if (registros.Count == 0) return;
            var desde = registros.Min(x => x.DatFechaIngreso!.Value).Date;
            var hasta = registros.Max(x => x.DatFechaIngreso!.Value).Date;
            grupo.Festivos = await Funcs.GetFestivosAsync(desde, hasta, dpCx);
            var inicioSemana = desde.AddDays(-(((int)desde.DayOfWeek + 6) % 7));
            var ids = grupo.RegistrosControlDeAccceso.Select(x => x.NumIdTurnoTrabajado).ToList();
            grupo.FiltrosVigenteAlRegistro = (await dpCx.QueryAsync<Merlin_Nm_TurnosTrabajados>(
                "select * from Merlin_Nm_TurnosTrabajados where NumIdContrato = @NumIdContrato and DatFechaIngreso >= @inicioSemana and DatFechaIngreso < @desde and IgnorarRegistro = 0",
                new { grupo.First.NumIdContrato, inicioSemana, desde })).Where(x => !ids.Contains(x.NumIdTurnoTrabajado)).ToList();
            var horasSemana = await Cache.GetParmAsync<decimal>("NomHorasBaseMes", dpCx, false) / 5;
            grupo.MinutosMaximosSemana = (int)(horasSemana * 60);
            grupo.MinutosMaximosDia = (int)(horasSemana / 6 * 60);
        }

        /// <summary>
        /// Starts the adjusted times of every record not ignored from its effective times (a
        /// correction wins over the clock) where no adjustment was made yet.
        /// </summary>
        public static void AsignarReglaControlDeAcceso(this GrupoDeRegistros grupo, EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            foreach (var turno in RegistrosVigentes(grupo))
            {
                if (turno.DatFechaIngreso_Ajustada == null) turno.AddOrUpdate(x => x.DatFechaIngreso_Ajustada, turno.FechaIngreso);
                if (turno.DatFechaSalida_Ajustada == null) turno.AddOrUpdate(x => x.DatFechaSalida_Ajustada, turno.FechaSalida);
                CalcularMinutosTrabajados(turno, null!);
            }
        }

        /// <summary>
        /// Fits each record to its shift: an entry up to the tolerance late (or any earlier one)
        /// counts from the shift's start, a later one records the minutes late; an exit up to the
        /// tolerance after the end (or any later one) counts up to the end and the time beyond the
        /// tolerance is extra; an earlier exit beyond the tolerance records the minutes missing.
        /// </summary>
        public static void AplicarReglaHorarios(this GrupoDeRegistros grupo, EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            foreach (var turno in RegistrosVigentes(grupo).Where(x => x.DatHoraInicialTurno != null && x.DatHoraFinalTurno != null))
            {
                var inicio = turno.DatHoraInicialTurno!.Value;
                var fin = turno.DatHoraFinalTurno!.Value;
                if (turno.DatFechaIngreso_Ajustada is DateTime entrada)
                {
                    var tarde = entrada.MinutesBetweenDates(inicio) * -1;
                    if (tarde <= regla.MinutosTolerancia) turno.AddOrUpdate(x => x.DatFechaIngreso_Ajustada, inicio);
                    turno.AddOrUpdate(x => x.NumMinutosLlegadaTarde, tarde > regla.MinutosTolerancia ? tarde : 0);
                }
                if (turno.DatFechaSalida_Ajustada is DateTime salida)
                {
                    var despues = fin.MinutesBetweenDates(salida);
                    if (despues >= -regla.MinutosTolerancia) turno.AddOrUpdate(x => x.DatFechaSalida_Ajustada, fin);
                    turno.AddOrUpdate(x => x.MinutosExtra, despues > regla.MinutosTolerancia ? despues : 0);
                    turno.AddOrUpdate(x => x.NumMinutosSalidaTemprano, -despues > regla.MinutosTolerancia ? -despues : 0);
                }
                CalcularMinutosTrabajados(turno, null!);
            }
        }

        /// <summary>
        /// Closes a record left open (an entry with no exit) at the end of its shift when the shift
        /// ends after the entry; without that, the record is marked inconsistent.
        /// </summary>
        public static void AplicarReglaApertura(this GrupoDeRegistros grupo, EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            foreach (var turno in RegistrosVigentes(grupo).Where(x => x.DatFechaIngreso_Ajustada != null && x.DatFechaSalida_Ajustada == null))
            {
                if (turno.DatHoraFinalTurno != null && turno.DatHoraFinalTurno > turno.DatFechaIngreso_Ajustada)
                    turno.AddOrUpdate(x => x.DatFechaSalida_Ajustada, turno.DatHoraFinalTurno);
                else
                    turno.AddOrUpdate(x => x.BitInconsistencias_Ajustada, true);
                CalcularMinutosTrabajados(turno, null!);
            }
        }

        /// <summary>
        /// Joins records separated by a break no longer than the tolerance: the earlier record
        /// takes the later one's exit and the later one is ignored.
        /// </summary>
        public static void AplicarReglaAgrupacion(this GrupoDeRegistros grupo, EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            Merlin_Nm_TurnosTrabajados anterior = null;
            foreach (var turno in RegistrosVigentes(grupo).Where(x => x.DatFechaIngreso_Ajustada != null).OrderBy(x => x.DatFechaIngreso_Ajustada).ToList())
            {
                if (anterior?.DatFechaSalida_Ajustada != null
                    && anterior.DatFechaSalida_Ajustada.MinutesBetweenDates(turno.DatFechaIngreso_Ajustada) <= regla.MinutosTolerancia)
                {
                    anterior.AddOrUpdate(x => x.DatFechaSalida_Ajustada, turno.DatFechaSalida_Ajustada);
                    anterior.Recupera = true;
                    turno.AddOrUpdate(x => x.IgnorarRegistro, true);
                    CalcularMinutosTrabajados(anterior, null!);
                    CalcularMinutosTrabajados(turno, null!);
                    continue;
                }
                anterior = turno;
            }
        }

        /// <summary>
        /// Time worked on a holiday or a Sunday is extra time.
        /// </summary>
        public static Task AplicarReglaFestivo(this GrupoDeRegistros grupo, EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            foreach (var turno in RegistrosVigentes(grupo).Where(x => x.DatFechaIngreso_Ajustada != null))
            {
                var dia = turno.DatFechaIngreso_Ajustada!.Value.Date;
                if (dia.DayOfWeek != DayOfWeek.Sunday && !grupo.Festivos.Any(f => f.Date == dia)) continue;
                turno.AddOrUpdate(x => x.TratarComoTiempoExtra, true);
                turno.AddOrUpdate(x => x.MinutosExtra, turno.NumMinutosTrabajados ?? 0);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The minutes worked beyond the ordinary minutes of the day (MaxHorasDiario), of the week
        /// counting the worker's earlier records of the week (MaximoHorasSemanales), or the larger
        /// of both (MaxHorasDiarioSemana) go to the extra time of the ordinary day's record.
        /// </summary>
        public static Task AplicarReglaMaxHorasSemanalesOHorasDiarias(this GrupoDeRegistros grupo, EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            var jornada = grupo.JornadaOrdinaria;
            if (jornada == null) return Task.CompletedTask;
            var dia = RegistrosVigentes(grupo).Sum(x => x.NumMinutosTrabajados ?? 0);
            var semana = dia + grupo.FiltrosVigenteAlRegistro.Sum(x => x.NumMinutosTrabajados ?? 0);
            var excesoDia = Math.Max(0, dia - grupo.MinutosMaximosDia);
            var excesoSemana = Math.Max(0, semana - grupo.MinutosMaximosSemana);
            var exceso = (EJECUTARREGLACONTROLACCESO)regla.IdMetododEjecutar switch
            {
                EJECUTARREGLACONTROLACCESO.MaxHorasDiario => excesoDia,
                EJECUTARREGLACONTROLACCESO.MaximoHorasSemanales => excesoSemana,
                _ => Math.Max(excesoDia, excesoSemana)
            };
            if (exceso > (jornada.MinutosExtra ?? 0))
            {
                jornada.AddOrUpdate(x => x.MinutosExtra, exceso);
                jornada.Recupera = true;
            }
            return Task.CompletedTask;
        }

        private static IEnumerable<Merlin_Nm_TurnosTrabajados> RegistrosVigentes(GrupoDeRegistros grupo) => grupo.RegistrosControlDeAccceso.Where(x => !x.IgnorarRegistro);
    }
}
