using EvvaRex.Modelos.Shared.Inventario;

namespace EvvaRex.BussinessObjects.Inventario
{
	public static partial class InvFuncs
	{
		/// <summary>
		/// Items of the filter that have a current balance, from the current balance view (as GetSaldoActualAsync).
		/// </summary>
		private static string GetScriptItemsDesdeInventario(FiltroAnalisisInv filtro)
		{
			string bodega = !filtro.TodasLasBodegas && filtro.Bodega != null ? $" and Bodega = {filtro.Bodega.IntIdBodega}" : string.Empty;
			return $"select distinct NumIdConcepto from Merlin_vw_Inv_SaldoActualInventario where {filtro.FiltroItems.GetScriptFiltroItems()}{bodega}";
		}

		/// <summary>
		/// Active stock items of the filter by their class, line and group (as GetItemsInventariablesByGroupAsync).
		/// </summary>
		private static string GetScriptItemsDesdeClasificacions(FiltroAnalisisInv filtro)
		{
			return $@"select NumIdConcepto from (SELECT I.NumIdConcepto, G.NumIdGrupoProducto, L.NumIdLineaProducto, C.NumIdClaseProducto
FROM Merlin_ConceptosFacturacion AS I INNER JOIN
	Merlin_ConceptosFacturacion_Grupos AS G ON I.NumIdgrupoProducto = G.NumIdGrupoProducto INNER JOIN
	Merlin_ConceptosFacturacion_Lineas AS L ON G.NumIdLineaProducto = L.NumIdLineaProducto INNER JOIN
	Merlin_ConceptosFacturacion_Clases AS C ON L.NumIdClaseProducto = C.NumIdClaseProducto
WHERE (I.BitControlInventario = 1) and (I.Inactivo = 0)) AS T where {filtro.FiltroItems.GetScriptFiltroItems()}";
		}
	}
}
