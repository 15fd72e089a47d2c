/*
 * Computes and adjusts the worked time of access-control (clock) records, which are held as
 * Merlin_Nm_TurnosTrabajados and grouped by contract and group id into GrupoDeRegistros.
 * SugerirAjustesControlDeAcceso builds the groups and prepares each one with its rules, holidays,
 * earlier records of the week and daily and weekly minute limits. AplicarAjustesControlAccesoAsync
 * then runs each group's rules in Orden and saves the results inside one transaction. The rules
 * that move times edit the adjusted entry and exit and recompute worked minutes through
 * CalcularMinutosTrabajados, so later rules see what earlier ones left. Manual adjustment codes
 * take a separate path that writes corrected times straight to the database.
 */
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
        public static void CalcularMinutosTrabajados(GrupoDeRegistros grupo, DapperContext context)
        {
            // Each record of the group is recomputed on its own from its current times.
            foreach (Merlin_Nm_TurnosTrabajados turno in grupo.RegistrosControlDeAccceso)
            {
                CalcularMinutosTrabajados(turno, context);
            }
        }

        public static void CalcularMinutosTrabajados(Merlin_Nm_TurnosTrabajados turno, DapperContext context)
        {
            // The source is picked in this order. An ignored record gives 0. With no adjusted
            // entry and no clock exit it gives 0. With no adjusted entry but a clock exit it uses
            // the raw clock entry to the clock exit. With an adjusted entry but no adjusted exit
            // (an open record) it gives 0. Otherwise it uses the adjusted entry to the adjusted
            // exit. Reading MinutesBetweenDates(a, b) as the minutes from a to b, a clock record
            // of 08:00–17:00 with no adjustments gives 540.
            turno.NumMinutosTrabajados = turno.IgnorarRegistro ? 0 : 
                ((turno.DatFechaIngreso_Ajustada == null && turno.DatFechaSalida == null) ? 0 : 
                ((turno.DatFechaIngreso_Ajustada == null && turno.DatFechaSalida != null ? DateExtensions.MinutesBetweenDates(turno.DatFechaIngreso, turno.DatFechaSalida!.Value) :
                (turno.DatFechaIngreso_Ajustada != null && turno.DatFechaSalida_Ajustada == null ? 0 : 
                DateExtensions.MinutesBetweenDates(turno.DatFechaIngreso_Ajustada, turno.DatFechaSalida_Ajustada!.Value)))));
            turno.AddToRefreshAndUpdateList(nameof(turno.NumMinutosTrabajados));
        }

        /// <summary>
        /// Rebuilds a single group from only the given records that carry idGrupo, with no rules
        /// attached, and runs only the manual adjustment codes on it.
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
        /// Runs whichever delegate the rule carries, the synchronous one first and then the
        /// asynchronous one. A thrown exception is recorded on validable with the rule name and the
        /// id of the group's First record and is then swallowed, so the remaining rules and groups
        /// still run.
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

        public static async Task AplicarAjustesControlAccesoAsync(IValidable validable, List<GrupoDeRegistros> gruposDeRegistros, ProgresoTarea progreso, DapperContext context, bool saveToDb = true)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The step total is one per group plus 5.
                progreso.IniciarProgreso(gruposDeRegistros.Count + 5, 5, "Ajustando registros control de accesso.");
                // One transaction spans every group, so a failing save in any group also rolls
                // back the saves already made for earlier groups.
                dpCx.BeginTransaction();
                try
                {
                    foreach (GrupoDeRegistros grupo in gruposDeRegistros)
                    {
                        progreso.ActualizarProgreso(grupo.First.Merlin_Contratos.StrNombreUsuario);
                        // Rules run on a copied list in ascending Orden. The order matters because
                        // later rules read the adjusted times and worked minutes left by earlier
                        // ones; for example, grouping and holiday rules only see records whose
                        // adjusted entry was already set.
                        foreach (ReglaControlDeAcceso regla in grupo.ReglasAplicables.OrderBy(o => o.Orden).ToList())
                        {
                            await AplicarRegla(validable, regla, grupo, dpCx);
                        }

                        // With saveToDb false the rules still change the records in memory, but
                        // nothing is written.
                        if (saveToDb)
                        {
                            await grupo.First.SaveIfIsDirty(true, dpCx);
                            //Se necesita guardar los filtros para que consuma el query correcto.
                            foreach (var filtro in grupo.FiltrosVigenteAlRegistro)
                            {
                                await filtro.SaveIfIsDirty(true, dpCx);
                            }
                            // The ordinary-day record is saved only when a rule has set Recupera
                            // on it, as the max-hours rule does when it raises that record's extra
                            // minutes.
                            if (grupo.JornadaOrdinaria.Recupera)
                                await grupo.JornadaOrdinaria.SaveIfIsDirty(true, dpCx);
                        }
                    }
                    dpCx.Commit();
                }
                catch (Exception ex)
                {
                    // Rule exceptions are already caught in AplicarRegla, so what arrives here
                    // comes from the saves or the loop itself; the whole batch is undone and the
                    // error goes to validable.
                    dpCx.Rollback();
                    validable.EstadoValidar.AddInconsistencia("", "", ex);
                }
                // This runs after either the commit or the rollback, so the progress display is
                // ended in both cases.
                progreso.FinalizarProgreso();
            }
        }

        public static async Task<List<GrupoDeRegistros>> SugerirAjustesControlDeAcceso(IValidable validable, List<Merlin_Nm_TurnosTrabajados> registros, ProgresoTarea progreso, DapperContext context)
        {
            List<GrupoDeRegistros> listaGruposDeRegistros = new List<GrupoDeRegistros>();
            // Progress advances one step per distinct contract.
            List<decimal> terceros = registros.Select(s => s.NumIdContrato).Distinct().ToList();
            progreso.IniciarProgreso(terceros.Count, "Ajustando registros control de accesso.");
            foreach (decimal tercero in terceros)
            {
                // The progress label is the user name of the contract's first record.
                progreso.ActualizarProgreso(registros.Where(x => x.NumIdContrato == tercero).First().Merlin_Contratos.StrNombreUsuario);
                List<decimal?> grupos = registros.Where(x => x.NumIdContrato == tercero).Select(s => s.IntIdGrupoDeRegistros).Distinct().ToList();
                foreach (decimal? grupo in grupos)
                {
                    GrupoDeRegistros grupoR = new GrupoDeRegistros();
                    try
                    {
                        // A record without a group id makes grupo!.Value throw before the group is
                        // added. The catch then records the error on the empty placeholder grupoR,
                        // which is not in the list, so those records end up in no group. Ignored
                        // records are left out of every group.
                        grupoR = new GrupoDeRegistros()
                        {
                            IdGrupoDeRegistros = grupo!.Value,
                            RegistrosControlDeAccceso = new AsyncObservableCollection<Merlin_Nm_TurnosTrabajados>(
                                registros.Where(x => x.NumIdContrato == tercero && x.IntIdGrupoDeRegistros == grupo && x.IgnorarRegistro == false).ToList()),
                            ReglasAplicables = new AsyncObservableCollection<ReglaControlDeAcceso>()
                        };
                        // The group is added before preparation, so a group whose preparation
                        // fails is still returned, carrying the error in its own EstadoValidar.
                        listaGruposDeRegistros.Add(grupoR);
                        await grupoR.PrepararGrupoDeRegistros(context);
                    }
                    catch (Exception ex)
                    {
                        grupoR.EstadoValidar.AddInconsistencia("", "", ex);
                    }
                }
            }
            // Returns null instead of the list whenever validable already reports inconsistencies.
            if (validable.EstadoValidar.TieneInconsistencias)
                return null!;
            return listaGruposDeRegistros;
        }

        public static async Task<List<ReglaControlDeAcceso>> GetReglasControlDeAcceso(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                List<ReglaControlDeAcceso> reglas = new List<ReglaControlDeAcceso>();
                // Only rows that are both enabled and flagged for access control are loaded.
                List<EvvaRex_NM_ReglasControlDeAcceso> reglasActivas = await dpCx.Select<EvvaRex_NM_ReglasControlDeAcceso>().Where(x => x.Habilitada && x.ParaControlAcceso).ToListAsync();
                foreach (EvvaRex_NM_ReglasControlDeAcceso regla in reglasActivas)
                {
                    // Maps each stored rule to a delegate by IdMetododEjecutar. Each lambda
                    // captures its own regla, because the foreach variable is new on every
                    // iteration. Ids with no case add nothing.
                    switch (regla.IdMetododEjecutar)
                    {
                        case (int)EJECUTARREGLACONTROLACCESO.Aplicable:
                            {
                                // The Aplicable rule seeds the adjusted times from the record's
                                // effective times.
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
                        // Verificacion and CildeSegunTurno both close open records through the
                        // same method.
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
                        // The holiday rule and the max-hours rules set the asynchronous delegate,
                        // although their methods return already completed tasks.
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
                        // These three variants share one method, which decides between the daily
                        // excess, the weekly excess or the larger of the two by reading
                        // regla.IdMetododEjecutar itself.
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

        private static async Task AplicarReglasManualesAsync(GrupoDeRegistros grupo, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Only records with a manual code are touched; all other records of the group keep
                // their state.
                List<Merlin_Nm_TurnosTrabajados> registrosAjustar = grupo.RegistrosControlDeAccceso.Where(x => x.CodigoAjusteManual != null).ToList();
                foreach (Merlin_Nm_TurnosTrabajados registro in registrosAjustar)
                {
                    // This flag is cleared first, so a record ignored by an earlier code comes
                    // back unless the new code is RegistrarComoIgnorado.
                    registro.IgnorarRegistro = false;
                    switch ((AjustesManuales)registro.CodigoAjusteManual!.Value)
                    {
                        case AjustesManuales.RegistrarComoIgnorado:
                            {
                                // Clears the corrected and adjusted times and every computed
                                // minute count, so nothing from earlier rules remains on an
                                // ignored record.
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
                                // The corrected interval runs from the clock entry to the
                                // scheduled shift end, for example a clocking at 08:05 with a
                                // shift end of 17:00 gives 08:05–17:00. It is rejected when the
                                // shift ends before the entry.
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
                                // The clocked time becomes the exit and the shift start becomes
                                // the entry, for example a single clocking at 17:02 on a shift
                                // starting 08:00 gives 08:00–17:02. It is rejected when the shift
                                // starts after the clocking, and it reuses the same error code as
                                // the other cases.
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
                                // Replaces the record with the whole scheduled shift, as long as
                                // its start is not after its end.
                                registro.EstadoValidar.HandleError(registro.DatHoraInicialTurno != null && registro.DatHoraFinalTurno != null && registro.DatHoraInicialTurno > registro.DatHoraFinalTurno, Errors.NOMINA_ControlDeAccesoHoraSalidaDebeSerMayorQueEntrada);
                                if (!registro.EstadoValidar.HasError(Errors.NOMINA_ControlDeAccesoHoraSalidaDebeSerMayorQueEntrada))
                                {
                                    registro.DatFechaIngreso_Corregida = registro.DatHoraInicialTurno;
                                    registro.DatFechaSalida_Corregida = registro.DatHoraFinalTurno;
                                }
                                break;
                            }
                    }
                    // On that error the code is dropped, the corrections are cleared and
                    // SinFechaSalida is added; the cleared code is then saved, so the record no
                    // longer counts as manually adjusted.
                    if (registro.EstadoValidar.HasError(Errors.NOMINA_ControlDeAccesoHoraSalidaDebeSerMayorQueEntrada))
                    {
                        registro.CodigoAjusteManual = null;
                        registro.DatFechaIngreso_Corregida = null;
                        registro.DatFechaSalida_Corregida = null;
                        registro.EstadoValidar.HandleError(true, Errors.CONTROLDEACCESO_SinFechaSalida);
                    }
                    else
                    {
                        // On success the validation state of every record in the group is cleaned,
                        // not just this record's.
                        foreach (Merlin_Nm_TurnosTrabajados turno in grupo.RegistrosControlDeAccceso)
                            turno.EstadoValidar.Clean();
                    }
                    // Only the listed columns are written, including the adjusted times and minute
                    // counts cleared in the ignore case. Each record is written as soon as it is
                    // processed.
                    await dpCx.UpdateAsync(registro, registro.GetMemberNames(g => new { g.DatFechaIngreso_Corregida, g.DatFechaSalida_Corregida, g.CodigoAjusteManual, g.IgnorarRegistro,
                    g.DatFechaIngreso_Ajustada,g.DatFechaSalida_Ajustada,g.MinutosExtra,g.NumMinutosTrabajados,g.NumMinutosLlegadaTarde,g.NumMinutosSalidaTemprano}), null);
                }
            }
        }

        public static List<IntEnumList> GetReglasManuales(DapperContext context)
        {
            // One entry is built per member of AjustesManuales: its numeric value as the key and
            // its name, passed through UpperSeparatedToSpaceSeparated, as the description.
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

        public static async Task CargarParametrosDevengados(NominaDocument document, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Copies the start and end of the day and night windows from cached parameters
                // onto the document, each read as a DateTime.
                document.HoraInicialHorarioDiurno = await Cache.GetParmAsync<DateTime>("NomHoraInicioHorarioDiurno", dpCx, false);
                document.HoraFinalHorarioDiurno = await Cache.GetParmAsync<DateTime>("NomHoraFinHorarioDiurno", dpCx, false);
                document.HoraInicialHorarioNocturno = await Cache.GetParmAsync<DateTime>("NomHoraInicioHorarioNocturno", dpCx, false);
                document.HoraFinalHorarioNocturno = await Cache.GetParmAsync<DateTime>("NomHoraFinHorarioNocturno", dpCx, false);
            }
        }

        // The access-control rules that adjust a group of a worker's records (EJECUTARREGLACONTROLACCESO):
        // each works on the adjusted times (DatFechaIngreso_Ajustada/DatFechaSalida_Ajustada) with the
        // rule's tolerance in minutes, and the worked minutes are computed again after it.

        /// <summary>
        /// Loads what the rules of the group need: the enabled rules, the holidays of its days, the
        /// worker's earlier records of the same week and the ordinary minutes of a day and a week
        /// (NomHorasBaseMes spread over five weeks of six days).
        /// </summary>
        public static async Task PrepararGrupoDeRegistros(this GrupoDeRegistros grupo, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            // Rules are loaded before the early return, so a group with no clock entry still gets
            // its rules but keeps its previous holidays, earlier records and limits.
            grupo.ReglasAplicables = new AsyncObservableCollection<ReglaControlDeAcceso>(await GetReglasControlDeAcceso(dpCx));
            var registros = grupo.RegistrosControlDeAccceso.Where(x => x.DatFechaIngreso != null).ToList();
            if (registros.Count == 0) return;
            // The date range covers the earliest to the latest clock-entry day of the group, and
            // the holidays are fetched for those days.
            var desde = registros.Min(x => x.DatFechaIngreso!.Value).Date;
            var hasta = registros.Max(x => x.DatFechaIngreso!.Value).Date;
            grupo.Festivos = await Funcs.GetFestivosAsync(desde, hasta, dpCx);
            // Steps back to the Monday of that week, because ((int)DayOfWeek + 6) % 7 is the
            // number of days since Monday: Wednesday (3) gives 2 and Sunday (0) gives 6.
            var inicioSemana = desde.AddDays(-(((int)desde.DayOfWeek + 6) % 7));
            var ids = grupo.RegistrosControlDeAccceso.Select(x => x.NumIdTurnoTrabajado).ToList();
            // Loads earlier records of the same contract from that Monday up to, but not
            // including, desde, leaves out ignored records and any record already in this group.
            // These records feed the weekly sum and are saved with the group.
            grupo.FiltrosVigenteAlRegistro = (await dpCx.QueryAsync<Merlin_Nm_TurnosTrabajados>(
                "select * from Merlin_Nm_TurnosTrabajados where NumIdContrato = @NumIdContrato and DatFechaIngreso >= @inicioSemana and DatFechaIngreso < @desde and IgnorarRegistro = 0",
                new { grupo.First.NumIdContrato, inicioSemana, desde })).Where(x => !ids.Contains(x.NumIdTurnoTrabajado)).ToList();
            // For example, a NomHorasBaseMes of 240 gives 48 hours a week, so 2880 minutes, and 48
            // / 6 = 8 hours, so 480 minutes a day. The int casts drop any fraction.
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
            // Only adjusted times that are still null are filled in, so running this again keeps
            // what other rules set.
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
            // Records missing either shift bound are skipped.
            foreach (var turno in RegistrosVigentes(grupo).Where(x => x.DatHoraInicialTurno != null && x.DatHoraFinalTurno != null))
            {
                var inicio = turno.DatHoraInicialTurno!.Value;
                var fin = turno.DatHoraFinalTurno!.Value;
                if (turno.DatFechaIngreso_Ajustada is DateTime entrada)
                {
                    // Reading MinutesBetweenDates(a, b) as the minutes from a to b, tarde is
                    // positive when the entry falls after the shift start. With a tolerance of 10
                    // and a start of 08:00: 08:07 gives 7, moves to 08:00 and counts 0 late; 07:40
                    // gives -20 and moves to 08:00; 08:25 stays and counts 25 late.
                    var tarde = entrada.MinutesBetweenDates(inicio) * -1;
                    if (tarde <= regla.MinutosTolerancia) turno.AddOrUpdate(x => x.DatFechaIngreso_Ajustada, inicio);
                    turno.AddOrUpdate(x => x.NumMinutosLlegadaTarde, tarde > regla.MinutosTolerancia ? tarde : 0);
                }
                if (turno.DatFechaSalida_Ajustada is DateTime salida)
                {
                    // despues is positive when the exit falls after the shift end. With a
                    // tolerance of 10 and an end of 17:00: 17:30 moves to 17:00 with 30 extra;
                    // 16:55 moves to 17:00 with 0 extra and 0 early; 16:30 stays and counts 30
                    // early.
                    var despues = fin.MinutesBetweenDates(salida);
                    if (despues >= -regla.MinutosTolerancia) turno.AddOrUpdate(x => x.DatFechaSalida_Ajustada, fin);
                    turno.AddOrUpdate(x => x.MinutosExtra, despues > regla.MinutosTolerancia ? despues : 0);
                    turno.AddOrUpdate(x => x.NumMinutosSalidaTemprano, -despues > regla.MinutosTolerancia ? -despues : 0);
                }
                // Worked minutes come from the moved times, so time past the shift end sits in
                // MinutosExtra and not in the worked minutes.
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
                // When the shift end is set and falls after the entry, it becomes the exit.
                // Otherwise the record keeps no exit, is flagged, and its worked minutes compute
                // to 0.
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
            // Records are taken in order of adjusted entry, from a snapshot list.
            foreach (var turno in RegistrosVigentes(grupo).Where(x => x.DatFechaIngreso_Ajustada != null).OrderBy(x => x.DatFechaIngreso_Ajustada).ToList())
            {
                // Joins when the gap from the previous exit to this entry is at most the
                // tolerance; an overlap gives a negative gap and also joins.
                if (anterior?.DatFechaSalida_Ajustada != null
                    && anterior.DatFechaSalida_Ajustada.MinutesBetweenDates(turno.DatFechaIngreso_Ajustada) <= regla.MinutosTolerancia)
                {
                    anterior.AddOrUpdate(x => x.DatFechaSalida_Ajustada, turno.DatFechaSalida_Ajustada);
                    anterior.Recupera = true;
                    turno.AddOrUpdate(x => x.IgnorarRegistro, true);
                    CalcularMinutosTrabajados(anterior, null!);
                    CalcularMinutosTrabajados(turno, null!);
                    // anterior does not advance after a merge, so whole chains join. With a
                    // tolerance of 15, the records 08:00–12:00, 12:10–14:00 and 14:05–17:00 become
                    // one record of 08:00–17:00, and the other two are ignored with 0 minutes.
                    continue;
                }
                // A record with no adjusted exit becomes anterior, and nothing can join onto it.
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
                // The day is taken from the adjusted entry, so a shift that crosses midnight
                // counts for the day it started.
                var dia = turno.DatFechaIngreso_Ajustada!.Value.Date;
                // Holidays are compared by date only; a record that is neither on a Sunday nor on
                // a holiday is skipped.
                if (dia.DayOfWeek != DayOfWeek.Sunday && !grupo.Festivos.Any(f => f.Date == dia)) continue;
                turno.AddOrUpdate(x => x.TratarComoTiempoExtra, true);
                // Uses NumMinutosTrabajados as left by the rules that ran before it in Orden; for
                // example, 480 minutes worked on a Sunday become 480 extra, and the worked minutes
                // themselves are kept.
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
            // The extra time is written to JornadaOrdinaria, so without it the rule does nothing.
            if (jornada == null) return Task.CompletedTask;
            // The sums go through RegistrosVigentes, so records already ignored by grouping no
            // longer count.
            var dia = RegistrosVigentes(grupo).Sum(x => x.NumMinutosTrabajados ?? 0);
            var semana = dia + grupo.FiltrosVigenteAlRegistro.Sum(x => x.NumMinutosTrabajados ?? 0);
            var excesoDia = Math.Max(0, dia - grupo.MinutosMaximosDia);
            var excesoSemana = Math.Max(0, semana - grupo.MinutosMaximosSemana);
            // With a daily limit of 480 and a weekly limit of 2880: 540 minutes today gives a
            // daily excess of 60, and 2500 earlier minutes make 3040 for the week, an excess of
            // 160. MaxHorasDiario then gives 60, MaximoHorasSemanales gives 160, and any other id
            // gives 160.
            var exceso = (EJECUTARREGLACONTROLACCESO)regla.IdMetododEjecutar switch
            {
                EJECUTARREGLACONTROLACCESO.MaxHorasDiario => excesoDia,
                EJECUTARREGLACONTROLACCESO.MaximoHorasSemanales => excesoSemana,
                _ => Math.Max(excesoDia, excesoSemana)
            };
            // The extra minutes are only raised, never lowered: an existing 200 stays when the
            // excess is 160.
            if (exceso > (jornada.MinutosExtra ?? 0))
            {
                jornada.AddOrUpdate(x => x.MinutosExtra, exceso);
                jornada.Recupera = true;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The filter is evaluated lazily, so each enumeration sees the current IgnorarRegistro
        /// values, including changes made by earlier rules.
        /// </summary>
        private static IEnumerable<Merlin_Nm_TurnosTrabajados> RegistrosVigentes(GrupoDeRegistros grupo) => grupo.RegistrosControlDeAccceso.Where(x => !x.IgnorarRegistro);
    }
}
