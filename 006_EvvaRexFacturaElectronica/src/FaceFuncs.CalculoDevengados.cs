/*
 * Builds parts of an individual payroll document by filtering payroll detail lines by their
 * concept tag. Static helpers collect other deductions and debt into a deductions calculation, and
 * map incapacity concepts to type codes. DevengadosContext holds the document, the basic-salary
 * lines, the earnings detail list and the earnings object, and its methods read and write them.
 * CalculaOtrosDevengadosAsync appends its balancing entry to both the document detail and
 * detDevengados, so any step that runs afterwards and reads those lists also sees that entry.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica
{
	public static partial class FaceFuncs
	{
		/// <summary>
		/// Returns null, not an empty array, when no line has the other-deductions tag. Otherwise
		/// each matching value goes through Round2 separately and stays its own entry, in list
		/// order, without summing.
		/// </summary>
		private static decimal[] ObtenerOtrasDeducciones(ref DeduccionesCalculo c)
		{
			var lstOtrasDeducciones = c.detDeducciones.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDeducciones.OtrasDeducciones).ToList();
			List<decimal> listOtrasDeducciones = lstOtrasDeducciones.Count() == 0 ? null : new();
			if (listOtrasDeducciones != null)
			{
				foreach (var detalle in lstOtrasDeducciones)
				{
					listOtrasDeducciones.Add(Round2(detalle.Valor));
				}
			}
			return listOtrasDeducciones?.ToArray();
		}

		/// <summary>
		/// Deuda is left untouched when no debt line exists. Otherwise all matching values are
		/// summed and Round2 is applied once, to the total.
		/// </summary>
		private static void AsignaDeuda(ref DeduccionesCalculo c)
		{
			var lstDeuda = c.detDeducciones.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDeducciones.Deuda).ToList();
			if (lstDeuda.Count() > 0)
			{
				c.deducciones.Deuda = Round2(lstDeuda.Sum(s => s.Valor));
			}
		}

		/// <summary>
		/// Concept Id 17 maps to the common code, 19 to the labour code and 18 to the professional
		/// code, each parsed from its tag as an int. Any other Id gives 0.
		/// </summary>
		internal static int ObtenerCodigoTipoIncapacidad(EvvaRex_NM_Nomina n)
		{
			if (n.EvvaRex_NM_ConceptosDeNomina.Id == 17)
				return int.Parse(EvvaRexTagsInfo.GetTagInfo(Tags.TipodeIncapacidad.Comun).Codigo);
			else if (n.EvvaRex_NM_ConceptosDeNomina.Id == 19)
				return int.Parse(EvvaRexTagsInfo.GetTagInfo(Tags.TipodeIncapacidad.Laboral).Codigo);
			else if (n.EvvaRex_NM_ConceptosDeNomina.Id == 18)
				return int.Parse(EvvaRexTagsInfo.GetTagInfo(Tags.TipodeIncapacidad.Profesional).Codigo);
			else
				return 0;
		}

		/// <summary>
		/// Returns a new empty list each time, and n is never read.
		/// </summary>
		internal static List<DetalleIncapacidades> ObtenerDetalleIncapacidades(EvvaRex_NM_Nomina n)
		{
			List<DetalleIncapacidades> incapacidades = new();
			return incapacidades;
		}

		private sealed partial class DevengadosContext
		{
			public IFaceDoc doc;
			public List<NominaDetalle> lstBasico;
			public List<NominaDetalle> detDevengados;
			public NominaIndividualTypeDevengados devengados;

			internal async Task CalculaOtrosDevengadosAsync()
			{
				decimal horasBase = await Cache.GetParmAsync<decimal>("NomHorasBaseMes", doc.Context, false);
				OtrosDevengadosCalculo c;
				c.otrosDevengados = NuevoOtrosDevengados();
				c.basico = lstBasico.Where(x => x.Basico).FirstOrDefault();
				decimal horasBasicoEspe = horasBase;
				decimal horasIncapacida = doc.NominaInfo.Detalle.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.Incapacidad).Sum(s => s.Horas);
				decimal horasBasicoReal = doc.NominaInfo.Detalle.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.SalarioBasico).Sum(s => s.Horas);
				// This is the expected monthly hours minus the hours already covered. For example,
				// base 240, basic 200 and incapacity 48 give -8, so HazPorLaCausa receives 8. A
				// positive remainder is ignored.
				decimal horasOtrosConce = horasBasicoEspe - horasBasicoReal - horasIncapacida;

				if (horasOtrosConce < 0) HazPorLaCausa(Math.Abs(horasOtrosConce), ref c);

				if (c.basico != null) HazPorLaCausa(CalculaHorasTurno(c.basico.Horas, doc.NominaInfo.Tercero.HorasTurno), ref c);
				// Only a positive accumulated value is added, so a zero entry never reaches the
				// document.
				if (c.otrosDevengados.Valor > 0)
				{
					doc.NominaInfo.Detalle.Add(c.otrosDevengados);
					detDevengados.Add(c.otrosDevengados);
				}
			}

			/// <summary>
			/// Starts with zero hours and a zero value, and later steps accumulate into Valor.
			/// </summary>
			internal NominaDetalle NuevoOtrosDevengados()
			{
				var otrosDevengados = new NominaDetalle()
				{
					Identificacion = doc.NominaInfo.Tercero.NumeroDocumentoIdentidad,
					CodigoConcepto = "999",
					DescripcionConcepto = "Otros devengados",
					PorcentajeRecargo = 0,
					Porcentaje = 0,
					Horas = 0,
					Valor = 0,
					EsDevengado = true,
					InfoConcepto = EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.OtrosConceptos),
					Basico = false,
					Bitacora = new List<Modelos.Shared.Nomina.Bitacora>(),
					Incapacidades = new List<Modelos.Shared.Nomina.DetalleIncapacidades>(),
				};
				return otrosDevengados;
			}

			internal NominaIndividualTypeDevengadosBasico GeneraDevengadosBasico()
			{
				var devengadosBasico = new NominaIndividualTypeDevengadosBasico();
				var basico = lstBasico.FirstOrDefault(x => x.Basico);
				if (basico != null)
				{
					// Rounds with Math.Round's default to-even rule, so 92/8 = 11.5 gives 12 while
					// 84/8 = 10.5 gives 10.
					devengadosBasico.DiasTrabajados = Math.Round((basico.Horas / doc.NominaInfo.Tercero.HorasTurno), 0).ToString("G0");
					// Sums every line in lstBasico, not only the one flagged Basico.
					devengadosBasico.SueldoTrabajado = Math.Round(lstBasico.Sum(s => s.Valor), 2);
				}
				else
				{
					devengadosBasico.DiasTrabajados = "0";
					devengadosBasico.SueldoTrabajado = 0;
				}
				return devengadosBasico;
			}

			internal void GeneraTransporte()
			{
				var lstauxilios = detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioTransporte).ToList();
				// Transporte stays unset when there are no allowance lines or their rounded sum is
				// not positive. Otherwise it becomes a single-element array holding the rounded
				// total.
				List<NominaIndividualTypeDevengadosTransporte> listTransporte = lstauxilios.Count() == 0 ? null : new();
				if (listTransporte != null)
				{
					if (Math.Round(lstauxilios.Sum(s => s.Valor), 2) > 0)
					{
						var devengadoTransporte = new NominaIndividualTypeDevengadosTransporte();
						devengadoTransporte.AuxilioTransporte = Math.Round(lstauxilios.Sum(s => s.Valor), 2);
						listTransporte.Add(devengadoTransporte);
						devengados.Transporte = listTransporte.ToArray();
					}
				}
			}
		}
	}
}
