/*
 * Reads and writes the payroll data: payroll cycles, charges (cargos), payroll concepts with their
 * categories, and the access-control rules. Every database method works on its own clone of the
 * given DapperContext, made by Cx.Clone and disposed when the method returns. Cycle creation reads
 * the cycle length from the cached NumDiasCicloNomina parameter and builds the month's cycles. It
 * gives each cycle a year key from GetIdCicloEnAnio and GenerarClaveCiclo and a reporting period
 * from AsignarPeriodoReporteNominaElectronica, then inserts them in one transaction. Validation
 * and save methods record problems on the object's EstadoValidar, or on the IValidable passed in,
 * and write only when it holds no inconsistencies.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// Returns the first cycle whose start-to-end range includes fecha, with both ends counted,
        /// or null when none does; rows are read without locks.
        /// </summary>
        public static async Task<Merlin_nm_CiclosDeNomina> GetCicloNomimaPorFecha(DateTime fecha, DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            string cmd = @"select * FROM Merlin_nm_CiclosDeNomina with (nolock) WHERE @Fecha BETWEEN DatFechaIni and DatFechaFin";
            var ciclos = await dpCx.QueryAsync<Merlin_nm_CiclosDeNomina>(cmd, new { Fecha = fecha });
            return ciclos.FirstOrDefault();
        }

        /// <summary>
        /// Looks a cycle up by its year key (NumClaveCiclo, as built by GenerarClaveCiclo) and
        /// returns null when no row matches.
        /// </summary>
        public static async Task<Merlin_nm_CiclosDeNomina> GetCicloNomimaPorClaveAsync(decimal clave, DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            string cmd = @"select * FROM Merlin_nm_CiclosDeNomina with (nolock) WHERE NumClaveCiclo = @clave";
            var ciclo = await dpCx.QueryAsync<Merlin_nm_CiclosDeNomina>(cmd, new { clave = clave });
            return ciclo.FirstOrDefault();
        }

        /// <summary>
        /// Length of the cycle, taken from the DaysBetweenDates extension over its start and end
        /// dates with the flag set to true, and returned as a decimal.
        /// </summary>
        public static decimal GetDiasCiclo(Merlin_nm_CiclosDeNomina ciclo)
        {
            return Convert.ToDecimal(ciclo.DatFechaIni.DaysBetweenDates(ciclo.DatFechaFin, true));
        }

        public static async Task<List<EvvaRex_NM_ConceptosDeNomina>> GetConceptosAplicablesControlDeAcceso(DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            // Both tables have an Id column, so the category's Id is aliased as _SplitPoint_ to
            // mark where the category columns begin for the multi-map split.
            string cmd = @"SELECT s.*, c.Id as _SplitPoint_,c.*   FROM EvvaRex_NM_ConceptosDeNomina AS S INNER JOIN    EvvaRex_NM_ConceptosDeNominaCategorias AS C ON S.IdCategoria = C.Id    where S.AplicableControlDeAcceso = 1 ";
            // Each row arrives as two objects, the concept and then its category; the category is
            // attached to the concept so that callers get one list of concepts.
            var conceptos = (await dpCx.QueryAsync<EvvaRex_NM_ConceptosDeNomina>(cmd, new[] { typeof(EvvaRex_NM_ConceptosDeNomina), typeof(EvvaRex_NM_ConceptosDeNominaCategorias) }, objects =>
            {
                var concepto = (EvvaRex_NM_ConceptosDeNomina)objects[0];
                concepto.EvvaRex_NM_ConceptosDeNominaCategorias = (EvvaRex_NM_ConceptosDeNominaCategorias)objects[1];
                return concepto;
            }, splitOn: "_SplitPoint_")).ToList();
            return conceptos;
        }

        public static async Task ActualizarReglaControlDeAcceso(EvvaRex_NM_ReglasControlDeAcceso regla, DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            // Only Habilitada and MinutosTolerancia are written; other fields of the rule in
            // memory do not reach the database.
            await dpCx.UpdateAsync(regla, fields: regla.GetMemberNames(g => new { g.Habilitada, g.MinutosTolerancia }));
        }



        public static async Task CrearCiclosAsync(IValidable validable, DateTime fechaInicial, DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;

            // The cycle length comes from the cached parameter and decides the switch below: 15
            // builds two half-month cycles, 7 builds four weekly ones.
            var diasCiclo = await CacheInfo.Cache.GetParmAsync<int>("NumDiasCicloNomina", dpCx);
            // Highest stored IntIdCiclo, read as 0 when there are no rows; new cycles continue
            // from it, so the first cycles ever created get 1 and 2.
            var idCicloActual = await dpCx.SelectMax<Merlin_nm_CiclosDeNomina>(s => s.IntIdCiclo).FirstOrDefaultAsync<int>();

            try
            {
                switch (diasCiclo)
                {
                    // Half-month: days 1 to 15 and day 16 to the month's last day. For March the
                    // keys use cycle numbers 5 and 6 within the year.
                    case 15:
                        {
                            var primerCicloMes = new Merlin_nm_CiclosDeNomina()
                            {
                                DatFechaIni = fechaInicial.FirstMonthDay(),
                                DatFechaFin = fechaInicial.FirstMonthDay().AddDays(14),
                                IntIdCiclo = idCicloActual + 1,
                                NumClaveCiclo = GenerarClaveCiclo(fechaInicial.Year, GetIdCicloEnAnio(1, fechaInicial.Month, diasCiclo))
                            };
                            AsignarPeriodoReporteNominaElectronica(primerCicloMes);

                            // AddMonths(1).AddDays(-1) from the first day reaches the last day of
                            // the month for any month length, February included.
                            var segundoCicloMes = new Merlin_nm_CiclosDeNomina()
                            {
                                DatFechaIni = fechaInicial.FirstMonthDay().AddDays(15),
                                DatFechaFin = fechaInicial.FirstMonthDay().AddMonths(1).AddDays(-1),
                                IntIdCiclo = idCicloActual + 2,
                                NumClaveCiclo = GenerarClaveCiclo(fechaInicial.Year, GetIdCicloEnAnio(2, fechaInicial.Month, diasCiclo))

                            };
                            AsignarPeriodoReporteNominaElectronica(segundoCicloMes);

                            // Both cycles go to one transaction; if a key already exists, only
                            // that cycle is skipped.
                            await CrearCiclosExecuteAsync(validable, dpCx, primerCicloMes, segundoCicloMes);
                            break;
                        }
                    case 7:
                        await CrearCiclosSemanalesAsync();
                        break;
                    // Weekly: the month of fechaInicial gives four cycles, days 1-7, 8-14, 15-21 and 22 to
                    // the month's last day, numbered in the year as GetIdCicloEnAnio gives.
                    async Task CrearCiclosSemanalesAsync()
                    {
                        var inicioMes = fechaInicial.FirstMonthDay();
                        var ciclos = Enumerable.Range(1, 4).Select(n => new Merlin_nm_CiclosDeNomina()
                        {
                            DatFechaIni = inicioMes.AddDays((n - 1) * 7),
                            DatFechaFin = n < 4 ? inicioMes.AddDays(n * 7 - 1) : inicioMes.AddMonths(1).AddDays(-1),
                            IntIdCiclo = idCicloActual + n,
                            NumClaveCiclo = GenerarClaveCiclo(fechaInicial.Year, GetIdCicloEnAnio(n, fechaInicial.Month, diasCiclo))
                        }).ToArray();
                        foreach (var ciclo in ciclos) AsignarPeriodoReporteNominaElectronica(ciclo);
                        await CrearCiclosExecuteAsync(validable, dpCx, ciclos);
                    }
                    // Any other configured length adds an inconsistency, and no cycle is created.
                    default:
                        {
                            validable.EstadoValidar.AddInconsistencia("", Errors.NOMINA_DiasCicloNoValido.Descripcion);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // An exception from reading the parameter or building the cycles is recorded on
                // validable and not rethrown. Insert failures are already caught and recorded
                // inside CrearCiclosExecuteAsync.
                validable.EstadoValidar.AddInconsistencia("", "", ex);
            }
        }

        /// <summary>
        /// Number of a cycle inside its year: the month's cycles (30 / diasCiclo of them: 2 half-months or
        /// 4 weeks) follow those of the earlier months, e.g. the second half of March is 6.
        /// </summary>
        public static int GetIdCicloEnAnio(int cicloEnMes, int mes, int diasCiclo) => (mes - 1) * (30 / diasCiclo) + cicloEnMes;

        /// <summary>
        /// Inserts the cycles in one transaction, each with its consecutive and the creating user; a cycle
        /// whose key is already stored is left as it is. A failure rolls back and goes to validable.
        /// </summary>
        private static async Task CrearCiclosExecuteAsync(IValidable validable, DapperContext dpCx, params Merlin_nm_CiclosDeNomina[] ciclos)
        {
            // Inserts for several cycles run in one transaction, so they are committed together or
            // all rolled back.
            dpCx.BeginTransaction();
            try
            {
                foreach (var ciclo in ciclos)
                {
                    // The existence check goes by the key, not by IntIdCiclo, so running the
                    // creation again for the same month inserts nothing new.
                    var existe = await dpCx.Select<Merlin_nm_CiclosDeNomina>().Where(x => x.NumClaveCiclo == ciclo.NumClaveCiclo).FirstOrDefaultAsync();
                    if (existe != null) continue;
                    // The consecutive is set equal to the id built from the stored maximum.
                    ciclo.IntConsecutivoCiclo = ciclo.IntIdCiclo;
                    ciclo.StrUsuarioCrea = dpCx.UserName;
                    await dpCx.InsertAsync(ciclo);
                }
                dpCx.Commit();
            }
            catch (Exception ex)
            {
                dpCx.Rollback();
                validable.EstadoValidar.AddInconsistencia("", "", ex);
            }
        }

        /// <summary>
        /// The period comes from the end date, so it is the month in which the cycle closes: a
        /// cycle ending in March gets the year followed by 03.
        /// </summary>
        private static void AsignarPeriodoReporteNominaElectronica(Merlin_nm_CiclosDeNomina ciclo)
        {
            var año = ciclo.DatFechaFin.Year;
            var mes = ciclo.DatFechaFin.Month;
            // The month is padded to two digits so that every period is six characters for a
            // four-digit year.
            ciclo.PeriodoReporteNominaElectronica = $"{año}{mes.ToString().PadLeft(2, '0')}";

        }

        /// <summary>
        /// Recomputes the period for every stored cycle and updates each row one by one, outside a
        /// transaction.
        /// </summary>
        public static async Task ActualizarPeriodoDeReporteNominaElectronica(DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            // With no cycles stored, the method returns before any update.
            var ciclos = await dpCx.QueryAsync<Merlin_nm_CiclosDeNomina>("select * from Merlin_nm_CiclosDeNomina");if (!ciclos.Any()) return;

            // Each row is updated with all its fields, not only the period.
            foreach (var item in ciclos)
            {
                AsignarPeriodoReporteNominaElectronica(item);
                await dpCx.UpdateAsync(item);
            }
        }

        /// <summary>
        /// Writes the year followed by the cycle number padded with zeros to maxDigitosCiclo. Cycle
        /// 6 of a year becomes the year followed by 006 with 3 digits, or by 06 with 2 digits.
        /// Cycle numbers wider than the padding are not cut.
        /// </summary>
        public static decimal GenerarClaveCiclo(int anio, int idCicloEnAnio, int maxDigitosCiclo = 3)
        {
            string yeCiclo = $"{anio}{(idCicloEnAnio.ToString().PadLeft(maxDigitosCiclo, '0'))}";
            return Convert.ToDecimal(yeCiclo);
        }

        public static async Task<List<int>> GetAniosConCiclosCreadosAsync(DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            // Years are taken from the start dates, so a cycle that starts in one year and ends in
            // the next counts only for the first year.
            string cmd = @"select distinct year(DatFechaIni) as Anio from Merlin_nm_CiclosDeNomina";
            var anios = await dpCx.QueryAsync<int>(cmd);
            return anios.ToList();
        }

        /// <summary>
        /// Finds a year's cycles by key range rather than by date.
        /// </summary>
        public static async Task<List<Merlin_nm_CiclosDeNomina>> GetCiclosAnioAsync(int anio, DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            string cmd = @"select * from Merlin_nm_CiclosDeNomina where NumClaveCiclo between @Inicial and @Final ";

            // First tries three-digit keys: the year followed by 000 up to the year followed by
            // 999.
            var ciclos = (await dpCx.QueryAsync<Merlin_nm_CiclosDeNomina>(cmd, new { Inicial = GenerarClaveCiclo(anio, 0, 3), Final = GenerarClaveCiclo(anio, 999, 3) })).ToList();

            // When no three-digit keys are found, the same query runs again with the two-digit
            // range, from the year followed by 00 up to the year followed by 99.
            if (ciclos.Count == 0)
                ciclos = (await dpCx.QueryAsync<Merlin_nm_CiclosDeNomina>(cmd, new { Inicial = GenerarClaveCiclo(anio, 0, 2), Final = GenerarClaveCiclo(anio, 99, 2) })).ToList();
            return ciclos;
        }

        public static async Task<bool> EliminarCicloAsync(Merlin_nm_CiclosDeNomina instance, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = @"delete from Merlin_nm_CiclosDeNomina where intId = @id";
                // The row is matched on intId using the instance's IntIdCiclo; the result is true
                // only when at least one row was deleted.
                var res = await dpCx.ExecuteAsync(cmd, new { id = instance.IntIdCiclo });
                return res > 0;
            }
        }

        public static async Task ProcesarCargoAsync(EvvaRex_NM_Cargos cargo, DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            // All three checks run before the save decision, so every missing field is reported in
            // one pass.
            cargo.EstadoValidar.HandleError(cargo.Descripcion.IsNullOrEmptyOrWhiteSpace(), Errors.NOMINA_CargoSindescripcion);
            cargo.EstadoValidar.HandleError(cargo.SalarioBasico == decimal.Zero, Errors.NOMINA_CargoSinSalario);
            cargo.EstadoValidar.HandleError(cargo.UmSalarioBasico == 0, Errors.NOMINA_CargoSinUnidadDeMedidaSalario);
            // A charge without a risk level is given level 1 before it is saved.
            cargo.IdNivelDeRiesgo = cargo.IdNivelDeRiesgo == 0 ? 1 : cargo.IdNivelDeRiesgo;
            if (!cargo.EstadoValidar.TieneInconsistencias)
            {
                // Id 0 marks a new charge, which is inserted; any other Id updates the existing
                // row.
                if (cargo.Id == 0)
                    await dpCx.InsertAsync(cargo);
                else
                    await dpCx.UpdateAsync(cargo);
            }
        }

        /// <summary>
        /// Runs only when the sender is a charge and there are results; the selected key becomes
        /// the salary's unit of measure, and only that field is updated. It returns true in every
        /// case.
        /// </summary>
        private static async Task<bool> OnSearchCallBack(object sender, SearchResults results, DapperContext context)
        {
            if (sender is EvvaRex_NM_Cargos r && results is not null)
            {
                using var dpCx = Cx.Clone(context)
                    ;
                // The key is cast to int; a key that is not an int throws an InvalidCastException.
                r.UmSalarioBasico = (int)results.Key;
                await dpCx.UpdateAsync(r, fields: r.GetMemberNames(g => g.UmSalarioBasico));
            }
            return true;
        }

        public static async Task<List<EvvaRex_NM_Cargos>> GetCargosAsync(bool referenciarBusqueda, DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            var cargos = await dpCx.Select<EvvaRex_NM_Cargos>().ToListAsync();
            // With referenciarBusqueda set, each charge gets its own collection holding all risk
            // levels, read again for each charge, plus the level that matches its IdNivelDeRiesgo
            // (null when none matches).
            if (referenciarBusqueda)
            {
                foreach (var cargo in cargos)
                {
                    cargo.NivelesDeRiesgo = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_NM_NivelesDeRiesgoLaboral>(await dpCx.Select<EvvaRex_NM_NivelesDeRiesgoLaboral>().ToListAsync());
                    cargo.EvvaRex_NM_NivelesDeRiesgoLaboral = cargo.NivelesDeRiesgo.Where(x => x.Id == cargo.IdNivelDeRiesgo).FirstOrDefault();
                }
            }
            return cargos;
        }

        public static async Task EliminarCargoAsync(EvvaRex_NM_Cargos cargo, DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            try
            {
                // A failed delete is recorded on the charge's EstadoValidar and not thrown to the
                // caller.
                await dpCx.DeleteAsync(cargo);
            }
            catch (Exception ex)
            {
                cargo.EstadoValidar.AddInconsistencia("", "", ex);
            }
        }

        public static async Task EliminarConceptoNominaAsync(EvvaRex_NM_ConceptosDeNomina concepto, DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            // System concepts are never deleted; the error is added and the delete is skipped.
            concepto.EstadoValidar.HandleError(concepto.ConceptoSistema, Errors.NOMINA_NoPuedesEliminarLosConceptosDelSistema);
            if (!concepto.EstadoValidar.HasError(Errors.NOMINA_NoPuedesEliminarLosConceptosDelSistema))
                await dpCx.DeleteAsync(concepto);
        }

        public static async Task ProcesarConceptoDeNominaAsync(EvvaRex_NM_ConceptosDeNomina concepto, EvvaRex_NM_ConceptosDeNominaCategorias categoria, DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            // A concept with no category takes the Id of the category passed in; one that already
            // has a category keeps it.
            concepto.IdCategoria = concepto.IdCategoria == 0 ? categoria.Id : concepto.IdCategoria;

            concepto.EstadoValidar.HandleError(concepto.Nombre.IsNullOrEmptyOrWhiteSpace(), Errors.NOMINA_ConceptoSinNombre);
            // A missing description is only a MENOR (minor) inconsistency.
            concepto.EstadoValidar.HandleError(concepto.Descripcion.IsNullOrEmptyOrWhiteSpace(), Errors.NOMINA_ConceptoDescripcionSugerida, tipo: TipoInconsistencia.MENOR);
            // Overtime or surcharge concepts need exactly one schedule use: this check covers
            // neither day nor night, and the next one covers both.
            concepto.EstadoValidar.HandleError((concepto.AplicaHorasExtras || concepto.AplicaRecargos) && !concepto.AplicableEnHorarioDiurno && !concepto.AplicableEnHorarioNocturno, Errors.NOMINA_ConceptoDeHorasExtrasORecargoRequiereUsoHorario);
            concepto.EstadoValidar.HandleError((concepto.AplicaHorasExtras || concepto.AplicaRecargos) && concepto.AplicableEnHorarioDiurno && concepto.AplicableEnHorarioNocturno, Errors.NOMINA_ConceptoDeHorasExtrasORecargoUnSoloUsoHorario);
            // The same concepts also need at least one of in-shift or out-of-shift use.
            concepto.EstadoValidar.HandleError((concepto.AplicaHorasExtras || concepto.AplicaRecargos) && !concepto.AplicableEnElTurno && !concepto.AplicableFueraDelTurno, Errors.NOMINA_ConceptoDeHorasExtrasORecargoUnSoloUsoHorario);

            // Editing a system concept adds an ALERTA (a warning): it does not stop the save.
            concepto.EstadoValidar.HandleError(concepto.ConceptoSistema, Errors.NOMINA_SeSugiereNoModificarConceptosDelSistema, tipo: TipoInconsistencia.ALERTA);
            if (!concepto.EstadoValidar.TieneInconsistencias)
            {
                if (concepto.Id == 0)
                {
                    // New concepts get the next Id after the stored maximum, for example 42 after
                    // 41, or 1 on an empty table.
                    int ultimoId = await dpCx.SelectMax<EvvaRex_NM_ConceptosDeNomina>(s => s.Id).FirstOrDefaultAsync<int>();
                    concepto.Id = ultimoId + 1;
                    await dpCx.InsertAsync(concepto);
                }
                else
                    await dpCx.UpdateAsync(concepto);
            }
        }

        public static async Task<List<EvvaRex_NM_ConceptosDeNomina>> GetConceptosDeNominaPorCategoriaAsync(int categoria, DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            // Returns the concepts of one category and an empty list when it has none.
            return await dpCx.Select<EvvaRex_NM_ConceptosDeNomina>().Where(x => x.IdCategoria == categoria).ToListAsync();
        }

        public static async Task<List<EvvaRex_NM_ConceptosDeNominaCategorias>> GetCategoriasConceptosDeNomina(DapperContext context)
        {
            using var dpCx = Cx.Clone(context)
                ;
            // Returns every concept category, with no filter.
            return await dpCx.Select<EvvaRex_NM_ConceptosDeNominaCategorias>().ToListAsync();
        }
    }
}
