/*
 * Price lookups over Dapper. GetListaSistema returns the list flagged BitListaSistema = 1. The
 * item lookups query active price details joined to their list and return the first PrecioSistema
 * row, or null when nothing matches. An idLista of 0 means the system list, which is how
 * GetIdPrecioDelSistemaByItemAsync delegates.
 */
using EvvaRex.Tools.Dapper;
using Dapper;
using System;
using System.Linq;
using EvvaRex.Modelos.Transaccional;
using System.Threading.Tasks;
using System.Data.Common;

namespace EvvaRex.Modelos.DataRepository
{
    public static class PreciosRepository
    {
        public static async Task<Merlin_ListasPrecios> GetListaSistema(DapperContext context)
        {

            using (DapperContext dPcx = ConnectionHelper.CloneOrDefault(context))
            {
                string cmd = @"select *    from Merlin_ListasPrecios    where BitListaSistema = 1 ";
                // If several lists carry the system flag, only the first row returned is used; if
                // none does, the result is null.
                Merlin_ListasPrecios lista = (await dPcx.Cx.QueryAsync<Merlin_ListasPrecios>(cmd)).FirstOrDefault();
                return lista;
            }
        }

        public static async Task<PrecioSistema> GetIdPrecioDelSistemaByItemAsync(decimal idItem, EvvaRexEntities context)
        {
            return await GetIdPrecioByItemAsync(idItem, 0, context);
        }

        public static async Task<PrecioSistema> GetIdPrecioByItemAsync(decimal idItem, int idLista, EvvaRexEntities context)
        {
            // The Dapper connection is built from the Entity Framework context and disposed when
            // the block ends.
            using (DbConnection dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                string command = string.Empty;
                // An idLista of 0 selects the list by its system flag instead of by id.
                if (idLista == 0)
                {
                    command = @"SELECT PA.NumIdPrecio, L.IntIdLista   FROM merlin_ListaPreciosDetalle_Activa AS PA INNER JOIN       Merlin_ListasPrecios AS L ON PA.IntIdLista = L.IntIdLista   WHERE(L.BitListaSistema = 1) AND(PA.NumIdConcepto = @NumIdConcepto)";
                }
                else
                {
                    command = @"SELECT PA.NumIdPrecio, L.IntIdLista   FROM merlin_ListaPreciosDetalle_Activa AS PA INNER JOIN       Merlin_ListasPrecios AS L ON PA.IntIdLista = L.IntIdLista   WHERE(L.IntIdLista = @IntIdLista) AND(PA.NumIdConcepto = @NumIdConcepto)";
                }
                // Both parameters are always passed. The system-list query simply ignores
                // @IntIdLista.
                PrecioSistema precio = (await dpCx.QueryAsync<PrecioSistema>(command, new { NumIdConcepto = idItem, IntIdLista = idLista })).FirstOrDefault();
                return precio;
            }
        }

    }


    /// <summary>
    /// Dapper maps the two selected columns onto these properties by name.
    /// </summary>
    public class PrecioSistema
    {
        public int IntIdLista { get; set; }

        public decimal NumIdPrecio { get; set; }
    }


}
