using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Nomina;
using System.Data;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// Recomputes worked minutes for every record in the group, one shift at a time.
        /// </summary>
        public static void CalcularMinutosTrabajados(GrupoDeRegistros grupo, DapperContext context)
        {
            foreach (Merlin_Nm_TurnosTrabajados turno in grupo.RegistrosControlDeAccceso)
            {
                CalcularMinutosTrabajados(turno, context);
            }
        }

        /// <summary>
        /// Recomputes NumMinutosTrabajados for one shift from its raw and adjusted times; nothing
        /// is read from the database.
        /// </summary>
        public static void CalcularMinutosTrabajados(Merlin_Nm_TurnosTrabajados turno, DapperContext context)
        {
            // Precedence: an ignored record is always 0 minutes. With no adjusted entry and no
            // exit, 0. With no adjusted entry but an exit, minutes run from the raw entry to the
            // exit. With an adjusted entry but no adjusted exit, 0. Only when both adjusted times
            // exist are they used, e.g. adjusted 08:00 to 17:30 gives 570.
            turno.NumMinutosTrabajados = turno.IgnorarRegistro ? 0 : 
                ((turno.DatFechaIngreso_Ajustada == null && turno.DatFechaSalida == null) ? 0 : 
                ((turno.DatFechaIngreso_Ajustada == null && turno.DatFechaSalida != null ? DateExtensions.MinutesBetweenDates(turno.DatFechaIngreso, turno.DatFechaSalida!.Value) :
                (turno.DatFechaIngreso_Ajustada != null && turno.DatFechaSalida_Ajustada == null ? 0 : 
                DateExtensions.MinutesBetweenDates(turno.DatFechaIngreso_Ajustada, turno.DatFechaSalida_Ajustada!.Value)))));
            // The new minute count is only written back if the property is registered here, so
            // keep this after the assignment.
            turno.AddToRefreshAndUpdateList(nameof(turno.NumMinutosTrabajados));
        }

        /// <summary>
        /// Only the records whose IntIdGrupoDeRegistros equals idGrupo take part; the group is
        /// built with an empty rule list because only manual adjustments run here.
        /// </summary>
        public static async Task AplicarReglasManuales(IValidable validable, List<Merlin_Nm_TurnosTrabajados> turnos, decimal idGrupo, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                GrupoDeRegistros grupo = new GrupoDeRegistros()
                {
                    IdGrupoDeRegistros = idGrupo,
                    RegistrosControlDeAccceso = new AsyncObservableCollection<Merlin_Nm_TurnosTrabajados>(
                        turnos.Where(x => x.IntIdGrupoDeRegistros == idGrupo).ToList()),
                    ReglasAplicables = new AsyncObservableCollection<ReglaControlDeAcceso>()
                };
                await AplicarReglasManualesAsync(grupo, dpCx);
            }
        }

        /// <summary>
        /// A failing rule is logged as an inconsistency on the caller and does not stop the rest of
        /// the rules or groups. A rule may set a sync delegate, an async one, or both; both run in
        /// that order.
        /// </summary>
        private static async Task AplicarRegla(IValidable validable, ReglaControlDeAcceso regla, GrupoDeRegistros grupo, DapperContext context)
        {
            try
            {
                if (regla.AplicarRegla != null)
                    regla.AplicarRegla(grupo);
                if (regla.AplicarReglaAsync != null)
                    await regla.AplicarReglaAsync(grupo);
            }
            catch (Exception ex)
            {
                validable.EstadoValidar.AddInconsistencia("",
                    $"NominaFuncs.ControlDeAcceso.AplicarAjustesControlAccesoAsync(regla:{regla.Parametros.NombreRegla} registro:{grupo.First.NumIdTurnoTrabajado})",
                    ex);
            }
        }

        /// <summary>
        /// Applies each group's rules and, when saveToDb is true, saves the group's changes inside
        /// one transaction. Any exception rolls back every group already saved and is logged, not
        /// rethrown.
        /// </summary>
        public static async Task AplicarAjustesControlAccesoAsync(IValidable validable, List<GrupoDeRegistros> gruposDeRegistros, ProgresoTarea progreso, DapperContext context, bool saveToDb = true)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The total is the group count plus 5, with 5 already counted, so the bar starts
                // part way and advances once per group.
                progreso.IniciarProgreso(gruposDeRegistros.Count + 5, 5, "Ajustando registros control de accesso.");
                dpCx.BeginTransaction();
                try
                {
                    foreach (GrupoDeRegistros grupo in gruposDeRegistros)
                    {
                        progreso.ActualizarProgreso(grupo.First.Merlin_Contratos.StrNombreUsuario);
                        // Rules run in ascending Orden; later rules see the changes made by
                        // earlier ones.
                        foreach (ReglaControlDeAcceso regla in grupo.ReglasAplicables.OrderBy(o => o.Orden).ToList())
                        {
                            await AplicarRegla(validable, regla, grupo, dpCx);
                        }

                        if (saveToDb)
                        {
                            await grupo.First.SaveIfIsDirty(true, dpCx);
                            //Se necesita guardar los filtros para que consuma el query correcto.
                            foreach (var filtro in grupo.FiltrosVigenteAlRegistro)
                            {
                                await filtro.SaveIfIsDirty(true, dpCx);
                            }
                            // The ordinary-hours record is saved only when its Recupera flag is
                            // set.
                            if (grupo.JornadaOrdinaria.Recupera)
                                await grupo.JornadaOrdinaria.SaveIfIsDirty(true, dpCx);
                        }
                    }
                    // Commit happens only after every group was processed; there is no partial
                    // commit.
                    dpCx.Commit();
                }
                catch (Exception ex)
                {
                    dpCx.Rollback();
                    validable.EstadoValidar.AddInconsistencia("", "", ex);
                }
                // Runs on success and on failure, since the catch does not rethrow.
                progreso.FinalizarProgreso();
            }
        }

        /// <summary>
        /// Builds one group per contract and group id, leaving out ignored records. Returns null
        /// when the caller's validation state already has inconsistencies; failures in one group
        /// are logged on that group and do not stop the others.
        /// </summary>
        public static async Task<List<GrupoDeRegistros>> SugerirAjustesControlDeAcceso(IValidable validable, List<Merlin_Nm_TurnosTrabajados> registros, ProgresoTarea progreso, DapperContext context)
        {
            List<GrupoDeRegistros> listaGruposDeRegistros = new List<GrupoDeRegistros>();
            List<decimal> terceros = registros.Select(s => s.NumIdContrato).Distinct().ToList();
            progreso.IniciarProgreso(terceros.Count, "Ajustando registros control de accesso.");
            foreach (decimal tercero in terceros)
            {
                progreso.ActualizarProgreso(registros.Where(x => x.NumIdContrato == tercero).First().Merlin_Contratos.StrNombreUsuario);
                // A record with a null group id makes grupo!.Value throw below; that is caught and
                // logged on an empty group, not on the caller.
                List<decimal?> grupos = registros.Where(x => x.NumIdContrato == tercero).Select(s => s.IntIdGrupoDeRegistros).Distinct().ToList();
                foreach (decimal? grupo in grupos)
                {
                    GrupoDeRegistros grupoR = new GrupoDeRegistros();
                    try
                    {
                        grupoR = new GrupoDeRegistros()
                        {
                            IdGrupoDeRegistros = grupo!.Value,
                            RegistrosControlDeAccceso = new AsyncObservableCollection<Merlin_Nm_TurnosTrabajados>(
                                registros.Where(x => x.NumIdContrato == tercero && x.IntIdGrupoDeRegistros == grupo && x.IgnorarRegistro == false).ToList()),
                            ReglasAplicables = new AsyncObservableCollection<ReglaControlDeAcceso>()
                        };
                        // The group is added before it is prepared, so a group whose preparation
                        // fails is still returned, carrying its inconsistency.
                        listaGruposDeRegistros.Add(grupoR);
                        await grupoR.PrepararGrupoDeRegistros(context);
                    }
                    catch (Exception ex)
                    {
                        grupoR.EstadoValidar.AddInconsistencia("", "", ex);
                    }
                }
            }
            if (validable.EstadoValidar.TieneInconsistencias)
                return null!;
            return listaGruposDeRegistros;
        }

        /// <summary>
        /// Turns each enabled access-control rule into a delegate for its execution method. Rules
        /// with an unknown method id are skipped silently. The returned wrappers are left with
        /// their default Orden and Parametros.
        /// </summary>
        public static async Task<List<ReglaControlDeAcceso>> GetReglasControlDeAcceso(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                List<ReglaControlDeAcceso> reglas = new List<ReglaControlDeAcceso>();
                List<EvvaRex_NM_ReglasControlDeAcceso> reglasActivas = await dpCx.Select<EvvaRex_NM_ReglasControlDeAcceso>().Where(x => x.Habilitada && x.ParaControlAcceso).ToListAsync();
                foreach (EvvaRex_NM_ReglasControlDeAcceso regla in reglasActivas)
                {
                    switch (regla.IdMetododEjecutar)
                    {
                        case (int)EJECUTARREGLACONTROLACCESO.Aplicable:
                            {
                                reglas.Add(new ReglaControlDeAcceso()
                                {
                                    AplicarRegla = grupo => grupo.AsignarReglaControlDeAcceso(regla)
                                });
                                break;
                            }
                        case (int)EJECUTARREGLACONTROLACCESO.Horarios:
                            {
                                reglas.Add(new ReglaControlDeAcceso()
                                {
                                    AplicarRegla = grupo =>
                                    {
                                        grupo.AplicarReglaHorarios(regla);
                                    }
                                });
                                break;
                            }
                        // Both method ids share the same opening-rule handler.
                        case (int)EJECUTARREGLACONTROLACCESO.Verificacion:
                        case (int)EJECUTARREGLACONTROLACCESO.CildeSegunTurno:
                            {
                                reglas.Add(new ReglaControlDeAcceso()
                                {
                                    AplicarRegla = grupo =>
                                    {
                                        grupo.AplicarReglaApertura(regla);
                                    }
                                });

                                break;
                            }
                        case (int)EJECUTARREGLACONTROLACCESO.Agrupar:
                            {
                                reglas.Add(new ReglaControlDeAcceso()
                                {
                                    AplicarRegla = grupo =>
                                    {
                                        grupo.AplicarReglaAgrupacion(regla);
                                    }
                                });

                                break;
                            }
                        case (int)EJECUTARREGLACONTROLACCESO.Festivo:
                            {
                                reglas.Add(new ReglaControlDeAcceso()
                                {
                                    AplicarReglaAsync = async grupo =>
                                    {
                                        await grupo.AplicarReglaFestivo(regla);
                                    }
                                });
                                break;
                            }
                        // The daily, daily-weekly and weekly maximum-hours methods all go through
                        // one handler, which decides based on the rule.
                        case (int)EJECUTARREGLACONTROLACCESO.MaxHorasDiarioSemana:
                        case (int)EJECUTARREGLACONTROLACCESO.MaxHorasDiario:
                        case (int)EJECUTARREGLACONTROLACCESO.MaximoHorasSemanales:
                            {
                                reglas.Add(new ReglaControlDeAcceso()
                                {
                                    AplicarReglaAsync = async grupo =>
                                    {
                                        await grupo.AplicarReglaMaxHorasSemanalesOHorasDiarias(regla);
                                    }
                                });
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }
                return reglas;
            }
        }

        /// <summary>
        /// Each record with a manual code first loses its ignored flag, then gets the code's
        /// correction. A correction that fails the order check clears the code and corrected times,
        /// and flags a missing exit instead. Every record is written at once with a fresh context,
        /// outside any transaction.
        /// </summary>
        private static async Task AplicarReglasManualesAsync(GrupoDeRegistros grupo, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                List<Merlin_Nm_TurnosTrabajados> registrosAjustar = grupo.RegistrosControlDeAccceso.Where(x => x.CodigoAjusteManual != null).ToList();
                foreach (Merlin_Nm_TurnosTrabajados registro in registrosAjustar)
                {
                    registro.IgnorarRegistro = false;
                    switch ((AjustesManuales)registro.CodigoAjusteManual!.Value)
                    {
                        case AjustesManuales.RegistrarComoIgnorado:
                            {
                                // Ignoring a record clears all corrected, adjusted and computed
                                // values, so none of them count later.
                                registro.IgnorarRegistro = true;
                                registro.DatFechaIngreso_Corregida = null;
                                registro.DatFechaSalida_Corregida = null;
                                registro.DatFechaIngreso_Ajustada = null;
                                registro.DatFechaSalida_Ajustada = null;
                                registro.MinutosExtra = null;
                                registro.NumMinutosTrabajados = null;
                                registro.NumMinutosLlegadaTarde = null;
                                registro.NumMinutosSalidaTemprano = null;
                                break;
                            }
                        case AjustesManuales.SustituiHoraDeSalida:
                            {
                                // The exit is replaced by the scheduled shift end. This is
                                // rejected when that end comes before the recorded entry.
                                registro.EstadoValidar.HandleError(registro.DatHoraFinalTurno != null && registro.DatFechaIngreso != null && registro.DatHoraFinalTurno < registro.DatFechaIngreso, Errors.NOMINA_ControlDeAccesoHoraSalidaDebeSerMayorQueEntrada);
                                if (!registro.EstadoValidar.HasError(Errors.NOMINA_ControlDeAccesoHoraSalidaDebeSerMayorQueEntrada))
                                {
                                    registro.DatFechaIngreso_Corregida = registro.DatFechaIngreso;
                                    registro.DatFechaSalida_Corregida = registro.DatHoraFinalTurno;
                                }
                                break;
                            }
                        case AjustesManuales.SustituiHoraDeEntrada:
                            {
                                // The lone punch becomes the exit and the scheduled start becomes
                                // the entry, so the start must not be after the punch.
                                registro.EstadoValidar.HandleError(registro.DatHoraInicialTurno != null && registro.DatFechaIngreso != null && registro.DatHoraInicialTurno > registro.DatFechaIngreso, Errors.NOMINA_ControlDeAccesoHoraSalidaDebeSerMayorQueEntrada);
                                if (!registro.EstadoValidar.HasError(Errors.NOMINA_ControlDeAccesoHoraSalidaDebeSerMayorQueEntrada))
                                {
                                    registro.DatFechaIngreso_Corregida = registro.DatHoraInicialTurno;
                                    registro.DatFechaSalida_Corregida = registro.DatFechaIngreso;
                                }
                                break;
                            }
                        case AjustesManuales.AplicarIntervaloDeTurnoRegistrado:
                            {
                                registro.EstadoValidar.HandleError(registro.DatHoraInicialTurno != null && registro.DatHoraFinalTurno != null && registro.DatHoraInicialTurno > registro.DatHoraFinalTurno, Errors.NOMINA_ControlDeAccesoHoraSalidaDebeSerMayorQueEntrada);
                                if (!registro.EstadoValidar.HasError(Errors.NOMINA_ControlDeAccesoHoraSalidaDebeSerMayorQueEntrada))
                                {
                                    registro.DatFechaIngreso_Corregida = registro.DatHoraInicialTurno;
                                    registro.DatFechaSalida_Corregida = registro.DatHoraFinalTurno;
                                }
                                break;
                            }
                    }
                    if (registro.EstadoValidar.HasError(Errors.NOMINA_ControlDeAccesoHoraSalidaDebeSerMayorQueEntrada))
                    {
                        registro.CodigoAjusteManual = null;
                        registro.DatFechaIngreso_Corregida = null;
                        registro.DatFechaSalida_Corregida = null;
                        registro.EstadoValidar.HandleError(true, Errors.CONTROLDEACCESO_SinFechaSalida);
                    }
                    else
                    {
                        // On success, every record's validation state in the group is cleared, not
                        // just this record's.
                        foreach (Merlin_Nm_TurnosTrabajados turno in grupo.RegistrosControlDeAccceso)
                            turno.EstadoValidar.Clean();
                    }
                    await dpCx.UpdateAsync(registro, registro.GetMemberNames(g => new { g.DatFechaIngreso_Corregida, g.DatFechaSalida_Corregida, g.CodigoAjusteManual, g.IgnorarRegistro,
                    g.DatFechaIngreso_Ajustada,g.DatFechaSalida_Ajustada,g.MinutosExtra,g.NumMinutosTrabajados,g.NumMinutosLlegadaTarde,g.NumMinutosSalidaTemprano}), null);
                }
            }
        }

        /// <summary>
        /// Lists every AjustesManuales value with its name split into words, e.g. a name like
        /// "RegistrarComoIgnorado" reads "Registrar Como Ignorado".
        /// </summary>
        public static List<IntEnumList> GetReglasManuales(DapperContext context)
        {
            List<IntEnumList> reglas = new List<IntEnumList>();
            Array values = Enum.GetValues(typeof(AjustesManuales));
            foreach (var v in values)
            {
                var y = (int)v;
                reglas.Add(new IntEnumList()
                {
                    Key = y,
                    Descripcion = Enum.GetName(typeof(AjustesManuales), y)!.UpperSeparatedToSpaceSeparated()
                });
            }
            return reglas;
        }

        /// <summary>
        /// Loads the day and night shift start and end hours from cached parameters into the
        /// document.
        /// </summary>
        public static async Task CargarParametrosDevengados(NominaDocument document, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                document.HoraInicialHorarioDiurno = await Cache.GetParmAsync<DateTime>("NomHoraInicioHorarioDiurno", dpCx, false);
                document.HoraFinalHorarioDiurno = await Cache.GetParmAsync<DateTime>("NomHoraFinHorarioDiurno", dpCx, false);
                document.HoraInicialHorarioNocturno = await Cache.GetParmAsync<DateTime>("NomHoraInicioHorarioNocturno", dpCx, false);
                document.HoraFinalHorarioNocturno = await Cache.GetParmAsync<DateTime>("NomHoraFinHorarioNocturno", dpCx, false);
            }
        }
    }
}
