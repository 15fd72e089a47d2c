/*
 * Holds production-order data and loads the inventory settings that production needs.
 * ResumenOrdenProduccion pairs an order's movement lines with the unit cost of the produced item.
 * ProduccionBOParameters fills its static properties from the company parameters and database the
 * first time the class is used. Each missing setting or exception is recorded in EstadoValidar
 * instead of being thrown, so callers should check it before using the properties.
 */
using EvvaRex.Modelos.Shared.Enums;
namespace EvvaRex.BussinessObjects
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using EvvaRex.Modelos.Transaccional;
	using EvvaRex.Modelos.Shared.Base;

	public class ResumenOrdenProduccion
	{

		public ResumenOrdenProduccion()
		{
			DetalleOrden = new List<Merlin_Movimientos_Produccion>();
			CostoUnitarioItemProducido = 0;
		}

		public List<Merlin_Movimientos_Produccion> DetalleOrden { get; set; }

		public decimal CostoUnitarioItemProducido { get; set; }
	}

	public static class ProduccionBOParameters
	{
		#region Managing parameters
		static ProduccionBOParameters()
		{
			// EstadoValidar must exist before LoadParameters runs, because every failure is
			// recorded in it; later calls to LoadParameters add to this same instance.
			EstadoValidar = new EstadoProceso();
			LoadParameters();
		}
		public static void LoadParameters()
		{
			using (var db = Credentials.DbNoDetectChanges)
			{
				try
				{
					// A missing parameter leaves idBodega null instead of failing here; a value
					// Convert.ToInt32 cannot convert throws and is recorded by the catch.
					object valorBodega = ParametrosEmpresa.ParametroEmpresa("IntIdbodegaEmpresa");
					int? idBodega = null;
					if (valorBodega != null)
						idBodega = Convert.ToInt32(valorBodega);
					int? intIdMovProd = db.Merlin_Modulos.AsNoTracking().Where(x => x.IntIdModulo == (int)Modules.OrdenProduccion).Select(x => x.IntIdMovimientoInv).FirstOrDefault();

					// If several movement types carry the consumption-default flag, the query has
					// no ordering, so which one is chosen is not fixed.
					TipoMovimientoInvConsumoMateriales = db.Merlin_INV_TipoMovimiento.AsNoTracking().Where(x => x.BitPorDefectoConsumoProduccion == true).FirstOrDefault();
					TipoMovimientoInv = db.Merlin_INV_TipoMovimiento.AsNoTracking().Where(x => x.IntIdMovimientoInv == intIdMovProd).FirstOrDefault();
					BodegaPredeterminadaProduccion = db.Merlin_INV_Bodegas.AsNoTracking().Where(x => x.IntIdBodega == idBodega).FirstOrDefault();

					if (BodegaPredeterminadaProduccion == null)
						EstadoValidar.AddInconsistencia("ProduccionBOParameters.LoadParameters()", Recursos.Lenguaje.Errores.PRODUCCION_ProducirRequiereBodega);

					if (TipoMovimientoInvConsumoMateriales == null)
						EstadoValidar.AddInconsistencia("ProduccionBOParameters.LoadParameters()", Recursos.Lenguaje.Errores.PRODUCCION_TipoMovimientoConsumoNoDefinido);

					if (TipoMovimientoInv == null)
						EstadoValidar.AddInconsistencia("ProduccionBOParameters.LoadParameters()", Recursos.Lenguaje.Errores.PRODUCCION_TipoMovimientoSinEspecificar);
				}
				catch (Exception ex)
				{
					// Properties assigned before the exception keep their new values; the ones
					// after it keep their previous values.
					EstadoValidar.AddInconsistencia("", "ProduccionBOParameters.LoadParameters()", ex);
				}
			}
		}
		#endregion

		#region public properties
		public static Merlin_INV_TipoMovimiento TipoMovimientoInv { get; set; }
		public static Merlin_INV_TipoMovimiento TipoMovimientoInvConsumoMateriales { get; set; }
		public static Merlin_INV_Bodegas BodegaPredeterminadaProduccion { get; set; }
		public static EstadoProceso EstadoValidar { get; set; }
		#endregion

	}
}
