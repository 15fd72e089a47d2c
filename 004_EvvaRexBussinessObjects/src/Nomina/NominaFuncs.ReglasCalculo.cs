/*
 * Builds payroll calculation rules as ReglaCalculoConcepto objects. Each rule's delegate receives
 * the payroll document, the employee payroll, the concept, the novelty and the deduction, adds a
 * concept through AgregarConcepto, and in four of the six rules raises nomina.Devengado. The
 * Sunday, holiday and risk-percentage rules run synchronously through Calcular, while the
 * incapacity and transport rules read data through a DapperContext in CalcularAsync. Two
 * maintenance routines work on a value from Cx.Clone: one rewrites the electronic-payroll period
 * of every payroll cycle, and the other prunes a third party's shift rows.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DocumentFormat.OpenXml.Wordprocessing;

namespace EvvaRex.BussinessObjects.Nomina
{
	public static partial class NominaFuncs
	{
		/// <summary>
		/// Multiplies the count of doc.Dominicales by horasDia and by the hourly base salary. For
		/// example, 2 Sundays at 8 hours and 10,000 an hour give 160,000, 960 minutes and 16 hours.
		/// When the list is empty, nothing is added.
		/// </summary>
		public static ReglaCalculoConcepto GetReglaParaCalculoHorasDominicales(ReglasCalculoConceptos regla, decimal horasDia)
		{
			return new ReglaCalculoConcepto
			{
				IdRegla = regla,
				Calcular = (doc, nomina, concepto, novedad, deduccion) =>
				{
					if (doc.Dominicales.Count() > 0)
					{
						decimal salarioBasicoHora = GetSalarioBasicoHora(doc, nomina);
						var tmpConcepto = AgregarConcepto(concepto, nomina, doc, doc.Dominicales.Count() * horasDia * salarioBasicoHora);
						tmpConcepto.MinutosCalculados = 60 * horasDia * doc.Dominicales.Count;
						tmpConcepto.CantidadHoras = horasDia * doc.Dominicales.Count;
						nomina.Devengado += tmpConcepto.Valor;
					}
				}
			};
		}       

		/// <summary>
		/// Same computation as the Sunday rule, but over doc.Festivos. One holiday at 8 hours and
		/// 10,000 an hour adds 80,000 to Devengado.
		/// </summary>
		public static ReglaCalculoConcepto GetReglaParaCalculoHorasFestivos(ReglasCalculoConceptos regla, decimal horasDia)
		{
			return new ReglaCalculoConcepto
			{
				IdRegla = regla,
				Calcular = (doc, nomina, concepto, novedad, deduccion) =>
				{
					if (doc.Festivos.Count() > 0)
					{
						decimal salarioBasicoHora = GetSalarioBasicoHora(doc, nomina);
						var tmpConcepto = AgregarConcepto(concepto, nomina, doc, doc.Festivos.Count() * horasDia * salarioBasicoHora);
						tmpConcepto.MinutosCalculados = 60 * horasDia * doc.Festivos.Count;
						tmpConcepto.CantidadHoras = horasDia * doc.Festivos.Count;
						nomina.Devengado += tmpConcepto.Valor;
					}
				}
			};
		}

		/// <summary>
		/// Charges the risk level's percentage on earnings, so the result depends only on the
		/// Devengado built up by rules that ran before it.
		/// </summary>
		public static ReglaCalculoConcepto GetReglaParaCalculoPorcentajeDevengado(ReglasCalculoConceptos regla)
		{
			return new ReglaCalculoConcepto
			{
				IdRegla = regla,
				Calcular = (doc, nomina, concepto, novedad, deduccion) =>
				{
					// First throws if no cargo matches the contract's IdCargo, and the next line
					// throws if the cargo's risk level is absent.
					var cargo = doc.Cargos.Where(x => x.Id == nomina.Contrato.IdCargo).First();
					var nivelesDeRiesgo = doc.NivelesDeRiesgoLaboral.Where(x => x.Id == cargo.IdNivelDeRiesgo).First();

					// Porcentaje is a whole-number percent: 0.522 on a Devengado of 2,000,000
					// gives 10,440. This amount is not added back to Devengado.
					var tmpConcepto = AgregarConcepto(concepto, nomina, doc, (nomina.Devengado) * (nivelesDeRiesgo.Porcentaje / 100));
				}
			};
		}

        public static ReglaCalculoConcepto GetReglaParaCalculoIncapacidadesLaborales(ReglasCalculoConceptos regla, DapperContext dpCx)
        {
            return new ReglaCalculoConcepto
            {
                IdRegla = regla,
                CalcularAsync = async (doc, nomina, concepto, novedad, deduccion) =>
                {
                    (decimal, decimal) valor = await NominaFuncs.GetValorIncapacidadLaboralOProfesional(nomina.Contrato, novedad.Cantidad, dpCx);
                    // Item2 of the tuple is the money value and Item1 is stored as minutes.
                    // Reading novedad.Cantidad requires a non-null novelty.
                    var tmpConcepto = AgregarConcepto(concepto, nomina, doc, valor.Item2);
                    tmpConcepto.MinutosCalculados = valor.Item1;
                    nomina.Devengado += tmpConcepto.Valor;
                }
            };
        }

        public static ReglaCalculoConcepto GetReglaParaCalculoIncapacidadesComun(ReglasCalculoConceptos regla, DapperContext dpCx)
        {
            return new ReglaCalculoConcepto
            {
                IdRegla = regla,
                CalcularAsync = async (doc, nomina, concepto, novedad, deduccion) => {
                    (decimal, decimal) valor = await NominaFuncs.GetValorIncapacidadComun(nomina.Contrato, novedad.Cantidad, dpCx);
                    // Same flow as the work-related incapacity rule, but values come from
                    // GetValorIncapacidadComun.
                    var tmpConcepto = AgregarConcepto(concepto, nomina, doc, valor.Item2);
                    tmpConcepto.MinutosCalculados = valor.Item1;
                    nomina.Devengado += tmpConcepto.Valor;
                }
            };
        }

        public static ReglaCalculoConcepto GetReglaParaCalculoSubsidioTransporte(ReglasCalculoConceptos regla, DapperContext dpCx) {
            return new ReglaCalculoConcepto
            {
                IdRegla = regla,
                CalcularAsync = async (doc, nomina, concepto, novedad, deduccion) => {
                    decimal valorSalarioMinimo = await Cache.GetParmAsync<decimal>("NomSalarioMinimoLegalVigente", dpCx, false);
                    decimal salarioMensual = await NominaFuncs.GetSalarioMensual(nomina.Contrato, doc.Cargos.Where(x => x.Id == nomina.Contrato.IdCargo).First(), dpCx);
                    // With a minimum of 1,000,000, a salary of 12,000,000 passes and a
                    // PorcentajeEmpleador of 4 yields 480,000. Below ten minimums nothing is
                    // added, and Devengado never changes here.
                    if (salarioMensual >= valorSalarioMinimo * 10) { 
                        var tmpConcepto = AgregarConcepto(concepto, nomina, doc, salarioMensual * (concepto.PorcentajeEmpleador / 100));
                    }
                }
            };
        }

        public static async Task AsignarPeriodoDeNominaElectronicaAFechasDeCiclos(DapperContext context)
        {
            // Queries run on the clone, and the finally block disposes it even when a query
            // throws.
            var cx = Cx.Clone(context);
            try
            {
                // Loads every cycle, unfiltered.
                var ciclos = await cx.Select<Merlin_nm_CiclosDeNomina>().ToListAsync();

                foreach (Merlin_nm_CiclosDeNomina ciclo in ciclos)
                {
                    NominaFuncs.AsignarPeriodoReporteNominaElectronica(ciclo);

                    // Writes only the PeriodoReporteNominaElectronica column, with one update per
                    // cycle.
                    await cx.UpdateAsync(ciclo, ciclo.GetMemberNames(g => new { g.PeriodoReporteNominaElectronica }));
                }
            }
            finally
            {
                if (cx != null)
                    cx.Dispose();
            }
        }

        /// <summary>
        /// Returns no value despite its name; its only effect is a possible delete.
        /// </summary>
        public static async Task GetDiasNominaTercero(decimal idTercero, DapperContext context)
        {
            var cx = Cx.Clone(context);
            try
            {
                int diasNominaEmpresa = await Cache.GetParmAsync<int>("NumDiasCicloNomina", cx, false);
                // Counts the third party's shift rows whose IntIdTerceroTurno exceeds the
                // configured cycle day count.
                int diasNominaTercero = await cx.SelectCount<Merlin_Terceros_TurnosxTercero>().Where<Merlin_Terceros_TurnosxTercero>(x => x.IntIdTerceroTurno > diasNominaEmpresa && x.NumIdTercero == idTercero).FirstOrDefaultAsync<int>();

                // With 30 configured days, the delete runs only when exactly 30 rows lie above 30.
                // A count of 29 or 31 keeps them all.
                if(diasNominaEmpresa == diasNominaTercero)
                {
                    const string sql = "delete from Merlin_terceros_TurnosxTercero " +
                   "   WHERE IntIdTerceroTurno > @DiasNomina AND NumIdTercero = @p_NumIdContrato ";
                    // The p_NumIdContrato parameter receives idTercero.
                    await cx.ExecuteAsync(sql, new { DiasNomina = diasNominaEmpresa, p_NumIdContrato = idTercero });
                }
            }
            finally
            {
                if (cx != null)
                    cx.Dispose();
            }
        }
    }
}
