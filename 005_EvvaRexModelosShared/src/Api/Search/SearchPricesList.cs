/*
 * Searches price lists of one type. Search first drops null or short filters. It then sends the
 * filter and the numeric value of TipoLista to QuickSearch and turns the JSON reply into search
 * results.
 */
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.Search
{
    public class SearchPricesList : SearchBase
    {
        /// <summary>
        /// Tipo de lista de precios a buscar
        /// </summary>
        public TiposListaPrecios TipoLista { get; set; }

        public SearchPricesList(TiposListaPrecios tipoLista)
              : base()
        {
            Asset = null;
            TipoLista = tipoLista;
        }

        public override async Task<ObservableCollection<SearchResults>> Search(string filter)
        {
            ObservableCollection<SearchResults> res = new ObservableCollection<SearchResults>();
            if (filter == null)
                return res;
            // Only filters of at least five characters, or containing a space, reach the service.
            // For example "abc" returns an empty list with no request, while "ab c" goes on.
            if (filter.Length >= 5 || filter.Contains(" "))
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                QuickSearch svc = new QuickSearch(svcClient);
                try
                {
                        if (CanSendSerachRequest(filter))
                        {
                            string resS = await svc.SearchListaPreciosAsync(UserCredentials.Serialized, (int)TipoLista, filter, AditionalFieldName ?? string.Empty);
                            // A null reply leaves the collection empty.
                            if (resS != null)
                                res = new ObservableCollection<SearchResults>(JsonConvert.DeserializeObject<List<SearchResults>>(resS));
                        }
                }
                catch (Exception ex)
                {
                    EstadoProceso estado = new EstadoProceso();
                    estado.AddInconsistencia("", $"{nameof(SearchPricesList)}.{nameof(Search)}()", ex, TipoInconsistencia.Inconsistencia, GrupoInconsistencias.Todas);
                    // The error is not logged to a shared state here. Its text becomes a single
                    // result with Key 0, so the caller sees the failure as a row in the list.
                    res.Add(new SearchResults { Key = 0m, DisplayField = estado.ToString() });
                }
            }
            return res;
        }
    }
}
