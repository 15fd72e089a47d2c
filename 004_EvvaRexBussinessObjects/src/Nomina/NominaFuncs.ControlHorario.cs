/*
 * Works out the worked minutes of a group of access-control shift records, checks the group and
 * runs the access-control rules on it, and turns a shift's worked time into payroll detail lines.
 * CalcularNecesidadesControlDeAccesoAsync computes the minutes first, then marks each shift
 * processed and can write the changed columns back. ProcesarHorasTrabajadasAsync stops early on
 * records with unresolved inconsistencies and otherwise runs every rule loaded from the database
 * against the group. GetDiasNoLaboradosAsync counts the owed working days of the cycle that have
 * no clock-in. ClasificarTiempoTrabajado splits a shift's time into ordinary, daytime-overtime and
 * night-overtime minutes and adds each to a detail line found or created by GetDetalleConcepto.
 */
using Dapper;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using static EvvaRex.Modelos.Shared.Base.BaseModel;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        #region control de horario
        public static async Task CalcularNecesidadesControlDeAccesoAsync(GrupoDeRegistros grupo, DapperContext dpCx, bool saveToDb)
        {
            // Must run before the loop, because the adjusted dates and minute fields saved below
            // are the values this call sets.
            CalcularMinutosTrabajados(grupo, dpCx);
            foreach (var turno in grupo.RegistrosControlDeAccceso)
            {
                turno.BitProcesado = true;
                // Without saveToDb only the in-memory flag changes. With it, the update is limited
                // to the listed members, so the row's other columns are left as they are.
                if (saveToDb)
                    await dpCx.UpdateAsync(turno, turno.GetMemberNames(g => new
                    {
                        g.DatFechaIngreso_Ajustada,
                        g.DatFechaSalida_Ajustada,
                        g.BitProcesado,
                        g.NumMinutosTrabajados,
                        g.NumMinutosLlegadaTarde,
                        g.NumMinutosSalidaTemprano,
                        g.MinutosExtra
                    }));
            }
        }
        public static async Task<bool> ProcesarHorasTrabajadasAsync(GrupoDeRegistros grupo, List<Merlin_Nm_TurnosTrabajados> registros, IValidable validable, DapperContext context)
        {
            // A record blocks processing only if it has inconsistencies, has no manual adjustment
            // code, and is not flagged just because another record failed. This keeps one bad
            // record from also being reported through the records it affected.
            var error = registros
                .Where(x => x.EstadoValidar.TieneInconsistencias && !x.CodigoAjusteManual.HasValue
                    && !x.EstadoValidar.HasError(Errors.NOMINA_OtroRegistroControlAccesoPresentaErrores))
                .ToList();
            // Every blocking record is reported on validable with its id and its validation text
            // before returning false.
            foreach (var reg in error)
            {
                validable.EstadoValidar.HandleError(true, Errors.NOMINA_RegistroControlAccesoConInconsistencias, new object[] { reg.NumIdTurnoTrabajado, reg.EstadoValidar.ToString() });
            }
            if (error.Any()) { return false; }

            // no se deben procesar registros que presentaron errores
            if (!grupo.EstadoValidar.TieneInconsistencias)
            {
                List<ReglaControlDeAcceso> reglas = await GetReglasControlDeAcceso(context);
                foreach (var regla in reglas)
                {
                    // A rule that throws is recorded as an inconsistency under the rule's id and
                    // the loop goes on with the next rule, so the method still returns true.
                    try
                    {
                        // reglas async primero
                        if (regla.EsAplicableAsync is not null)
                            await regla.EsAplicableAsync(grupo);

                        // A rule may set both delegates; the async one has already run by this
                        // point.
                        if (regla.EsAplicable is not null)
                            regla.EsAplicable(grupo);
                    }
                    catch (Exception ex)
                    {
                        grupo.EstadoValidar.AddInconsistencia("", $"{regla.Id}", ex);
                    }
                }
                return true;
            }
            // Reached when the group already had inconsistencies, so no rule runs.
            return false;
        }
        #endregion control de horario

        #region liquidacion por control de acceso
        private static async Task<int> GetDiasNoLaboradosAsync(NominaDocument nominaDoc, NominaIndividual nomina, DapperContext dpCx)
        {
            int diasCiclo = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetParmAsync<int>("NumDiasCicloNomina", dpCx, false);
            // The cycle's holidays and Sundays are taken off the cycle, a holiday on a Sunday
            // once. Example: a 30-day cycle with 1 holiday and 4 Sundays gives 25 days the worker
            // had to work.
            int diasDebidoTrabajar = diasCiclo - nominaDoc.Festivos.Count(f => f.Between(nominaDoc.Ciclo.DatFechaIni.TruncTime(), nominaDoc.Ciclo.DatFechaFin) && !nominaDoc.Dominicales.Contains(f)) - nominaDoc.Dominicales.Count;
            // Days are counted on the truncated adjusted clock-in date, so several shifts that
            // start on the same day count once. A shift that ends after midnight counts only for
            // its start day. Days on holidays or Sundays are not counted, as they are not owed.
            int diasConControlDeAcceso = nomina.RegistrosControlDeAcceso.Select(s => s.DatFechaIngreso_Ajustada.TruncTime()).Where(d => !nominaDoc.Festivos.Contains(d) && !nominaDoc.Dominicales.Contains(d)).Distinct().Count();
            // Example: with 25 owed days and clock-ins on 22 distinct owed days, 3 days are
            // returned.
            int diasNoLaborados = diasDebidoTrabajar - diasConControlDeAcceso;
            return diasNoLaborados;
        }

        private static EvvaRex_NM_Nomina GetDetalleConcepto(NominaDocument document, NominaIndividual nomina, EvvaRex_NM_ConceptosDeNomina conceptoRequerido)
        {
            // Detail lines are matched by concept id, so repeated calls for the same concept
            // return the same line and minutes accumulate on it.
            var detalle = nomina.Detallado.FirstOrDefault(x => x.EvvaRex_NM_ConceptosDeNomina.Id == conceptoRequerido.Id);
            if (detalle == null)
            {
                detalle = new EvvaRex_NM_Nomina()
                {
                    EvvaRex_NM_ConceptosDeNomina = conceptoRequerido,
                    IdCiclo = document.Ciclo.NumClaveCiclo,
                    IdConcepto = conceptoRequerido.Id,
                    IdNovedad = null,
                    IdDeduccion = null,
                    ValorUnitario = GetSalarioBasicoHora(document, nomina),
                    Porcentaje = conceptoRequerido.PorcentajeEmpleador
                };
                // The handler is attached only when the line is created, so each line is
                // subscribed once.
                detalle.PropertyChanged += TmpLiq_PropertyChanged;
                nomina.Detallado.Add(detalle);
            }
            return detalle;
        }

        private static void ClasificarTiempoTrabajado(NominaDocument document, NominaIndividual nomina, List<EvvaRex_NM_ConceptosDeNomina> conceptosAplicables,
            Merlin_Nm_TurnosTrabajados registro, InfoRegistroParaClasificar info)
        {
            var matrizTiempoTrabajado = GetMatrizTiempoTrabajado(document, info);
            var basicoMes = nomina.SalarioBasico;
            // First throws if the contract's type is not in the document's contract types.
            var horasBase = document.TiposDeContrato.Where(x => x.Id == nomina.Contrato.IdTipoContrato).First().HorasBaseMes;

            // horas ordinarias, limitadas a lo esperado en el turno
            decimal minutosOrdinarios = matrizTiempoTrabajado.Where(x => !x.TiempoExtra).Sum(s => s.Minutos);
            // Ordinary minutes count only when the shift has an assigned turn and are capped at
            // the expected turn minutes. Example: 500 non-overtime minutes with 480 expected gives
            // 480; without an assigned turn it gives 0.
            decimal minutosOrdinariosTurno = registro.IntIdTurnoAsignado.HasValue
                ? minutosOrdinarios < info.MinutosEsperadosTurno ? minutosOrdinarios : info.MinutosEsperadosTurno
                : 0;
            if (minutosOrdinariosTurno > 0)
            {
                // First throws if no applicable concept covers ordinary hours.
                var detalle = GetDetalleConcepto(document, nomina, conceptosAplicables.Where(x => x.AplicaHorasOrdinarias).First());
                detalle.MinutosCalculados += minutosOrdinariosTurno;
                // The value is recomputed from the accumulated minutes each time, so the line
                // reflects every shift classified so far.
                CalcularValorHorasConcepto(detalle, basicoMes, horasBase);
            }

            // horas extras diurnas
            decimal minutosExtraDiurna = matrizTiempoTrabajado.Where(x => x.Tipo == TipoHorario.ExtraDiurna).Sum(s => s.Minutos);
            if (minutosExtraDiurna > 0)
            {
                // Daytime overtime goes to a concept for overtime in daytime hours that is not the
                // holiday variant.
                var detalle = GetDetalleConcepto(document, nomina, conceptosAplicables.Where(x => x.AplicaHorasExtras && x.AplicableEnHorarioDiurno && !x.AplicableEnFestivo).First());
                detalle.MinutosCalculados += minutosExtraDiurna;
                CalcularValorHorasConcepto(detalle, basicoMes, horasBase);
            }

            // horas extras nocturnas
            decimal minutosExtraNocturna = matrizTiempoTrabajado.Where(x => x.Tipo == TipoHorario.ExtraNocturna).Sum(s => s.Minutos);
            if (minutosExtraNocturna > 0)
            {
                // Night overtime goes to a concept for overtime in night hours that is not the
                // holiday variant.
                var detalle = GetDetalleConcepto(document, nomina, conceptosAplicables.Where(x => x.AplicaHorasExtras && x.AplicableEnHorarioNocturno && !x.AplicableEnFestivo).First());
                detalle.MinutosCalculados += minutosExtraNocturna;
                CalcularValorHorasConcepto(detalle, basicoMes, horasBase);
            }
        }
        #endregion liquidacion por control de acceso
    }
}
