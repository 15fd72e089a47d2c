/*
 * Builds the parts of an electronic payroll from contract data: the numeric payment-method code,
 * the geographic location, checks that countries and currencies are tagged, the detail lines
 * grouped per payroll tag, and the accounting document shell. AjustesNomina groups movements into
 * NominaDetalle lines for each Info entry, then, for the severance tag only, passes concepts 22
 * and 23 through assignValuesCesantias and assignValuesIntereses, which both locate the line by
 * trimmed NIT and severance tag. Problems found while resolving codes are reported on
 * validable.EstadoValidar.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Helpers;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using EvvaRex.BussinessObjects.Facturacion;
namespace EvvaRex.FacturaElectronica
{
	public static partial class FaceFuncs
	{
		/// <summary>
		/// Loads the payment method from the cache, requires its tag in the payroll payment-method
		/// group and parses that tag's code. Any exception along the way records two
		/// inconsistencies and yields 0, so callers must read 0 as no valid code.
		/// </summary>
		static async Task<int> GetMedioPagoNomina(EvvaRex_NM_Contratos contrato, IValidable validable, DapperContext dpCx)
		{
			try
			{
				var medioPago = await BussinessObjects.CacheInfo.Cache.GetAsync<Merlin_MediosPago>(contrato.IdMedioDePago, dpCx, false);
				await (medioPago).GroupTagRequerido(dpCx, EvvaRexTagsGroups.FACE_MediosPagoNomina, validable.EstadoValidar);
				// A missing tag or a non-numeric code throws here and ends in the catch below.
				return int.Parse((await medioPago.GetTagByGroup(EvvaRexTagsGroups.FACE_MediosPagoNomina, dpCx)).Codigo);
			}
			catch (Exception ex)
			{
				validable.EstadoValidar.AddInconsistencia("Procesando Medio de Pago", $"El medio de pago de: {contrato.NumeroContrato}, no es válido para nómina electrónica", null, null);
				validable.EstadoValidar.AddInconsistencia(ex);
			}

			return 0;
		}
		/// <summary>
		/// Reads the payment method straight from the database rather than the cache, validates
		/// only the payroll payment-method tag group and merges the result into the shared state.
		/// </summary>
		static async Task ValidarEtiquetasContrato(EvvaRex_NM_Contratos contrato, IValidable validable, DapperContext dpCx)
		{
			var medioPago = await dpCx.Select<Merlin_MediosPago>().Where(x => x.IntIdmedioPago == contrato.IdMedioDePago).FirstOrDefaultAsync();

			EstadoProceso estado = validable.EstadoValidar;

			var grupos = new List<EvvaRexTagsGroups> {
				EvvaRexTagsGroups.FACE_MediosPagoNomina
			};

			var rs = await medioPago.ValidarEtiquetas(dpCx, grupos);
			estado.JoinSimple(rs);
		}
		/// <summary>
		/// A contract's work site takes precedence over the company's location; the company code is
		/// used only when IdSedeLaboral is null.
		/// </summary>
		static string GetUbicacionGeografica(EvvaRex_NM_Contratos contrato, FACE_InfoEmpresa infoEmpresa, List<EvvaRex_Sedes> sedes, IValidable validable)
		{

			if (contrato.IdSedeLaboral != null)
			{
				// Requires sedes to contain the contract's site; First throws otherwise.
				var sedeLaboral = sedes.First(x => x.Id == contrato.IdSedeLaboral);

				var codGeo = sedeLaboral.CodigoGeo;

				validable.EstadoValidar.HandleError(codGeo == null, Errors.NOMINA_SucursalSinUbicacionGeografica, new object[] { sedeLaboral.Descripcion, contrato.Merlin_Contratos.StrNombreUsuario });

				// Returned even when null, after the error has been reported.
				return codGeo;
			}

			validable.EstadoValidar.HandleError(infoEmpresa.StrCodigoGeo == null, Errors.GENERAL_EmpresaSinUbicacionGeografica);
			return infoEmpresa.StrCodigoGeo;
		}
		/// <summary>
		/// Checks every distinct country code of the contracts, then their distinct currencies, but
		/// only if all countries passed.
		/// </summary>
		public static async Task PaisesMonedaEtiquetados(List<EvvaRex_NM_Contratos> contratos, IValidable validable, EstadoProceso notification, DapperContext dpCx)
		{
			var codigoGeo = contratos.Select(s => s.Merlin_Contratos.StrCodigoGeo).Distinct().ToList();

            var todosEtiquetados = true;
            // The loop keeps going after a failure, so each distinct code is checked rather than
            // stopping at the first untagged one.
            foreach (var codigo in codigoGeo)
            {
                var etiquetado = await Funcs.PaisEtiquetadoPorCodigo(validable, codigo, notification, dpCx);
                if (todosEtiquetados && !etiquetado) todosEtiquetados = false;				
            }
            if (!todosEtiquetados)
			{
				return;
			}

			var idMonedas = contratos.Select(s => s.Merlin_Contratos.IntIdMoneda).Distinct().ToList();			
			
			foreach (var moneda in idMonedas)
            {
                var etiquetado = await Funcs.MonedaEtiquetadaPorCodigo(validable, moneda, notification, dpCx);
                if (todosEtiquetados && !etiquetado) todosEtiquetados = false;
            }
        }
        /// <summary>
        /// For each Info entry, selects movements whose concept matches its debit/credit side, its
        /// earned flag and its tag, and turns each (IdNominaElectronica, IdConcepto) group into one
        /// detail line. Example: two movements of one concept with values 100 and 50 and hours 2
        /// and 3 give one line with Valor 150, Horas 5 and the average percentage.
        /// </summary>
        static async Task AjustesNomina(List<Info> ret, DapperContext dpCx, List<EvvaRex_NM_Nomina> movimiento, EvvaRex_NM_Contratos contrato)
		{
			// All concept types are loaded once and searched in memory for every group below.
			var tiposDeConceptos = (await dpCx.Select<EvvaRex_NM_TiposDeConceptos>().ToListAsync()).ToList();

			await Task.Factory.StartNew(() =>
			{
				foreach (var r in ret)
				{
					var detalle = new List<NominaDetalle>();
					var tmpMov = movimiento.Where(x => x.EvvaRex_NM_ConceptosDeNomina.DebitoCredito == r.DebitoCredito && x.EvvaRex_NM_ConceptosDeNomina.Devengado == r.Devengado && x.EvvaRex_NM_ConceptosDeNomina.IdAcumular == r.Tags.TagId);

					foreach (var item in tmpMov.GroupBy(x => new { x.IdNominaElectronica, x.IdConcepto }))
					{
						detalle.Add(new NominaDetalle
						{
							Identificacion = contrato.Merlin_Contratos.StrNitUsuario.Trim(),
							CodigoConcepto = tiposDeConceptos.Where(x => x.Id == item.Key.IdNominaElectronica).First().IdTipoConcepto,
							DescripcionConcepto = tiposDeConceptos.Where(x => x.Id == item.Key.IdNominaElectronica).First().Descripcion,
							PorcentajeRecargo = item.Average(x => x.Porcentaje.GetValueOrDefault()),
							Porcentaje = item.Average(x => x.Porcentaje.GetValueOrDefault()),
							Horas = item.Sum(x => x.CantidadHoras),
							Valor = item.Sum(x => x.Valor),
                            ValorIntereses = 0,
							EsDevengado = item.First().EvvaRex_NM_ConceptosDeNomina.Devengado,
							Dias = item.Sum(x => x.CantidadDias),
							Basico = tiposDeConceptos.Where(x => x.Id == item.Key.IdNominaElectronica).First().IdTipoConcepto == EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.SalarioBasico).Codigo,
							InfoConcepto = GetInfoConcepto(item.First(), tiposDeConceptos),
							ValorTotal = item.Sum(x => x.Valor),
							Bitacora = new List<Bitacora>(),
							TipoIncapacidad = GetIncapacidadTipo(item.FirstOrDefault()),
							Incapacidades = GetIncapacidad(item.FirstOrDefault())
						});
					}

					//Ajustes Cesantías
					if (r.Tags.TagId == (int)Tags.NominaDevengados.Cesantias)
					{
						var cesantias = movimiento.Where(x => x.IdConcepto == 22 || x.IdConcepto == 23).ToList();
						if (cesantias.Count > 0)
						{
							foreach (var nomina in cesantias)
							{
								// Each movement goes through both helpers; each acts only on its
								// own concept id, severance before interest.
								assignValuesCesantias(detalle, nomina, contrato, tiposDeConceptos);
								assignValuesIntereses(detalle, nomina, contrato);
							}
						}
					}

					// Replaces any detail list the entry already had.
					r.Detalle = detalle;
				}
			});
		}
		/// <summary>
		/// For a concept 22 movement, adds its value to this employee's severance line or creates
		/// that line; returns the line, or null for any other concept.
		/// </summary>
		private static NominaDetalle assignValuesCesantias(List<NominaDetalle> detalle, EvvaRex_NM_Nomina nomina, EvvaRex_NM_Contratos contrato, List<EvvaRex_NM_TiposDeConceptos> tiposDeConceptos)
		{
			if (nomina.IdConcepto == 22) // El concepto 22 es el que tiene los correspondientes a cesantías
			{
				var detalleTmp = detalle.Where(x => x.Identificacion == contrato.Merlin_Contratos.StrNitUsuario.Trim() && x.InfoConcepto.TagId == (int)Tags.NominaDevengados.Cesantias).FirstOrDefault();

				if (detalleTmp == null)
				{
					detalleTmp = new NominaDetalle
					{
						Identificacion = contrato.Merlin_Contratos.StrNitUsuario.Trim(),
						CodigoConcepto = tiposDeConceptos.Where(x => x.Id == nomina.EvvaRex_NM_ConceptosDeNomina.IdNominaElectronica).First().IdTipoConcepto,
						PorcentajeRecargo = nomina.Porcentaje.GetValueOrDefault(),
						Porcentaje = nomina.Porcentaje.GetValueOrDefault(),
						Horas = nomina.CantidadHoras,
						Valor = nomina.Valor,
						ValorIntereses = 0,
						EsDevengado = nomina.EvvaRex_NM_ConceptosDeNomina.Devengado,
						Dias = nomina.CantidadDias,
						Basico = tiposDeConceptos.Where(x => x.Id == nomina.EvvaRex_NM_ConceptosDeNomina.IdNominaElectronica).First().IdTipoConcepto == EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.SalarioBasico).Codigo,
						InfoConcepto = GetInfoConcepto(nomina, tiposDeConceptos),
						ValorTotal = nomina.Valor,
						Bitacora = new List<Bitacora>(),
						TipoIncapacidad = GetIncapacidadTipo(nomina),
						Incapacidades = GetIncapacidad(nomina)
					};
					detalle.Add(detalleTmp);
				}
				else
				{
					// Only Valor and ValorTotal accumulate: an existing line of 1000 plus a
					// movement of 200 gives 1200 in both, while hours, days and percentages stay
					// as first set.
					detalleTmp.Valor += nomina.Valor;
					detalleTmp.ValorTotal += nomina.Valor;
				}
				return detalleTmp;
			}
			return null;
		}
		private static void assignValuesIntereses(List<NominaDetalle> detalle, EvvaRex_NM_Nomina nomina, EvvaRex_NM_Contratos contrato)
		{
			// El concepto 23 es el que tiene los intereses de las cesantías
			if (nomina.IdConcepto == 23)
			{
				// Buscamos el código de las cesantías que ya está en la lista para acumular acá el valor de los intereses
				var detalleTmp = detalle.Where(x => x.Identificacion == contrato.Merlin_Contratos.StrNitUsuario.Trim() && x.InfoConcepto.TagId == (int)Tags.NominaDevengados.Cesantias).FirstOrDefault();
				// Without a severance line already in the list, the interest value is not recorded
				// anywhere.
				if (detalleTmp != null)
				{
					// The percentage is overwritten with the employer percentage of the interest
					// concept, while ValorIntereses sums every interest movement.
					detalleTmp.Porcentaje = nomina.EvvaRex_NM_ConceptosDeNomina.PorcentajeEmpleador;
					detalleTmp.ValorIntereses += nomina.Valor;
				}
			}
		}
		/// <summary>
		/// Maps a movement's concept to its electronic concept type, then looks that type's code up
		/// in the earned or the deductions classification group, depending on the concept's earned
		/// flag.
		/// </summary>
		static TagInfo GetInfoConcepto(EvvaRex_NM_Nomina n, List<EvvaRex_NM_TiposDeConceptos> tiposDeConceptos)
		{
			var c = n.EvvaRex_NM_ConceptosDeNomina;

			var cx = tiposDeConceptos.First(x => x.Id == c.IdNominaElectronica);

			var r = EvvaRexTagsInfo.GetTagsByGroupCode(c.Devengado ? EvvaRexTagsGroups.NOMINA_CLASIFIACION_DEVENGADO : EvvaRexTagsGroups.NOMINA_CLASIFIACION_DEDUCCIONES, cx.IdTipoConcepto);

			return r;
		}
		/// <summary>
		/// Uses the first engine document registered for the module. The payroll adjustment type
		/// takes the configuration whose Tag1 parses to NominaAjuste and reads the adjustment
		/// report type from its Tag2; every other type takes the first configuration.
		/// </summary>
		static async Task<DocumentosPuc> GenerarDocumento(Merlin_Contratos newTer, int idTipoDocumento, Modules idModulo, DapperContext dpCx)
		{
			await Task.Delay(1);
			var doc = EngineFuncs.Docs.FirstOrDefault(x => x.Config.Module == idModulo);


			var puc = new DocumentosPuc(doc, null, newTer, null, 0, newTer.NumeroContrato, null);

			switch (idTipoDocumento)
			{
				case EvvaRexTagsInfo.NominaElectronica.TiposDocumentosElectronicos.AjusteNominaElectronica:
					puc.Configuracion = doc
						.Config
						.Configs
						.FirstOrDefault(x => (TipoDocumentoNominaElectronica)int.Parse(x.Tag1) == TipoDocumentoNominaElectronica.NominaAjuste);

					puc.InfoAdicional = new { TipoReporteAjuste = int.Parse(puc.Configuracion.Tag2) };
					puc.Comentarios = $"[NOTA AJUSTE DE TIPO: {puc.InfoAdicional.TipoReporteAjuste.DameInfoCodigo()} Y CONTRATO: {puc.contrato.NumeroContrato}]. GENERADA AUTOMÁTICAMENTE AL GENERAR FACTURA ELECTRÓNICA. {puc.Comentarios}";
					break;

				default:
					puc.Configuracion = doc.Config.Configs.First();
					break;
			}

			puc.Encabezado = new DocumentosEncabezado { };
			// Reads the inventory detail list before it is replaced with an empty list further
			// down, so these ids come from whatever the constructor left there.
			puc.Encabezado.IdDocumentoBase = puc.ListaDetalleInventarios.FirstOrDefault()?.IdDocumentoBase;
			puc.Encabezado.IntIdDocumentoBase = puc.ListaDetalleInventarios.FirstOrDefault()?.IntIdDocumentoBase;

			puc.FechaFactura = DateTime.Now;
			puc.Numero = newTer.NumeroCedula;
			puc.IdModulo = (int)idModulo;

			// Depends on IdModulo and Numero being assigned just above.
			puc.Encabezado.NaturalezaDocumento = EngineDocumento.GetNaturalezaDocumento((Modules)puc.IdModulo, puc.Numero);

			// The origin is the configuration path joined to the ID number, for example path "NE"
			// and number 123 give "NE-123".
			puc.Encabezado.DocumentoOrigen = $"{puc.Configuracion.Path}-{puc.Numero}";

			puc.ListaDatosAdicionales = new List<DocumentosAdicional>();

			puc.ListaDetalleInventarios = new List<DocumentosDetalle>();

			puc.ListaDocumentosDetalleContable = new List<DocumentosDetalle>();

			puc.idReferencia = 58;

			return puc;
		}
	}
}
