using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Variable components of a produced item (EngineFuncs.Producir): the components chosen for the line
    /// (Merlin_Movimientos_Produccion_ComponentesVariables of its production id) join the line's
    /// production rows flagged BitComponenteVariable, under the parent item, code and tree level given,
    /// so that each is then exploded as an item to produce. A component already there is not added again.
    /// </summary>
    public static class ComponentesVariablesComponent
    {
        public static async Task ComponenteVariableProducto(IDetalleMovimiento detalle, int nivel, int idModulo, int? idPlanMezcla, decimal idItemPadre, int? idBodega, decimal secuencia, decimal numCodigoPadre, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var elegidos = await dpCx.QueryAsync<Merlin_Movimientos_Produccion_ComponentesVariables>(
                    "select * from Merlin_Movimientos_Produccion_ComponentesVariables with(nolock) where IdProduccion = @IdProduccion",
                    new { detalle.IdProduccion });
                foreach (var comp in elegidos.Where(c => !detalle.Merlin_Movimientos_Produccion.Any(p => p.BitComponenteVariable == true && p.IntIdITEM == c.NumIdConcepto)).ToList())
                    detalle.Merlin_Movimientos_Produccion.Add(new Merlin_Movimientos_Produccion
                    {
                        StrIdDocumento = detalle.StrIdDocumento,
                        IdProduccion = detalle.IdProduccion,
                        IntIdITEM = comp.NumIdConcepto,
                        NumCantidad = comp.NumCantidad,
                        IntIdBodega = idBodega ?? 0,
                        IntIdItemPadre = idItemPadre,
                        IntNumCODIGO_PADRE = numCodigoPadre,
                        SecuenciaComponenteFT = secuencia,
                        NivelArbol = nivel,
                        BitComponenteVariable = true
                    });
            }
        }
    }
}
