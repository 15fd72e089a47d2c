/*
 * Describes one kind of movement detail line for the document engine: lines whose billing concept
 * is neither a retention nor a tax and whose special item type is not 3. The constructor builds
 * the line's ordered list of numbered validation steps once. Each step pairs an EngineFuncs
 * handler with the Merlin_Movimientos_Novedades members it concerns. Handlers are either
 * synchronous actions or functions returning a Task. Match decides whether a line belongs here,
 * and AccessOrder and ConceptType are stored for the engine to read.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq.Expressions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DocEngine.Validations;

namespace EvvaRex.BussinessObjects.DocEngine.Concepts
{
	public class OtrosEgresosIngresosConcept : IEngineDetailConcept
	{
		/// <summary>
		/// The accessOrder argument is stored unchanged and nothing here checks its range.
		/// </summary>
		public OtrosEgresosIngresosConcept(int accessOrder)
		{
			// The instance d is only passed to each GetMemberNames call. The anonymous object in
			// each lambda lists the properties tied to that step, so it must be kept in step with
			// the handler when fields are added.
			Merlin_Movimientos_Novedades d = new Merlin_Movimientos_Novedades();
			AccessOrder = accessOrder;
			ConceptType = IConceptTypes.OtrosEgresosIngresos;
			List<ValidateSetElementDet> list = new List<ValidateSetElementDet>();
			// Step numbers are not contiguous: 0 to 4, 7 to 10, 12, 13, 15, 17 to 20, then 9999,
			// leaving 5, 6, 11, 14 and 16 unused. Reuse a gap or a new number rather than
			// renumbering if handlers elsewhere rely on these values.
			list.Add(new ValidateSetElementDet(0, new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.ValidarItemOtrosEgresos), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumIdConcepto = g.NumIdConcepto
				}
			})));
			// Step 1 is wrapped as an Action, not a Func returning Task. ValidateSetElementDet
			// accepts both shapes, so the delegate type must match the handler's real signature.
			list.Add(new ValidateSetElementDet(1, new Action<EngineDocument, IDetalleMovimiento>(EngineFuncs.NaturalezaDelMovimientoTesoreria), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumIdConcepto = g.NumIdConcepto
				}
			})));
			list.Add(new ValidateSetElementDet(2, new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.UnidadDeMedida), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    IntIdUM = g.IntIdUM,
				    NumIdConcepto = g.NumIdConcepto
				}
			})));
			list.Add(new ValidateSetElementDet(3, new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.IdentificadorDelPrecio), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumIdConcepto = g.NumIdConcepto
				}
			})));
			// Step 4 lists every quantity field (typed, effective and rejected) alongside the
			// concept, so all of them are tied to this step.
			list.Add(new ValidateSetElementDet(4, new Action<EngineDocument, IDetalleMovimiento>(EngineFuncs.AsignarCantidadUno), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumIdConcepto = g.NumIdConcepto,
				    NumCantidadDigitada = g.NumCantidadDigitada,
				    NumCantidad = g.NumCantidad,
				    NumCantidadRechazada = g.NumCantidadRechazada
				}
			})));
			list.Add(new ValidateSetElementDet(7, new Action<EngineDocument, IDetalleMovimiento>(EngineFuncs.ConceptoTransaccional), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumIdConcepto = g.NumIdConcepto
				}
			})));
			// Steps 8 and 9 both list NumValor. Step 9 is numbered after step 8, so a discount
			// step sees the unit value step's field in the same list.
			list.Add(new ValidateSetElementDet(8, new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.ValorUnitarioTesoreria), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumValor = g.NumValor,
				    NumValorFacturacionDigitado = g.NumValorFacturacionDigitado,
				    NumIdConcepto = g.NumIdConcepto
				}
			})));
			list.Add(new ValidateSetElementDet(9, new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.ProcesarDescuento), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumValor = g.NumValor,
				    NumCantidadDigitada = g.NumCantidadDigitada,
				    NumCantidad = g.NumCantidad,
				    NumPorcentajeDescuento = g.NumPorcentajeDescuento
				}
			})));
			list.Add(new ValidateSetElementDet(10, new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.ProcesarObsequio), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumCantidadObsequio = g.NumCantidadObsequio
				}
			})));
			list.Add(new ValidateSetElementDet(12, new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.ValidateItemFace), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumIdConcepto = g.NumIdConcepto
				}
			})));
			list.Add(new ValidateSetElementDet(13, new Action<EngineDocument, IDetalleMovimiento>(EngineFuncs.NumeroDeCuotas), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumIdConcepto = g.NumIdConcepto,
				    NumCuotas = g.NumCuotas
				}
			})));
			list.Add(new ValidateSetElementDet(15, new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.CentroDeCostos), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumIdConcepto = g.NumIdConcepto,
				    IntIdCentroDeCostos = g.IntIdCentroDeCostos
				}
			})));
			// Steps 17 and 18 are a set and get pair around the third-party UPC reference. Step 17
			// lists UPCCode, while step 18 lists only the concept.
			list.Add(new ValidateSetElementDet(17, new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.SetReferenciaTerceroUPC), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    UPCCode = g.UPCCode
				}
			})));
			list.Add(new ValidateSetElementDet(18, new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.GetReferenciaTerceroUPC), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumIdConcepto = g.NumIdConcepto
				}
			})));
			list.Add(new ValidateSetElementDet(19, new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.RevisarSerialesAsync), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumCantidadDigitada = g.NumCantidadDigitada
				}
			})));
			list.Add(new ValidateSetElementDet(20, new Func<EngineDocument, IDetalleMovimiento, Task>(EngineFuncs.ProducirDuranteLaVenta), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumCantidadDigitada = g.NumCantidadDigitada
				}
			})));
			// Step 9999 uses the highest number in the set. Any new step meant to run before it
			// needs a smaller number.
			list.Add(new ValidateSetElementDet(9999, new Action<EngineDocument, IDetalleMovimiento>(EngineFuncs.SetConfirmadoModoProgramatico), NameReaderExtensions.GetMemberNames<Merlin_Movimientos_Novedades>(d, new Expression<Func<Merlin_Movimientos_Novedades, object>>[]
			{
				g => new
				{
				    NumCantidadDigitada = g.NumCantidadDigitada
				}
			})));
			// The list is assigned to a settable property, so callers may replace it after
			// construction; each instance gets its own list.
			ValidationSet = list;
		}

		public IConceptTypes ConceptType { get; set; }

		public int AccessOrder { get; set; }

		public List<ValidateSetElementDet> ValidationSet { get; set; }

		/// <summary>
		/// Returns true only when a billing concept is present and passes all three exclusions. For
		/// example, retention null, tax false and special type 1 gives true, while the same concept
		/// with special type 3 gives false.
		/// </summary>
		public bool Match(IDetalleMovimiento child)
		{
			// GetValueOrDefault turns a null retention flag into false, so a concept with no
			// retention value is not excluded by that test.
			if (child.Merlin_ConceptosFacturacion != null && !child.Merlin_ConceptosFacturacion.BitEsretencion.GetValueOrDefault() && !child.Merlin_ConceptosFacturacion.BitEsImpuesto)
			{
				return child.Merlin_ConceptosFacturacion.IntTipoEspecialItem != 3;
			}
			// A line with no billing concept never matches this concept.
			return false;
		}
	}
}
