/*
 * Reads and updates a worker's shift assignments, and builds the rule objects that adjust clock-in
 * and clock-out records against the assigned shift. Each query method clones the incoming
 * DapperContext and works on that clone. Each rule factory wraps one stored rule row in a
 * ReglaControlDeAcceso with two delegates. EsAplicable decides whether the rule joins the group's
 * ReglasAplicables list, and AplicarRegla then edits the group's records. Several rules read the
 * adjusted entry and exit values that other rules set, so the order in which applicable rules run
 * changes the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// The row title depends on the cached assignment-method parameter: with value 1 it is 'Dia
        /// #' followed by the shift row id, and with any other value it comes from a SQL function.
        /// Rows come back ordered by IntIdTerceroTurno.
        /// </summary>
        public static async Task<List<Merlin_Terceros_TurnosxTercero>> ConsultarTurnosTercero(decimal idTercero, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var modoAsignacion = await Cache.GetParmAsync<int>("IntIdMetodoAsignacionTurnos", dpCx);
                var titulo = modoAsignacion == 1 ? "'Dia #' + ltrim(rtrim(STR(IntIdTerceroTurno))) " : "dbo.Merlin_fn_Turnos_x_semana(NULL,IntIdTerceroTurno) ";
                var cmd = $"SELECT Ter.*, {titulo} as StrTitulo, IntIdTerceroTurno as _SplitPoint_, " +
                          $"  Tur.* " +
                          $"  FROM Merlin_Terceros_TurnosxTercero as Ter left outer join Merlin_NM_Turnos as Tur on Ter.IntIdTurno = Tur.IntIdTurno " +
                          $"  WHERE NumIdTercero = @NumIdTercero  " +
                          $"  ORDER BY IntIdTerceroTurno ";
                // Multi-mapping splits each row at the _SplitPoint_ alias, so columns before it
                // fill the assignment and Tur.* fills the shift, which is then attached to the
                // assignment.
                return (await dpCx.QueryAsync<Merlin_Terceros_TurnosxTercero>(cmd, new[] { typeof(Merlin_Terceros_TurnosxTercero), typeof(Merlin_NM_Turnos) }, objects =>
                {
                    var turno = (Merlin_Terceros_TurnosxTercero)objects[0];
                    turno.Merlin_NM_Turnos = (Merlin_NM_Turnos)objects[1];
                    return turno;
                }, new
                {
                    NumIdTercero = idTercero
                }, null, true, "_SplitPoint_")).ToList();
            }
        }

        public static async Task<List<Merlin_nm_enc_PlantillasTurnos>> GetPlantillasTurnosAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
                return await dpCx.Select<Merlin_nm_enc_PlantillasTurnos>().ToListAsync();
        }

        /// <summary>
        /// Matches each current shift row of the contract to the template row with the same id
        /// (IntIdPlantillaTurno equal to IntIdTerceroTurno) and copies that template row's shift
        /// id. Rows with no matching template row keep their shift.
        /// </summary>
        public static async Task ReasignarPlantillaDeTurnosAsync(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var turnosPlantilla = await dpCx.Select<Merlin_nm_PlantillasTurnos>().Where(x => x.IntIdPlantilla == ter.IntIdPlantillaTurnoAsociada).ToListAsync();
                var turnosActuales = await GetPlantillaDeTurnosTerceroAsync(ter.NumIdContrato, dpCx);

                // Both reads finish before the transaction opens, so only the updates run inside
                // it.
                dpCx.BeginTransaction();

                foreach (var plantillaActual in turnosActuales)
                {
                    var tmpTurno = turnosPlantilla.Where(x => x.IntIdPlantillaTurno == plantillaActual.IntIdTerceroTurno).FirstOrDefault();
                    if (tmpTurno != null)
                    {
                        plantillaActual.IntIdTurno = tmpTurno.IntIdTurno;
                        // Only the IntIdTurno column is written.
                        await dpCx.UpdateAsync(plantillaActual, plantillaActual.GetMemberNames(x => x.IntIdTurno));
                    }
                }
                dpCx.Commit();
            }
        }




        #region Reglas Turno Trabajado

        private static readonly List<EstadoDocumentoNomina> Vigentes = new() { EstadoDocumentoNomina.Aprobado, EstadoDocumentoNomina.Transmitido };
        private static EvvaRex_NM_Novedades N { get; set; } = new();

        /// <summary>
        /// A null hour is returned as null. Otherwise the hour is passed through AsignarFecha with
        /// the given date.
        /// </summary>
        internal static DateTime? AsignarFechaAHora(DateTime? hora, DateTime fecha)
        {
            if (hora.HasValue) hora = hora.Value.AsignarFecha(fecha);
            return hora;
        }
        internal static ReglaControlDeAcceso CrearRegla(EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            // The whole rule row is kept as Parametros, and its Id is cast to the
            // ReglasControlDeAcceso enum.
            return new ReglaControlDeAcceso { Orden = regla.Orden, Id = (ReglasControlDeAcceso)regla.Id, Parametros = regla };
        }
        internal static ReglaControlDeAcceso ReglaToleranciaIngreso(EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            ReglaControlDeAcceso tmpRegla = CrearRegla(regla);
            //Si llega antes de la hora del turno, pero está dentro del rango de tolerancia
            tmpRegla.EsAplicable = grupo =>
            {
                var registro = grupo.First;
                if (grupo.HayRegistrosIncompletos || !registro.IntIdTurnoAsignado.HasValue) return;
                // Counts minutes from the raw entry to the shift start, so the count is positive
                // when the worker arrives early. Example: entry 7:55 with start 8:00 gives 5.
                var minutosLlegadaTarde = registro.FechaIngreso.MinutesBetweenDates(registro.DatHoraInicialTurno.Value);

                if (minutosLlegadaTarde.Between(0, regla.MinutosTolerancia)) grupo.ReglasAplicables.Add(tmpRegla);
            };
            tmpRegla.AplicarRegla = grupo =>
            {
                var registro = grupo.First;
                // Snaps the adjusted entry to the shift start and flags the field so it is
                // refreshed and saved.
                registro.DatFechaIngreso_Ajustada = registro.DatHoraInicialTurno;
                registro.AddToRefreshAndUpdateList(nameof(registro.DatFechaIngreso_Ajustada));
            };
            return tmpRegla;
        }
        internal static ReglaControlDeAcceso ReglaToleranciaSalida(EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            ReglaControlDeAcceso tmpRegla = CrearRegla(regla);
            //Si se retira despUes de la hora del turno, pero está dentro del rango de tolerancia
            tmpRegla.EsAplicable = grupo =>
            {
                var turno = grupo.Last;
                if (!turno.IntIdTurnoAsignado.HasValue) return;
                // Counts minutes from the shift end to the raw exit, so a late exit is positive.
                // If the shift end or the exit is missing, the count is 0 and is still tested
                // against the range.
                int minutosSalidaTarde = turno.DatHoraFinalTurno.HasValue && turno.FechaSalida.HasValue
                                            ? turno.DatHoraFinalTurno.MinutesBetweenDates(turno.FechaSalida.Value)
                                            : 0;
                if (minutosSalidaTarde.Between(0, regla.MinutosTolerancia)) grupo.ReglasAplicables.Add(tmpRegla);
            };
            tmpRegla.AplicarRegla = grupo =>
            {
                var turno = grupo.Last;
                // Snaps the adjusted exit of the last record to the shift end.
                turno.DatFechaSalida_Ajustada = turno.DatHoraFinalTurno;
                turno.AddToRefreshAndUpdateList(nameof(turno.DatFechaSalida_Ajustada));
            };
            return tmpRegla;
        }
        internal static ReglaControlDeAcceso ReglaRedondeoTiempoTrabajado(EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            ReglaControlDeAcceso tmpRegla = CrearRegla(regla);
            tmpRegla.EsAplicable = grupo => grupo.ReglasAplicables.Add(tmpRegla);
            tmpRegla.AplicarRegla = grupo =>
            {
                if (grupo.RegistrosControlDeAccceso.Where(x => !x.DatFechaSalida_Ajustada.HasValue).Count() > 0) return;
                var ultimoMov = grupo.Last;
                var tiempoDeTrabajo = grupo.MinutosTotalesTrabajadosAjustado;
                // Rounds when there is no assigned shift or the first record is treated as
                // overtime. It also rounds when tolerance is positive and the adjusted worked
                // minutes exceed the shift length. It returns early while any record lacks an
                // adjusted exit.
                if (!(ultimoMov.IntIdTurnoAsignado.HasValue && !grupo.First.TratarComoTiempoExtra) ||
                   (regla.MinutosTolerancia > 0 && tiempoDeTrabajo > ultimoMov.DatHoraInicialTurno.MinutesBetweenDates(ultimoMov.DatHoraFinalTurno)))
                {
                    var diference = tiempoDeTrabajo % regla.MinutosTolerancia;
                    if (diference == 0) return;
                    // Rounds to the nearest multiple of the tolerance. With tolerance 15 the half
                    // point is 7 (integer division). Worked 487 leaves 7, so the exit moves back 7
                    // minutes to give 480. Worked 488 leaves 8, so the exit moves forward 7
                    // minutes to give 495.
                    var diferencia = diference > regla.MinutosTolerancia / 2 ? regla.MinutosTolerancia - diference : diference * -1;
                    ultimoMov.DatFechaSalida_Ajustada = ultimoMov.DatFechaSalida_Ajustada.Value.AddMinutes(diferencia);
                }
            };

            return tmpRegla;
        }
        internal static ReglaControlDeAcceso ReglaRedondeoHoraIngreso(EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            ReglaControlDeAcceso tmpRegla = CrearRegla(regla);
            tmpRegla.EsAplicable = grupo => grupo.ReglasAplicables.Add(tmpRegla);
            tmpRegla.AplicarRegla = grupo =>
            {
                int numeroMinutos, resto;
                // Counts minutes up to the adjusted entry from a base that AsignarFecha builds
                // from default(DateTime) and that entry.
                numeroMinutos = default(DateTime).AsignarFecha(grupo.First.DatFechaIngreso_Ajustada).MinutesBetweenDates(grupo.First.DatFechaIngreso_Ajustada.Value);
                resto = numeroMinutos % regla.MinutosTolerancia;
                if (resto > 0)
                {
                    // Uses the same nearest-multiple rounding as worked-time rounding. The first
                    // entry and the last exit both move by the same amount, so the worked duration
                    // stays the same.
                    var diferencia = resto > regla.MinutosTolerancia / 2 ? regla.MinutosTolerancia - resto : resto * -1;
                    grupo.First.DatFechaIngreso_Ajustada = grupo.First.DatFechaIngreso_Ajustada.Value.AddMinutes(diferencia);
                    grupo.Last.DatFechaSalida_Ajustada = grupo.Last.DatFechaSalida_Ajustada.Value.AddMinutes(diferencia);
                }
            };
            return tmpRegla;
        }
        internal static ReglaControlDeAcceso ReglaCompletarSalidaAjustada(EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            ReglaControlDeAcceso tmpRegla = CrearRegla(regla);
            tmpRegla.EsAplicable = turno => turno.ReglasAplicables.Add(tmpRegla);
            tmpRegla.AplicarRegla = grupo =>
            {
                foreach (var mv in grupo.RegistrosControlDeAccceso)
                {
                    // Fills only missing adjusted exits, using the raw exit with its seconds
                    // truncated. Values set by earlier rules are kept.
                    if (!mv.DatFechaSalida_Ajustada.HasValue) mv.DatFechaSalida_Ajustada = mv.FechaSalida.TruncSeconds();
                }
            };
            return tmpRegla;
        }
        internal static ReglaControlDeAcceso ReglaCompletarIngresoAjustado(EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            ReglaControlDeAcceso tmpRegla = CrearRegla(regla);
            tmpRegla.EsAplicable = turno => turno.ReglasAplicables.Add(tmpRegla);
            tmpRegla.AplicarRegla = grupo =>
            {
                foreach (var mv in grupo.RegistrosControlDeAccceso)
                {
                    // Fills only missing adjusted entries, using the raw entry with its seconds
                    // truncated.
                    if (!mv.DatFechaIngreso_Ajustada.HasValue) mv.DatFechaIngreso_Ajustada = mv.FechaIngreso.TruncSeconds();
                }
            };
            return tmpRegla;
        }
        internal static ReglaControlDeAcceso ReglaMinutosLlegadaTarde(EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            ReglaControlDeAcceso tmpRegla = CrearRegla(regla);
            tmpRegla.EsAplicable = turno => turno.ReglasAplicables.Add(tmpRegla);
            tmpRegla.AplicarRegla = grupo =>
            {
                var ultimoMov = grupo.First;
                // Lateness is measured on the first record, from the shift start to the raw entry.
                // It is 0 when the record is ignored, no shift is assigned, or the entry is not
                // after the start.
                ultimoMov.NumMinutosLlegadaTarde = !ultimoMov.IgnorarRegistro && ultimoMov.IntIdTurnoAsignado.HasValue == true && ultimoMov.FechaIngreso > ultimoMov.DatHoraInicialTurno
                                                    ? ultimoMov.NumMinutosLlegadaTarde = ultimoMov.DatHoraInicialTurno.MinutesBetweenDates(ultimoMov.FechaIngreso)
                                                    : ultimoMov.NumMinutosLlegadaTarde = 0;
            };
            return tmpRegla;
        }
        internal static ReglaControlDeAcceso ReglaMinutosSalidaTemprano(EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            ReglaControlDeAcceso tmpRegla = CrearRegla(regla);
            tmpRegla.EsAplicable = turno => turno.ReglasAplicables.Add(tmpRegla);
            tmpRegla.AplicarRegla = grupo =>
            {
                // Skips the calculation while any record still lacks an adjusted exit. Otherwise
                // the shortfall of adjusted worked minutes against expected minutes is stored on
                // the last record. Example: expected 480 and worked 450 gives 30, and worked 500
                // gives 0.
                if (grupo.HayRegistrosSinSalidaAjustada) return;
                var ultimoMov = grupo.Last;
                ultimoMov.NumMinutosSalidaTemprano = grupo.MinutosEsperados <= grupo.MinutosTotalesTrabajadosAjustado
                                                         ? ultimoMov.NumMinutosSalidaTemprano = 0
                                                         : ultimoMov.NumMinutosSalidaTemprano = (grupo.MinutosEsperados - grupo.MinutosTotalesTrabajadosAjustado);
            };
            return tmpRegla;
        }
        internal static ReglaControlDeAcceso ReglaMinutosExtra(EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            ReglaControlDeAcceso tmpRegla = CrearRegla(regla);
            tmpRegla.EsAplicable = turno => turno.ReglasAplicables.Add(tmpRegla);
            tmpRegla.AplicarRegla = grupo =>
            {
                if (grupo.HayRegistrosSinSalidaAjustada) return;
                var numeroMinutosTrabajados = grupo.MinutosTotalesTrabajadosAjustado - grupo.MinutosEsperados;
                // When no minutes are expected, all adjusted worked minutes count as extra.
                // Otherwise only the excess counts. Example: expected 480 and worked 510 gives 30,
                // and expected 0 and worked 120 gives 120.
                grupo.Last.MinutosExtra = grupo.MinutosEsperados == 0 ? grupo.MinutosTotalesTrabajadosAjustado
                                       : grupo.MinutosEsperados < grupo.MinutosTotalesTrabajadosAjustado ? grupo.MinutosTotalesTrabajadosAjustado - grupo.MinutosEsperados
                                       : 0;
            };
            return tmpRegla;
        }
        internal static ReglaControlDeAcceso ReglaCorrerSalidaPorLlegadaTarde(EvvaRex_NM_ReglasControlDeAcceso regla)
        {
            ReglaControlDeAcceso tmpRegla = CrearRegla(regla);
            tmpRegla.EsAplicable = grupo =>
            {
                var turno = grupo.First;
                if (!turno.IntIdTurnoAsignado.HasValue) return;
                // Applies only when a shift is assigned and the lateness, counted from the shift
                // start to the raw entry, falls within the tolerance range.
                if (turno.DatHoraInicialTurno.MinutesBetweenDates(turno.FechaIngreso).Between(0, regla.MinutosTolerancia)) grupo.ReglasAplicables.Add(tmpRegla);
            };
            tmpRegla.AplicarRegla = grupo =>
            {
                if (grupo.HayRegistrosIncompletos) return;
                var primero = grupo.First;
                var numeroMinutosLlegaTarde = primero.DatHoraInicialTurno.MinutesBetweenDates(primero.FechaIngreso);
                primero.DatFechaIngreso_Ajustada = primero.DatHoraInicialTurno;
                // Moves the entry back to the shift start and moves the exit back by the same
                // number of late minutes, so the span keeps the raw length. Example: with start
                // 8:00, entry 8:10 and exit 17:00, the adjusted times become 8:00 and 16:50.
                primero.DatFechaSalida_Ajustada = primero.FechaSalida.Value.AddMinutes((numeroMinutosLlegaTarde * -1));
            };
            return tmpRegla;
        }
        #endregion

    }

}
