/*
 * Nested scope classes carry shared state and helper steps for the payroll functions in
 * NominaFuncs. LiteTemplateScope keeps the payroll detail lines in t.DetalleNomina in step with
 * the database: it finds or creates the line for a concept, fills in hours, days and value, copies
 * the value into a matching field on t, and then deletes, inserts or updates the row through a
 * cloned Dapper context. SalarioFondoScope picks a row from a cached range table by expressing
 * salaries as multiples of the minimum salary. NovedadesCicloScope gathers novelties by how their
 * dates relate to a payroll cycle. TiempoLaboradoScope runs worked-time generation for each
 * contract, and TurnosContratoScope bounds a contract to the cycle and creates worked-shift rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using QtoExtensions = EvvaRex.Tools.Dapper.QueryExtensions;
using QtoCx = EvvaRex.Tools.Dapper.Cx;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        private partial class LiteTemplateScope
        {
            /// <summary>
            /// Values hours at the hourly base salary plus the concept's employer percentage,
            /// rounded to whole units with Math.Round's default to-even midpoint rule. For example,
            /// 10000 per hour, 2 hours and 75% give 10000 * 2 * 1.75 = 35000. With zero hours the
            /// value is 0, so the line is deleted.
            /// </summary>
            internal async Task CreaODesapareceConcepto(ConceptosNominaSys concepto, decimal horas)
            {
                // GetCrearConcepto appends a new line to DetalleNomina when none exists. When the
                // value comes out 0, CreaODesapareceConceptoAsync removes that line again.
                EvvaRex_NM_Nomina? registro = await GetCrearConcepto(concepto, (DapperContext)t.Context!);
                registro.CantidadHoras = horas;
                // Porcentaje stores the same employer percentage that the formula below uses, so
                // the stored line shows how its value was reached.
                registro.Porcentaje = registro.EvvaRex_NM_ConceptosDeNomina.PorcentajeEmpleador;
                registro.Valor = Math.Round(t.SalarioBasicoHora * horas * (1 + registro.EvvaRex_NM_ConceptosDeNomina.PorcentajeEmpleador / 100));
                // Only the four overtime concepts are copied onto t. Any other concept is still
                // saved, but no field on t is updated.
                switch (concepto)
                {
                    case ConceptosNominaSys.HED:
                        t.HEDVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.HEN:
                        t.HENVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.HEDDF:
                        t.HEDDFVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.HENDF:
                        t.HENDFVal = registro.Valor;
                        break;
                    default: break;
                }
                await CreaODesapareceConceptoAsync(registro);
            }

            /// <summary>
            /// Incapacity lines get their value and minutes from NominaFuncs. The common-incapacity
            /// calculation is used for DiasIncapComun, and the laboral/profesional calculation for
            /// every other concept passed in.
            /// </summary>
            internal async Task CreaODesapareceConceptoIncapacidad(ConceptosNominaSys concepto, decimal dias)
            {
                var tResultCalculoIncapacidad = concepto == ConceptosNominaSys.DiasIncapComun ?
                    await NominaFuncs.GetValorIncapacidadComun(t.Contrato, dias, (DapperContext)t.Context!) :
                    await NominaFuncs.GetValorIncapacidadLaboralOProfesional(t.Contrato, dias, (DapperContext)t.Context!);
                EvvaRex_NM_Nomina registro = await GetCrearConcepto(concepto, (DapperContext)t.Context!);
                registro.CantidadDias = dias;
                registro.MinutosCalculados = tResultCalculoIncapacidad.Minutos;
                registro.Valor = tResultCalculoIncapacidad.ValorNomina;
                // Hours follow from days at the contract's daily hours. For example, 3 days at 8
                // HorasDia give 24 hours.
                registro.CantidadHoras = dias * t.HorasDia;
                switch (concepto)
                {
                    case ConceptosNominaSys.DiasIncapComun:
                        t.DiasIncapComunVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.DiasIncapLaboral:
                        t.DiasIncapacidadLaboralVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.DiasIncapProfesional:
                        t.DiasIncapProfesionalVal = registro.Valor;
                        break;
                    default: break;
                }
                await CreaODesapareceConceptoAsync(registro);
            }

            /// <summary>
            /// Sets a line from an already computed value for a number of days. Zero days force the
            /// value to 0, so the line is deleted. The value passed to AsignarValorDias is the one
            /// received (or 0), not the rounded registro.Valor.
            /// </summary>
            internal async Task CreaODesapareceConcepto(ConceptosNominaSys concepto, decimal dias, decimal valor)
            {
                EvvaRex_NM_Nomina? registro = await GetCrearConcepto(concepto, (DapperContext)t.Context!);
                registro.CantidadDias = dias;
                if (dias == 0)
                {
                    valor = 0;
                }
                registro.Valor = Math.Round(valor);
                await CreaODesapareceConceptoAsync(registro);
                // This runs only after the row has been saved or deleted. The field on t is
                // therefore set after the database work.
                AsignarValorDias(ref concepto, ref valor);
            }

            /// <summary>
            /// For the vacation and prima concepts, HandleError is called before assignment. So it
            /// checks the value t held before this call: days greater than zero with a stored value
            /// still at zero. Other concepts leave t unchanged.
            /// </summary>
            internal void AsignarValorDias(ref ConceptosNominaSys concepto, ref decimal valor)
            {
                switch (concepto)
                {
                    case ConceptosNominaSys.VacacionesCompensadas:
                        t.HandleError(t.DiasVacacionesCompensadas > 0 && t.ValorDiasVacacionesCompensadas == 0, Errors.NOMINA_LiteFaltaValorVacacionesCompensadas);
                        t.ValorDiasVacacionesCompensadas = valor;
                        break;
                    case ConceptosNominaSys.VacacionesComunes:
                        t.HandleError(t.DiasVacacionesComunes > 0 && t.ValorDiasVacacionesComunes == 0, Errors.NOMINA_LiteFaltaValorVacacionesComunes);
                        t.ValorDiasVacacionesComunes = valor;
                        break;
                    case ConceptosNominaSys.PagoPrimaLegal:
                        t.HandleError(t.DiasPrimaLegal > 0 && t.ValorDiasPrimaLegal == 0, Errors.NOMINA_LiteFaltaValorPrima);
                        t.ValorDiasPrimaLegal = valor;
                        break;
                    default: break;
                }
            }

            /// <summary>
            /// Saves one detail line through a clone of t.Context, which is disposed when the
            /// method returns. A value of zero or less deletes the row and takes the line out of
            /// DetalleNomina. A later GetCrearConcepto for the same concept then builds a new line.
            /// </summary>
            internal async Task CreaODesapareceConceptoAsync(EvvaRex_NM_Nomina registro)
            {
                using DapperContext dpCx = QtoCx.Clone((DapperContext)t.Context!);
                if (registro.Valor <= 0)
                {
                    await dpCx.DeleteAsync(registro);
                    t.DetalleNomina!.Remove(registro);
                }
                else
                {
                    // An Id of zero marks a line that has never been stored, so it is inserted.
                    // Any other Id is updated.
                    if (registro.Id == 0)
                        await dpCx.InsertAsync(registro);
                    else await dpCx.UpdateAsync(registro);
                }
            }

            /// <summary>
            /// Returns the first detail line whose IdConcepto equals the enum's integer value. If
            /// there is none, it builds a line tied to the current cycle and contract, loads the
            /// concept definition through context, and appends the line. The same instance is then
            /// reused by later calls.
            /// </summary>
            internal async Task<EvvaRex_NM_Nomina> GetCrearConcepto(ConceptosNominaSys idConcepto, DapperContext context)
            {
                int concepto = (int)idConcepto;
                EvvaRex_NM_Nomina? existe = t.DetalleNomina!.Where(x => x.IdConcepto == concepto)!.FirstOrDefault();
                if (existe is null)
                {
                    existe = new()
                    {
                        IdCiclo = t.IdCiclo,
                        IdContrato = t.Contrato.Id,
                        IdConcepto = concepto,
                        EvvaRex_NM_ConceptosDeNomina = await NominaFuncs.GetConceptoNominaByIdAsync(concepto, context),
                    };
                    t.DetalleNomina!.Add(existe);
                }
                return existe;
            }

            /// <summary>
            /// Checks only the in-memory DetalleNomina list. No database query is made.
            /// </summary>
            internal bool ExisteConcepto(ConceptosNominaSys idConcepto, DapperContext context)
            {
                int concepto = (int)idConcepto;
                EvvaRex_NM_Nomina? existe = t.DetalleNomina!.Where(x => x.IdConcepto == concepto)!.FirstOrDefault();
                return existe is not null;
            }
        }

        /// <summary>
        /// Bundles the Dapper context and the LiteTemplateScope that SalarioFondoScope reads from.
        /// </summary>
        private class FondoSPScope
        {
            public DapperContext dpCx;
            public LiteTemplateScope liteScope;
        }
        private class SalarioFondoScope
        {
            public decimal salarioMinimo;
            public decimal salarioBase;
            public FondoSPScope fondoScope;

            /// <summary>
            /// Converts the social-security base and the base salary into multiples of
            /// salarioMinimo. It then finds the first table row whose inclusive
            /// ValorInicial..ValorFinal range holds each multiple. A zero salarioMinimo throws
            /// DivideByZeroException.
            /// </summary>
            internal async Task<EvvaRex_NM_TablaRangosPorItem> GetRangoFondoSPAsync()
            {
                List<EvvaRex_NM_TablaRangosPorItem> tablaFondoSP = await CacheInfo.Cache.GetListAsync<EvvaRex_NM_TablaRangosPorItem>(
                    38,
                    fondoScope.dpCx);
                decimal minimosDevengados = fondoScope.liteScope.t.BaseSeguridadSocial / salarioMinimo;
                decimal minimosSalarioBase = salarioBase / salarioMinimo;
                var rangoDevengados = tablaFondoSP.Where(x => minimosDevengados >= x.ValorInicial && minimosDevengados <= x.ValorFinal).FirstOrDefault();
                var rangoSalarioBase = tablaFondoSP.Where(x => minimosSalarioBase >= x.ValorInicial && minimosSalarioBase <= x.ValorFinal).FirstOrDefault();
                // If the base salary matches no range, the range from the social-security base is
                // returned, which may itself be null.
                if (rangoSalarioBase is null)
                    return rangoDevengados;

                // Returns the row with the higher PorcentajeEmpleado, and ties go to the
                // social-security-base row. For example, with a minimum of 1000000, a base of
                // 5000000 (5.0) and a salary of 4500000 (4.5), the 4.5 row wins only if its
                // employee percentage is strictly higher.
                return rangoDevengados is null || rangoSalarioBase.PorcentajeEmpleado > rangoDevengados.PorcentajeEmpleado ? rangoSalarioBase : rangoDevengados;
            }
        }

        private class NovedadScope
        {
            public EvvaRex_NM_Novedades novedad;
            public DapperContext context;

            /// <summary>
            /// A novelty flagged with inconsistencies is neither inserted nor updated. An Id of
            /// zero selects insert, and any other Id selects update.
            /// </summary>
            internal async Task GuardarAsync()
            {
                if (!novedad.EstadoValidar.TieneInconsistencias)
                {
                    if (novedad.Id == 0)
                        await InsertarAsync();
                    else await ActualizarAsync();
                }
            }

            internal async Task InsertarAsync()
            {
                await context.InsertAsync(novedad);
                novedad.AddToRefreshList("Id");
            }

            internal async Task ActualizarAsync()
            {
                await context.UpdateAsync(novedad);
            }
        }

        private class CicloScope
        {
            public Merlin_nm_CiclosDeNomina instance;
        }

        private class ClaveCicloScope
        {
            public decimal claveCiclo;
        }

        private class ConsultaScope
        {
            public DapperContext dpCx;
        }

        /// <summary>
        /// The novedades list must be created by the caller, because each Cargar method only
        /// appends to it. The four load methods cover disjoint date relations, so calling each once
        /// adds every overlapping novelty exactly once. Calling one method twice adds its results
        /// twice.
        /// </summary>
        private class NovedadesCicloScope
        {
            public Merlin_nm_CiclosDeNomina ciclo;
            public List<EvvaRex_NM_Novedades> novedades;
            public ConsultaScope consultaScope;

            internal async Task CargarNovedadesEnCicloAsync()
            {
                // Novelties lying wholly inside the cycle, with both bounds inclusive, are tagged
                // IniAndFin.
                List<EvvaRex_NM_Novedades> novedadesEnCiclo = await consultaScope.dpCx.Select<EvvaRex_NM_Novedades>()
                .Where(x => x.FechaHoraInicial >= ciclo.DatFechaIni && x.FechaHoraFinal <= ciclo.DatFechaFin)!
                .ToListAsync();
                AgregarNovedades(novedadesEnCiclo, ModoCalculoEnCiclo.IniAndFin);
            }

            internal async Task CargarNovedadesFinalizanEnCicloAsync()
            {
                // Novelties that start before the cycle and end within it, inclusive, are tagged
                // Fin.
                List<EvvaRex_NM_Novedades> novedadesFinalizanEnCiclo = await consultaScope.dpCx
                .Select<EvvaRex_NM_Novedades>()
                .Where("(FechaHoraInicial < @DatFechaIni) and (FechaHoraFinal >= @DatFechaIni and FechaHoraFinal <= @DatFechaFin)")
                .AddParameter("DatFechaIni", ciclo.DatFechaIni)
                .AddParameter("DatFechaFin", ciclo.DatFechaFin)
                .ToListAsync();
                AgregarNovedades(novedadesFinalizanEnCiclo, ModoCalculoEnCiclo.Fin);
            }

            internal async Task CargarNovedadesComienzanEnCicloAsync()
            {
                // Novelties that start within the cycle, inclusive, and end after it are tagged
                // Inicio.
                List<EvvaRex_NM_Novedades> novedadesComienzanEnCiclo = await consultaScope.dpCx
                .Select<EvvaRex_NM_Novedades>()
                .Where("(FechaHoraInicial >= @DatFechaIni and FechaHoraInicial <= @DatFechaFin) and FechaHoraFinal > @DatFechaFin")
                .AddParameter("DatFechaIni", ciclo.DatFechaIni)
                .AddParameter("DatFechaFin", ciclo.DatFechaFin)
                .ToListAsync();
                AgregarNovedades(novedadesComienzanEnCiclo, ModoCalculoEnCiclo.Inicio);
            }

            internal async Task CargarNovedadesContienenCicloAsync()
            {
                // Novelties that start before the cycle and end after it are tagged IniFin. The
                // strict comparisons keep these apart from the Fin and Inicio results.
                List<EvvaRex_NM_Novedades> novedadesContienenCiclo = await consultaScope.dpCx.Select<EvvaRex_NM_Novedades>().
                Where(x => x.FechaHoraInicial < ciclo.DatFechaIni && x.FechaHoraFinal > ciclo.DatFechaFin).ToListAsync();
                AgregarNovedades(novedadesContienenCiclo, ModoCalculoEnCiclo.IniFin);
            }

            /// <summary>
            /// Stamps the mode on each novelty before appending it. An empty list leaves novedades
            /// unchanged.
            /// </summary>
            internal void AgregarNovedades(List<EvvaRex_NM_Novedades> novs, ModoCalculoEnCiclo modo)
            {
                if (novs.Count() > 0)
                {
                    novs.ForEach(n => n.ModoCalculoEnCiclo = modo);
                    novedades.AddRange(novs);
                }
            }
        }

        private class TiempoLaboradoScope
        {
            public NominaDocument document;

            /// <summary>
            /// Processes contracts one after another, in list order. Each call receives the full
            /// novelty list, not one filtered by contract.
            /// </summary>
            internal async Task GenerarSecuencialAsync(DapperContext dpCx, List<EvvaRex_NM_Novedades> novedades, List<EvvaRex_NM_Contratos> contratosActivos)
            {
                foreach (EvvaRex_NM_Contratos contrato in contratosActivos)
                {
                    await NominaFuncs.GenerarTiempoLaboradoContratoAsync(document, contrato, novedades, dpCx);
                }
            }

            /// <summary>
            /// Each contract gets only its own novelties. The task returned by
            /// GetTaskGenararTiempoLaboradoContratoAsync is started here, so it must not already be
            /// running, because Task.Start throws InvalidOperationException otherwise. All tasks
            /// share document and dpCx. WhenAll waits for every task and surfaces their exceptions.
            /// </summary>
            internal async Task GenerarParaleloAsync(DapperContext dpCx, List<EvvaRex_NM_Novedades> novedades, List<EvvaRex_NM_Contratos> contratosActivos)
            {
                List<Task> tareas = new();
                foreach (EvvaRex_NM_Contratos contrato in contratosActivos)
                {
                    Task t = NominaFuncs.GetTaskGenararTiempoLaboradoContratoAsync(document, contrato,
                        novedades.Where(x => x.IdContrato == contrato.Id).ToList(), dpCx);
                    tareas.Add(t);
                    t.Start();
                }
                await Task.WhenAll([.. tareas]);
            }
        }

        private class TurnosContratoScope
        {
            public EvvaRex_NM_Contratos contrato;
            public NominaDocument document;
            public DapperContext? context;

            /// <summary>
            /// The later of hiring date and cycle start. For example, a hire on the 10th in a cycle
            /// starting on the 1st gives the 10th.
            /// </summary>
            internal DateTime GetFechaInicial()
            {
                return contrato.FechaIngreso < document.Ciclo.DatFechaIni ? document.Ciclo.DatFechaIni : contrato.FechaIngreso;
            }

            /// <summary>
            /// The cycle end when there is no retirement date. Otherwise it is the earlier of cycle
            /// end and retirement date.
            /// </summary>
            internal DateTime GetFechaFinal()
            {
                return contrato.FechaRetiro is null ? document.Ciclo.DatFechaFin :
                                                                                                document.Ciclo.DatFechaFin < contrato.FechaRetiro.Value ?
                                                                                                document.Ciclo.DatFechaFin :
                                                                                                contrato.FechaRetiro.Value;
            }

            /// <summary>
            /// Returns null without inserting anything when the tercero has no shift for the
            /// computed day. Otherwise the shift's start and end times are combined with fecha for
            /// both the entry/exit times and the shift bounds, and the row is inserted.
            /// </summary>
            internal async Task<Merlin_Nm_TurnosTrabajados?> CrearTurnoTrabajadoAsync(DateTime fecha)
            {
                using DapperContext dpCx = QtoCx.Clone(context!);
                Merlin_Nm_TurnosTrabajados? registro = new()
                {
                    DatFechaIngreso = fecha,
                    NumIdContrato = contrato.IdTercero
                };
                int idDiaRegistro = await GetIdDiaRegistroAsync(fecha);
                Merlin_NM_Turnos? turno = await GetTurnoByTerceroDia(contrato.IdTercero, idDiaRegistro, dpCx);
                if (turno == null)
                    return null;

                registro.DatFechaIngreso = DateExtensions.AsignarFecha(turno.DatHoraInicial, fecha);
                registro.DatFechaSalida = DateExtensions.AsignarFecha(turno.DatHoraFinal, fecha);
                registro.DatHoraInicialTurno = DateExtensions.AsignarFecha(turno.DatHoraInicial, fecha);
                registro.DatHoraFinalTurno = DateExtensions.AsignarFecha(turno.DatHoraFinal, fecha);
                registro.IntIdTurnoAsignado = turno.IntIdTurno;
                registro.NumDiaCiclo = idDiaRegistro;
                await dpCx.InsertAsync(registro);
                return registro;
            }

            /// <summary>
            /// The default day index comes from DayOfWeekNomina. When the cached parameter
            /// IntIdMetodoAsignacionTurnos equals 1, the index is instead the day's position in the
            /// cycle. For example, a cycle starting on the 1st and a fecha on the 3rd give DATEDIFF
            /// 2 + 1 = 3. Positions beyond GetDiasCiclo reset to 1, and First() throws if the cycle
            /// row is not found.
            /// </summary>
            internal async Task<int> GetIdDiaRegistroAsync(DateTime fecha)
            {
                using DapperContext dpCx = QtoCx.Clone(context!);
                int idDiaDeRegistroDelTercero = fecha.DayOfWeekNomina();
                var metodoAsignacionTurnos = await CacheInfo.Cache.GetParmAsync<int>("IntIdMetodoAsignacionTurnos", dpCx);
                if (metodoAsignacionTurnos == 1)
                {
                    idDiaDeRegistroDelTercero = (await dpCx.QueryAsync<int>("SELECT DATEDIFF(day, DatFechaIni, @p_DatFechaIngreso)+1 FROM Merlin_nm_CiclosDeNomina WHERE IntIdCiclo = @m_IntIdCiclo", new { p_DatFechaIngreso = fecha, m_IntIdCiclo = document.Ciclo!.IntIdCiclo }))
                        .First();
                    idDiaDeRegistroDelTercero = idDiaDeRegistroDelTercero > GetDiasCiclo(document.Ciclo!) ? 1 : idDiaDeRegistroDelTercero;
                }
                return idDiaDeRegistroDelTercero;
            }
        }

        private partial class TipoContratoScope
        {
            public bool save;
            public EvvaRex_NM_TiposDeContrato tipoContrato;
            public DapperContext context1;
            public EvvaRex_NM_TiposDeContrato tc;
        }
    }
}
