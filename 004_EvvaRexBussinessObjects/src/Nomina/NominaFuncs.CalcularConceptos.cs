/*
 * Computes the concepts of one employee's payroll for a cycle. CalcularConceptosAsync first keeps
 * only the worked-time rows inside the cycle dates and sums their minutes per TipoHorario. For
 * each type with minutes, it adds them to the concept whose overtime, surcharge, day/night and
 * holiday flags match, then passes that concept to CalcularEmpleado. It then runs the rules of the
 * concepts tied to the contract type, accrued ones first, and finally the rules of the cycle's
 * novedades for this contract. GetReglaParaCalculo turns a rule id into delegates that append
 * values through AgregarConcepto and may raise nomina.Devengado.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using Dapper;
using Microsoft.Data.SqlClient;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// Loads the shift by id and, only when it exists, sets Festivo from its TipoDia, copies
        /// Nocturno and clears DiaNoLaboral; an unknown id leaves info unchanged.
        /// </summary>
        private static async Task SetInfoTurno(InfoRegistroParaClasificar info, int idTurno, SqlConnection dpCx)
        {
            var repo = new TurnosRepositorio(dpCx);
            var dtz = await repo.GetTurnoById(idTurno);
            if (dtz is not null)
            {
                info.Festivo = dtz.TipoDia == TipoDia.Festivo;
                info.Nocturno = dtz.Nocturno;
                info.DiaNoLaboral = false;
            }
        }

        /// <summary>
        /// Expects document.Ciclo and nomina.Contrato to be set, since both are dereferenced
        /// without checks; the matched concepts have MinutosCalculados changed as the method runs.
        /// </summary>
        public static async Task CalcularConceptosAsync(NominaDocument document, NominaIndividual nomina, List<TiempoTrabajado> matrizTiempoTrabajado, SqlConnection dpCx)
        {
            // Length of the entry/exit span in hours, e.g. 07:00 to 15:30 gives 8.5; the Novedad
            // rules use it as the hours in a day.
            var horasDia = (decimal)(nomina.FechaSalida - nomina.FechaIngreso).TotalHours;

            var conceptos = document.ConceptosPorTipoDeContrato.Where(x => x.IdTipoContrato == nomina.Contrato.IdTipoContrato);
            // Keeps the payroll concepts whose Id appears among the concepts for the employee's
            // contract type.
            var conceptosAplicables = document.ConceptosDeNomina.Where(x => conceptos.Select(x => x.IdConcepto).Contains(x.Id)).ToList();
            // Comparing .Date on both sides ignores times, and both cycle bounds are inclusive;
            // the query is not materialized, so every Sum below filters the list again.
            var matrizTiempoTrabajadoTotalFecha = matrizTiempoTrabajado.Where(x => x.DatFecha.Date >= document.Ciclo.DatFechaIni.Date && x.DatFecha.Date <= document.Ciclo.DatFechaFin.Date);
            // Nothing is assigned when no minutes fall inside the cycle dates, and the per-type
            // sums below count only the days inside the cycle.
            if (matrizTiempoTrabajadoTotalFecha.Sum(x => x.Minutos) > 0)
            {
                // First throws when no applicable concept lacks both the overtime and the
                // surcharge flag. This value is assigned rather than added, unlike the adjustments
                // below.
                var horaNormal = conceptosAplicables.First(x => !x.AplicaHorasExtras && !x.AplicaRecargos);
                horaNormal.MinutosCalculados = matrizTiempoTrabajadoTotalFecha.Where(x => x.Tipo == TipoHorario.Normal).Sum(x => x.Minutos);

                CalcularEmpleado(document, nomina, matrizTiempoTrabajadoTotalFecha, horasDia, horaNormal);
            }

            #region calcular recargo y horas extrad.

            // Ajuste (diurno/nocturno): buscar concepto que aplique al tipo de hora (nocturno/diurno/extra)
            if (matrizTiempoTrabajadoTotalFecha.Sum(x => x.Minutos) > 0)
            {
                // Each block below sums one TipoHorario and only picks a concept when that sum is
                // positive, so a contract type without a matching concept fails only when those
                // minutes exist.
                var extraOrdNocturna = matrizTiempoTrabajadoTotalFecha.Where(x => x.Tipo == TipoHorario.ExtraOrdinariaNocturna).Sum(x => x.Minutos);
                if (extraOrdNocturna > 0)
                {
                    var adic = conceptosAplicables.First(x => x.AplicaHorasExtras && x.AplicableEnHorarioNocturno && !x.AplicableEnFestivo);
                    adic.MinutosCalculados += extraOrdNocturna;
                    CalcularEmpleado(document, nomina, matrizTiempoTrabajadoTotalFecha, horasDia, adic);
                }
            }

            // Ajuste (diurno/nocturno): buscar concepto que aplique al tipo de hora (nocturno/diurno/extra)
            if (matrizTiempoTrabajadoTotalFecha.Sum(x => x.Minutos) > 0)
            {
                var ordDominical = matrizTiempoTrabajadoTotalFecha.Where(x => x.Tipo == TipoHorario.DominicalFestivoOrdinaria).Sum(x => x.Minutos);
                if (ordDominical > 0)
                {
                    // Minutes are added to whatever GetDetalleConcepto returns for the matched
                    // concept, not to the list entry itself.
                    var adic = GetDetalleConcepto(document, nomina, conceptosAplicables.First(x => x.AplicaHorasExtras && x.AplicableEnHorarioDiurno && x.AplicableEnFestivo));
                    adic.MinutosCalculados += ordDominical;
                    CalcularEmpleado(document, nomina, matrizTiempoTrabajadoTotalFecha, horasDia, adic);
                }
            }

            if (matrizTiempoTrabajadoTotalFecha.Sum(x => x.Minutos) > 0)
            {
                var recFestivoDiurno = matrizTiempoTrabajadoTotalFecha.Where(x => x.Tipo == TipoHorario.FestivoDiurno).Sum(x => x.Minutos);
                if (recFestivoDiurno > 0)
                {
                    var adic = GetDetalleConcepto(document, nomina, conceptosAplicables.First(x => x.AplicaRecargos && x.AplicableEnHorarioDiurno && x.AplicableEnFestivo));
                    adic.MinutosCalculados += recFestivoDiurno;
                    CalcularEmpleado(document, nomina, matrizTiempoTrabajadoTotalFecha, horasDia, adic);
                }
            }

            // Ajuste (diurno/nocturno): buscar concepto que aplique al tipo de hora (nocturno/diurno/extra)
            if (matrizTiempoTrabajadoTotalFecha.Sum(x => x.Minutos) > 0)
            {
                var extraDominicalNocturna = matrizTiempoTrabajadoTotalFecha.Where(x => x.Tipo == TipoHorario.DominicalFestivoNocturna).Sum(x => x.Minutos);
                if (extraDominicalNocturna > 0)
                {
                    var adic = GetDetalleConcepto(document, nomina, conceptosAplicables.First(x => x.AplicaHorasExtras && x.AplicableEnHorarioNocturno && x.AplicableEnFestivo));
                    adic.MinutosCalculados += extraDominicalNocturna;
                    CalcularEmpleado(document, nomina, matrizTiempoTrabajadoTotalFecha, horasDia, adic);
                }
            }

            // Ajuste (diurno/nocturno): buscar concepto que aplique al tipo de hora (nocturno/diurno/extra)
            if (matrizTiempoTrabajadoTotalFecha.Sum(x => x.Minutos) > 0)
            {
                var recNocturnoOrdinario = matrizTiempoTrabajadoTotalFecha.Where(x => x.Tipo == TipoHorario.Nocturna).Sum(x => x.Minutos);
                if (recNocturnoOrdinario > 0)
                {
                    var adic = GetDetalleConcepto(document, nomina, conceptosAplicables.First(x => x.AplicaRecargos && x.AplicableEnHorarioNocturno && !x.AplicableEnFestivo));
                    adic.MinutosCalculados += recNocturnoOrdinario;
                    CalcularEmpleado(document, nomina, matrizTiempoTrabajadoTotalFecha, horasDia, adic);
                }
            }

            // Ajuste (diurno/nocturno): buscar concepto que aplique al tipo de hora (nocturno/diurno/extra)
            if (matrizTiempoTrabajadoTotalFecha.Sum(x => x.Minutos) > 0)
            {
                var recargoDominicalNocturno = matrizTiempoTrabajadoTotalFecha.Where(x => x.Tipo == TipoHorario.FestivoNocturno).Sum(x => x.Minutos);
                if (recargoDominicalNocturno > 0)
                {
                    var adic = GetDetalleConcepto(document, nomina, conceptosAplicables.First(x => x.AplicaRecargos && x.AplicableEnHorarioNocturno && x.AplicableEnFestivo));
                    adic.MinutosCalculados += recargoDominicalNocturno;
                    CalcularEmpleado(document, nomina, matrizTiempoTrabajadoTotalFecha, horasDia, adic);
                }
            }

            // Ajuste (diurno/nocturno): buscar concepto que aplique al tipo de hora (nocturno/diurno/extra)
            if (matrizTiempoTrabajadoTotalFecha.Sum(x => x.Minutos) > 0)
            {
                // Uses the same predicate as the ExtraOrdinariaNocturna block, so both kinds of
                // minutes end up in the first concept matching it.
                var recNocturnoExtra = matrizTiempoTrabajadoTotalFecha.Where(x => x.Tipo == TipoHorario.NocturnaEextra).Sum(x => x.Minutos);
                if (recNocturnoExtra > 0)
                {
                    var adic = conceptosAplicables.First(x => x.AplicaHorasExtras && x.AplicableEnHorarioNocturno && !x.AplicableEnFestivo);
                    adic.MinutosCalculados += recNocturnoExtra;
                    CalcularEmpleado(document, nomina, matrizTiempoTrabajadoTotalFecha, horasDia, adic);
                }
            }

            #endregion

            #region CONCEPTOS POR TIPO DE CONTRATO

            // Materialized so that both passes below walk the same list.
            var tempConceptos = document.ConceptosPorTipoDeContrato.Where(x => x.IdTipoContrato == nomina.Contrato.IdTipoContrato).ToList();

            // Only method 1 concepts are calculated here; other methods are skipped silently.
            async Task CalcularConceptos(EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato concepto)
            {
                if (concepto.IdMetodoCalculo == 1)
                {
                    var regla = (ReglasCalculoConceptos)concepto.IdReglaCalculo;
                    var conceptoFinal = GetConceptoAUsar(document, nomina, concepto);
                    if (conceptoFinal is not null)
                    {
                        // A concept whose rule is Novedad_Cantidad takes the rule of the resolved
                        // concept instead, so the Novedad_Cantidad delegate itself is not reached
                        // from this path.
                        ReglasCalculoConceptos idReglaAUsar = regla == ReglasCalculoConceptos.Novedad_Cantidad ? (ReglasCalculoConceptos)conceptoFinal.IdReglaCalculo : regla;
                        var reglaCalculo = GetReglaParaCalculo(idReglaAUsar, horasDia, dpCx);
                        // A rule may define both delegates; the async one is awaited before the
                        // sync one runs, and a rule defining neither adds nothing.
                        if (reglaCalculo.CalcularAsync is not null)
                            await reglaCalculo.CalcularAsync(document, nomina, conceptoFinal, null, null);
                        reglaCalculo.Calcular?.Invoke(document, nomina, conceptoFinal, null, null);
                    }
                }
            }

            // Ejecuta primero los conceptos "Devengado == true" y luego "Devengado == false"
            foreach (var concepto in tempConceptos)
            {
                // GetConceptoAUsar resolves again inside CalcularConceptos; concepts it resolves
                // to null are skipped in both passes.
                var conceptoFinal = GetConceptoAUsar(document, nomina, concepto);
                if (conceptoFinal is not null && conceptoFinal.Devengado) await CalcularConceptos(concepto);
            }
            foreach (var concepto in tempConceptos)
            {
                var conceptoFinal = GetConceptoAUsar(document, nomina, concepto);
                if (conceptoFinal is not null && !conceptoFinal.Devengado) await CalcularConceptos(concepto);
            }
            #endregion

            #region CONCEPTOS POR NOVEDADES

            // Loads every novedad of the cycle, then keeps only those of this employee's contract.
            var novedades = await GetNovedadesByCicloAsync(document.Ciclo.NumClaveCiclo, false, new EvvaRex.Tools.Dapper.DapperContext(dpCx));
            foreach (var novedad in novedades.Where(x => x.IdContrato == nomina.Contrato.Id))
            {
                // Uses the concept already attached to the novedad when present, otherwise fetches
                // it by IdConcepto.
                var concepto = novedad.EvvaRex_NM_ConceptosDeNomina ?? await GetConceptoNominaByIdAsync(novedad.IdConcepto, new EvvaRex.Tools.Dapper.DapperContext(dpCx));

                var reglaCalculo = GetReglaParaCalculo((ReglasCalculoConceptos)concepto.IdReglaCalculo, horasDia, dpCx);
                if (reglaCalculo.CalcularAsync is not null)
                    await reglaCalculo.CalcularAsync(document, nomina, concepto, novedad, null);
                reglaCalculo.Calcular?.Invoke(document, nomina, concepto, novedad, null);
            }

            #endregion
        }



        /// <summary>
        /// Builds a new ReglaCalculoConcepto per call; rules not listed return null.
        /// </summary>
        private static ReglaCalculoConcepto GetReglaParaCalculo(ReglasCalculoConceptos regla, decimal horasDia, SqlConnection dpCx)
        {
            return regla switch
            {
                ReglasCalculoConceptos.Lote_AlimentacionEnEspecieQNS => new ReglaCalculoConcepto()
                {
                    IdRegla = regla,
                    Calcular = (doc, nomina, concepto, novedad, deduccion) =>
                    {
                        // Applies the employee percentage to the accrued total reached so far, so
                        // the result depends on which concepts ran before it.
                        AgregarConcepto(concepto, nomina, doc, AplicarPorcentajeEmpleado(nomina.Devengado, concepto));
                    }
                },
                ReglasCalculoConceptos.Lote_AlimentacionEnEspecieOtros => new ReglaCalculoConcepto()
                {
                    IdRegla = regla,
                    Calcular = (doc, nomina, concepto, novedad, deduccion) =>
                    {
                        AgregarConcepto(concepto, nomina, doc, AplicarPorcentajeEmpleador(nomina.Devengado, concepto));
                    }
                },
                ReglasCalculoConceptos.Lote_SiempreUsarValorBase => new ReglaCalculoConcepto()
                {
                    IdRegla = regla,
                    Calcular = (doc, nomina, concepto, novedad, deduccion) =>
                    {
                        AgregarConcepto(concepto, nomina, doc, concepto.ValorBase);
                    }
                },
                ReglasCalculoConceptos.Lote_AuxiliotransporteMinSal => new ReglaCalculoConcepto()
                {
                    IdRegla = regla,
                    Calcular = (doc, nomina, concepto, novedad, deduccion) =>
                    {
                        // Convert.ToInt32 rounds the day count to the nearest integer.
                        var dias = Convert.ToInt32(doc.Ciclo.DatFechaIni.DaysBetweenDates(doc.Ciclo.DatFechaFin, true));
                        // Prorates the base over a 30-day month minus days not worked, e.g.
                        // ValorBase 300000 with 15 days and 2 not worked gives 300000 / 30 * 13 =
                        // 130000.
                        AgregarConcepto(concepto, nomina, doc, concepto.ValorBase / 30 * (dias - nomina.DiasNoLaborados));
                    }
                },
                ReglasCalculoConceptos.Lote_ValorInicialSinAuxTransp => new ReglaCalculoConcepto() { IdRegla = regla },
                ReglasCalculoConceptos.Novedad_Cantidad => new ReglaCalculoConcepto()
                {
                    IdRegla = regla,
                    Calcular = (doc, nomina, concepto, novedad, deduccion) =>
                    {
                        throw new NotImplementedException("NominaFuncs.GetReglaParaCalculo.Calcular(CrearCalculoVacaciones)");
                    }
                },
                ReglasCalculoConceptos.Novedad_Horas => new ReglaCalculoConcepto()
                {
                    IdRegla = regla,
                    Calcular = (doc, nomina, concepto, novedad, deduccion) =>                    {
                        var sbh = GetSalarioBasicoHora(doc, nomina);
                        // um is 1 when UmCantidad is 38 and horasDia otherwise.
                        decimal um = novedad.UmCantidad == 38 ? 1 : horasDia;
                        // Adds the concept with value 0 and records only quantities, e.g. Cantidad
                        // 2 with um 8 gives 960 minutes and 16 hours.
                        var valor = AgregarConcepto(concepto, nomina, doc, 0);
                        valor.MinutosCalculados = 60 * um * novedad.Cantidad;
                        valor.CantidadHoras = um * novedad.Cantidad;
                    }
                },
                ReglasCalculoConceptos.Novedad_NumDias => new ReglaCalculoConcepto()
                {
                    IdRegla = regla,
                    Calcular = (doc, nomina, concepto, novedad, deduccion) =>
                    {
                        var sbh = GetSalarioBasicoHora(doc, nomina);
                        decimal um = novedad.UmCantidad == 38 ? 1 : horasDia;
                        // Value is Cantidad × um × hourly base salary, e.g. Cantidad 2, um 8 and
                        // 5000 per hour give 80000, 960 minutes, 16 hours and CantidadDias 0.25.
                        var valor = AgregarConcepto(concepto, nomina, doc, novedad.Cantidad * um * sbh);
                        valor.MinutosCalculados = 60 * um * novedad.Cantidad;
                        valor.CantidadHoras = um * novedad.Cantidad;
                        valor.CantidadDias = novedad.Cantidad / um;
                        // Raises the accrued total, so any rule that runs afterwards reads the
                        // larger figure.
                        nomina.Devengado += valor.Valor;
                    }
                },
                ReglasCalculoConceptos.Novedad_Embargos => new ReglaCalculoConcepto()
                {
                    IdRegla = regla,
                    Calcular = (doc, nomina, concepto, novedad, deduccion) =>
                    {
                        throw new NotImplementedException("NominaFuncs.GetReglaParaCalculo.Calcular(CrearCalculoPrimaLegal)");
                    }
                },
                _ => null,
            };
        }
    }
}
