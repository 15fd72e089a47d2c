/*
 * Searches identification types. Search opens an API client for the call, asks QuickSearch for the
 * types that match the filter, and turns the JSON list it gets back into search results.
 */
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Items;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.Search
{
    public class SearchIdType : SearchBase
    {
        public SearchIdType() : base()
        {
            Asset = null;
        }

        public override async Task<ObservableCollection<SearchResults>> Search(string filter)
        {
            ObservableCollection<SearchResults> res = new ObservableCollection<SearchResults>();
            // The client is disposed when the using block ends, whether the request succeeded or
            // threw.
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                QuickSearch svc = new QuickSearch(svcClient);
                try
                {
                    if (CanSendSerachRequest(filter))
                    {
                        // A null AditionalFieldName is sent as an empty string.
                        string resS = await svc.SearchIdTypeAsync(UserCredentials.Serialized, filter, AditionalFieldName ?? string.Empty);
                        res = new ObservableCollection<SearchResults>(JsonConvert.DeserializeObject<List<SearchResults>>(resS));
                    }
                }
                catch (Exception ex)
                {
                    // A failed call or unreadable JSON is logged to EstadoValidar and not
                    // rethrown, so the caller gets the empty collection instead of an exception.
                    EstadoValidar.AddInconsistencia("", $"{nameof(SearchIdType)}.{nameof(Search)}()", ex, TipoInconsistencia.Inconsistencia, GrupoInconsistencias.Todas);
                }
            }
            return res;
        }
    }
}
