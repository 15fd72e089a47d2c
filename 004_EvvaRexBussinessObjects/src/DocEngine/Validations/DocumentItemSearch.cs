using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// What an item search of a document works on: the context of its database.
    /// </summary>
    public class ItemRequest
    {
        public DapperContext Context { get; set; }
    }

    /// <summary>
    /// Builds the requests of the document searches.
    /// </summary>
    public static class Create
    {
        public static Task<object> GetBuscarItemRequestAsync(DapperContext context)
            => Task.FromResult<object>(new ItemRequest { Context = context });
    }

    /// <summary>
    /// Finds an item of a price list by a filter (Merlin_ConceptosFacturacion.GetXcodBarras,
    /// GetXnombre). An item found is kept under the caller's key for the database and list, so the
    /// same lookup is made once; a miss is not kept, so an item created after it is found.
    /// </summary>
    public class DocumentItemSearch
    {
        private static readonly ConcurrentDictionary<string, Merlin_ConceptosFacturacion> Encontrados = new ConcurrentDictionary<string, Merlin_ConceptosFacturacion>();
        private readonly ItemRequest request;

        public DocumentItemSearch(ItemRequest request)
        {
            this.request = request;
        }

        /// <summary>
        /// The first item that matches the filter and, with a list given, has an active price in
        /// it; maxResultados bounds the rows read (-1: no bound). Null when none matches.
        /// </summary>
        public async Task<Merlin_ConceptosFacturacion> GetByCompositeAsync(int? listaPrecios, (string Filtro, object Parametros) composite, int maxResultados, string cacheKey)
        {
            var key = $"{request.Context.DatabaseName}|{listaPrecios}|{cacheKey}";
            if (Encontrados.TryGetValue(key, out var item))
                return item;
            var cmd = $@"select top (@maxResultados) itm.* from Merlin_ConceptosFacturacion as itm with (nolock)
    left outer join Merlin_ConceptosFacturacion_Grupos as grp with (nolock) on grp.NumIdGrupoProducto = itm.NumIdgrupoProducto
    left outer join Merlin_ConceptosFacturacion_Lineas as lin with (nolock) on lin.NumIdLineaProducto = grp.NumIdLineaProducto
    left outer join Merlin_ConceptosFacturacion_Clases as cla with (nolock) on cla.NumIdClaseProducto = lin.NumIdClaseProducto
    where {composite.Filtro}
    and (@listaPrecios is null or exists (select 1 from Merlin_ListaPreciosdetalle as P
        inner join merlin_ListaPreciosDetalle_Activa as Lpa on P.NumIdPrecio = Lpa.NumIdPrecio
        where Lpa.IntIdLista = @listaPrecios and P.NumIdConcepto = itm.NumIdConcepto))";
            var parms = new Dapper.DynamicParameters(composite.Parametros);
            parms.Add("listaPrecios", listaPrecios);
            parms.Add("maxResultados", maxResultados > 0 ? maxResultados : int.MaxValue);
            using (var dpCx = request.Context.Clone())
                item = (await dpCx.QueryAsync<Merlin_ConceptosFacturacion>(cmd, parms)).FirstOrDefault();
            if (item != null)
                Encontrados[key] = item;
            return item;
        }
    }
}
