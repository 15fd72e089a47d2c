using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Tools.Dapper;
using Microsoft.Data.SqlClient;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// Values the worker's line of a concept whose minutes were gathered on the concept itself:
        /// the line takes the concept's minutes and is valued at the worker's hourly rate.
        /// </summary>
        private static void CalcularEmpleado(NominaDocument document, NominaIndividual nomina, IEnumerable<TiempoTrabajado> matrizTiempoTrabajado,
            decimal horasDia, EvvaRex_NM_ConceptosDeNomina concepto)
        {
            var detalle = GetDetalleConcepto(document, nomina, concepto);
            detalle.MinutosCalculados = concepto.MinutosCalculados;
            CalcularEmpleado(document, nomina, matrizTiempoTrabajado, horasDia, detalle);
        }

        /// <summary>
        /// Values a worker's concept line from its minutes: hours × (basic salary / base hours of the
        /// contract type) × the concept's factor.
        /// </summary>
        private static void CalcularEmpleado(NominaDocument document, NominaIndividual nomina, IEnumerable<TiempoTrabajado> matrizTiempoTrabajado,
            decimal horasDia, EvvaRex_NM_Nomina detalle)
        {
            var horasBase = document.TiposDeContrato.First(x => x.Id == nomina.Contrato.IdTipoContrato).HorasBaseMes;
            detalle.CantidadHoras = detalle.MinutosCalculados / 60;
            CalcularValorHorasConcepto(detalle, nomina.SalarioBasico, horasBase);
        }

        /// <summary>
        /// Registers one punch of an imported row: unless it repeats an earlier import or falls too
        /// close to the worker's last punch, it closes the worker's open shift or opens a new one,
        /// and is saved. Its inconsistencies join those of the import.
        /// </summary>
        private static async Task Procesar(IValidable validable, RegistroControlAccesoImportado importado, DapperContext context, DateTime importDate, DateTime perforacion)
        {
            var ter = await TerceroFuncs.GetByIdentificacionAsync(importado.Identificacion, context);
            var registro = new RegistroControlDeAcceso { Identificacion = importado.Identificacion, FechaRegistro = perforacion, ImportedDate = importDate };
            if (!await ValidarDuplicadoImport(registro, ter, context))
            {
                registro.Ciclo = await GetCicloNomimaPorFecha(perforacion, context);
                AbrirTurnoControlAcceso(registro, ter, context);
                await AsignarRegistroAnterior(registro, context);
                await AsignarDatosControlDeAcceso(registro, context);
                await GuardarRegistroControlAcceso(registro, context);
            }
            validable.EstadoValidar.Join(registro.EstadoValidar);
        }

        /// <summary>
        /// Every imported row must carry a date and an identification.
        /// </summary>
        private static Task ValidarEstructuraDeImportacion(List<RegistroControlAccesoImportado> registros, IValidable validable, ProgresoTarea progreso, DapperContext context)
        {
            foreach (var registro in registros)
            {
                validable.EstadoValidar.HandleError(registro.Fecha == default, Errors.NOMINA_RegistroControlDeAccesoSinFecha);
                validable.EstadoValidar.HandleError(registro.Identificacion.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_NoExisteIdentificacion, new object[] { registro.Nombre });
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Classifies the worked time of one group of access records of a worker into the worker's
        /// concept lines (ordinary hours and overtime) against the group's shift; without a shift a
        /// day's ordinary hours are expected.
        /// </summary>
        private static InfoRegistroParaClasificar ClasificarHorasTrabajadas(NominaDocument document, List<EvvaRex_NM_ConceptosDeNomina> conceptosAplicables,
            List<Merlin_Nm_TurnosTrabajados> registros, decimal horasDia)
        {
            var registro = registros.First();
            var nomina = document.DetalleLiquidado.First(x => x.IdTercero == registro.NumIdContrato);
            var turno = registro.Merlin_NM_Turnos;
            var info = new InfoRegistroParaClasificar
            {
                RegistrosIncluidos = registros,
                Turno = turno,
                MinutosEsperadosTurno = turno == null ? horasDia * 60
                    : (decimal)DateExtensions.MinutesBetweenDates(turno.DatHoraInicial, DateExtensions.AsignarHora(turno.DatHoraInicial, turno.DatHoraFinal).AddDays(turno.DiasPosterioresParaHoraFinal)),
            };
            ClasificarTiempoTrabajado(document, nomina, conceptosAplicables, registro, info);
            return info;
        }

        /// <summary>
        /// The employer's occupational-risk contribution: the worker's earnings so far at the
        /// percentage of the risk level of the worker's position.
        /// </summary>
        private static async Task CalcularDevengadosPorRiesgos(NominaDocument document, NominaIndividual nomina, DapperContext context)
        {
            var concepto = document.ConceptosDeNomina.FirstOrDefault(x => x.Id == (int)ConceptosNominaSys.AporteEmpleadorXRiesgosLaborales)
                ?? await GetConceptoNominaByIdAsync(ConceptosNominaSys.AporteEmpleadorXRiesgosLaborales, context);
            if (concepto == null) return;
            GetReglaParaCalculoPorcentajeDevengado((ReglasCalculoConceptos)concepto.IdReglaCalculo).Calcular(document, nomina, concepto, null, null);
        }

        /// <summary>
        /// The concepts that the worker's contract type carries every period and that are worked out
        /// by a calculation rule: earnings first, then the rest, as each rule values them.
        /// </summary>
        private static async Task AplicarConceptosPeriodicos(NominaDocument document, NominaIndividual nomina, DapperContext context)
        {
            var horasDia = await GetHorasDia(nomina.Contrato.IdTipoContrato, context);
            var conceptos = document.ConceptosPorTipoDeContrato
                .Where(x => x.IdTipoContrato == nomina.Contrato.IdTipoContrato && x.IdMetodoCalculo == 1)
                .Select(x => GetConceptoAUsar(document, nomina, x)).Where(x => x != null)
                .OrderBy(x => x.Devengado ? 0 : 1).ToList();
            foreach (var concepto in conceptos)
            {
                var regla = GetReglaParaCalculo((ReglasCalculoConceptos)concepto.IdReglaCalculo, horasDia, (SqlConnection)context.Cx);
                if (regla is null) continue;
                if (regla.CalcularAsync is not null) await regla.CalcularAsync(document, nomina, concepto, null, null);
                regla.Calcular?.Invoke(document, nomina, concepto, null, null);
            }
        }

        /// <summary>
        /// The start date of the payroll cycle that holds the date; the date itself when no cycle holds it.
        /// </summary>
        private static async Task<DateTime> GetFechaInicioCiclo(DateTime fecha, DapperContext context) =>
            (await GetCicloNomimaPorFecha(fecha, context))?.DatFechaIni ?? fecha;

        /// <summary>
        /// The group of records of a worker's entry: its own group, else the first group found among
        /// the worker's entries.
        /// </summary>
        private static decimal? GetGrupoRegistros(List<Merlin_Nm_TurnosTrabajados> turnos, Merlin_Nm_TurnosTrabajados turno) =>
            turno.IntIdGrupoDeRegistros ?? turnos.Where(x => x.NumIdContrato == turno.NumIdContrato && x.IntIdGrupoDeRegistros != null)
                .Select(x => x.IntIdGrupoDeRegistros).FirstOrDefault();

        /// <summary>How shifts are assigned to a worker: the company's assignment method and the days of its payroll cycle.</summary>
        public class ConfiguracionTurnosTercero
        {
            public int IntMetodoAsignacionTurno { get; set; }
            public int IntNumeroDiasCiclo { get; set; }
        }

        /// <summary>
        /// The time-payroll settings that apply to a worker (the company parameters IntIdMetodoAsignacionTurnos and
        /// NumDiasCicloNomina); null when the worker does not exist.
        /// </summary>
        public static async Task<ConfiguracionTurnosTercero> GetPermisoTerceroConfigAsync(decimal idTercero, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            if (await TerceroFuncs.GetByIdAsync<Merlin_Contratos>(idTercero, dpCx) == null) return null;
            return new ConfiguracionTurnosTercero
            {
                IntMetodoAsignacionTurno = await CacheInfo.Cache.GetParmAsync<int>("IntIdMetodoAsignacionTurnos", dpCx),
                IntNumeroDiasCiclo = await CacheInfo.Cache.GetParmAsync<int>("NumDiasCicloNomina", dpCx),
            };
        }

        /// <summary>A run of cycle days (first and last) that have no shift of their own.</summary>
        private class IntervalDayBreak
        {
            public uint Antes { get; private set; }
            public uint Despues { get; private set; }

            public IntervalDayBreak(uint antes, uint despues)
            {
                Antes = antes;
                Despues = despues;
            }

            /// <summary>The run reaches the given day.</summary>
            public void Incrementar(uint dia) => Despues = dia;
        }
    }
}
