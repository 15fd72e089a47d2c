using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Inventario
{
    public static partial class InvFuncs
    {
        /// <summary>
        /// Adds to the historical-balance query (movements a, items c) the conditions of the filter:
        /// the warehouse, item, group, line, class and sales tax chosen, and the texts typed for the
        /// item's code or name, its description and its brand (tag group "Marcas Item"). Each condition
        /// names the parameter GetSaldoHistoricoAsync passes under the same name; a level set to "all",
        /// or with nothing chosen, adds none.
        /// </summary>
        private static void FillWhereBySearchFilterInv(FiltroAnalisisInv filtro, ref SqlScriptBuilder<_HistoricoInventario_Movs_T> sbCmd)
        {
            var items = filtro.FiltroItems;
            if (!filtro.TodasLasBodegas && filtro.Bodega != null)
                sbCmd.Where("IntIdBodega", SqlUtils.Where.EqualTo, "@IntIdBodega", "a");
            if (!items.TodosLosItems && items.Item != null)
                sbCmd.Where("NumIdConcepto", SqlUtils.Where.EqualTo, "@NumIdConcepto", "a");
            if (!items.TodosLosGrupos && items.Grupo != null)
                sbCmd.Where("NumIdgrupoProducto", SqlUtils.Where.EqualTo, "@NumIdGrupo", "c");
            if (!items.TodasLasLineas && items.Linea != null)
                sbCmd.Where("NumIdgrupoProducto", SqlUtils.Where.Condicion,
                    "in (select NumIdGrupoProducto from Merlin_ConceptosFacturacion_Grupos where NumIdLineaProducto = @NumIdLinea)", "c");
            if (!items.TodasLasClases && items.Clase != null)
                sbCmd.Where("NumIdgrupoProducto", SqlUtils.Where.Condicion,
                    "in (select G.NumIdGrupoProducto from Merlin_ConceptosFacturacion_Grupos G inner join Merlin_ConceptosFacturacion_Lineas L on G.NumIdLineaProducto = L.NumIdLineaProducto where L.NumIdClaseProducto = @NumIdClase)", "c");
            if (items.Impuesto != null)
                sbCmd.Where("NumIdImpuesto", SqlUtils.Where.EqualTo, "@NumIdImpuestoVenta", "c");
            if (!string.IsNullOrWhiteSpace(filtro.NombreItems))
                sbCmd.Where("(c.StrIdCodigo like '%' + @NombreItems + '%' or c.StrDescripcionConcepto like '%' + @NombreItems + '%')", SqlUtils.Where.Condicion, string.Empty);
            if (!string.IsNullOrWhiteSpace(filtro.NombreDescripcion))
                sbCmd.Where("StrDescripcionConcepto", SqlUtils.Where.Condicion, "like '%' + @NombreDescripcion + '%'", "c");
            if (!string.IsNullOrWhiteSpace(filtro.NombreMarca))
                sbCmd.Where("exists", SqlUtils.Where.Condicion,
                    "(select 1 from EvvaRex_Tags_EntidadesEtiquetadas E inner join EvvaRex_Tags T on E.IdTag = T.IdTag " +
                    $"where T.IdGrupoTag = {(int)EvvaRexTagsGroups.MarcasItem} and E.IdTipoEntidad = {new Merlin_ConceptosFacturacion().TagTipoEntidad} and E.IdEntidad = cast(c.NumIdConcepto as varchar(30)) and T.NombreTag like '%' + @NombreMarca + '%')");
        }
    }
}
