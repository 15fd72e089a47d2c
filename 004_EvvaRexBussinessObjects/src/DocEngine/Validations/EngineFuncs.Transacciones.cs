using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using System.Linq.Expressions;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects.Engine;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
		public static async Task<EstadoProceso> InternalDestroyTransaction(EngineDocument doc, decimal idTransaccion, DapperContext context)
			// this actually will destroy all the data of a transaction document.
			// in the most data engine way possible, that is, logging this action and after trying to destroy quesioned data
			// returns the process state, with an inconsistency if the operation failed
		{
			using (var dbContext = Cx.Clone(context))
			{
				EstadoProceso estado = new EstadoProceso(idTransaccion);

				// An id of zero is treated as no transaction and returns an empty state without
				// touching the database.
				if (idTransaccion == 0) return estado;

				try
				{
					Merlin_Movimientos_Pedidos pedido = await (from x in dbContext.Select<Merlin_Movimientos_Pedidos>().WithNoLock()
															where x.NumIdTransaccion == idTransaccion
															select x).FirstOrDefaultAsync<Merlin_Movimientos_Pedidos>();
					// No matching order means there is nothing to log or delete, so the state
					// comes back with no inconsistency.
					if (pedido == null) return estado;

					////logging first
					// note that these events are usually logged on copydocumenttemplate
					pedido.Version = await EngineFuncs.GetOperativeDocVersion(doc);

					// The log entry is written before the delete so the order's data is still
					// there to record; if logging throws, the catch runs and the delete never
					// happens.
					await AddDetailToLog<Merlin_Movimientos_Pedidos>(pedido.StrIdDocumento, pedido.Version, pedido, LogEvents.Sys_AnularDocs, dbContext);

					//// atomic delete
					string sql = "exec EvvaRex_sp_EliminarRegistroPedido @NumIdtransaccion";

					await dbContext.ExecuteAsync(sql, new { NumIdtransaccion = idTransaccion });
				}
				catch (Exception ex)
				{
					// Any failure in the lookup, log or delete is caught and stored on the
					// returned state instead of being thrown, so callers must check the state.
					estado.AddInconsistencia("Pedido", "", ex);
				}

				return estado;
			}
		}
		/// <summary>
		/// An open cut adds a plain inconsistency, while a closed cut adds one typed as Resultado.
		/// </summary>
		public static async Task ValidateTransactionIsClosed(this Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
		{
			using (var dbContext = Cx.CloneOrDefault(context))
			{
				// check whether the document is included in a corte "X"
				decimal? IdCorteX = await dbContext.Select<Merlin_Movimientos_Caja>("NumIdCorteX")
													.Where(x => x.StrIdDocumento == doc.StrIdDocumento && x.NumIdCorteX != null)
													.WithNoLock()
													.FirstOrDefaultAsync<decimal?>();
				// Only the first cash-register row with a non-null cut id is read, so a document
				// spread over several X cuts is judged by that single cut.
				if (IdCorteX != null)
				{
					// this mean the document is included in a corte "X"
					bool BitEstado = await dbContext
						.Select<Merlin_Movimientos_Caja_CteX_Enc>("BitEstado")
						.Where(x => x.NumIdCorteX == IdCorteX)
						.FirstOrDefaultAsync<bool>();

					// si no esta cerrado
					if (!BitEstado)
						doc.EstadoValidar.AddInconsistencia("Gestor de documentos", $"{Errors.DOCUMENTO_NoDeberiaAnularCorteXSinCerrar.Descripcion}: {IdCorteX}");
					else
						doc.EstadoValidar.AddInconsistencia("Gestor de documentos", $"{Errors.DOCUMENTO_IncluidoEnCorteX.Descripcion}: {IdCorteX}", TipoInconsistencia.Resultado);
				}
			}
		}
		
		/// <summary>
		/// Only rows flagged as part of a kit are returned; an item with none gives an empty list.
		/// </summary>
		public static async Task<List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccionCompKit>> GetConceptKitComponents(decimal idItem, DapperContext context)
		{
			using (var dbContext = Cx.Clone(context))
			{
				var RegistrosFacturacion = await (
								from x in dbContext.Select<EvvaRex_vw_ABH_SOA_FichatecnicaProduccionCompKit>()
								where x.NumIdConceptoPadre == idItem && x.ComponenteComoParteDeKit == true
								select x).ToListAsync<EvvaRex_vw_ABH_SOA_FichatecnicaProduccionCompKit>();
				return RegistrosFacturacion;
			}
		}

		public static async Task<decimal> GetCostoPromedio(decimal IdItem, int Bodega, DapperContext context)
		{
			using (var dbContext = Cx.Clone(context))
			{
				decimal costop = 0;
				// No inventory row for the item and warehouse yields 0 rather than an error, so a
				// missing record reads the same as a zero average cost.
				costop = await (from x in dbContext.Select<Merlin_INV_MaestroInventarios>(
									s => s.NumCostoPromedioUnitario
									)
								.WithNoLock()
								where x.NumIdConcepto == IdItem
								&& x.IntIdBodega == Bodega
								select x).FirstOrDefaultAsync<decimal>();

				return costop;
			}

		}
	}
}
