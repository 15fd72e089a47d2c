/*
 * Searches people, limited to the given roles. Search hands the filter, roles, extra field and
 * phone option to ApiFuncs.SearchPeople and does no filter check of its own here. BuscarPorCodigo
 * fetches one person by identification from QuickSearch, unzips and deserializes the reply, and
 * puts it in SelectedItem.
 */
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Items;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.Search
{
    public class SearchPeople : SearchBase
    {

        public SearchPeople(RolDelTercero[] roles)
            : base()
        {
            Asset = null;
            Roles = roles;
            // Both constructors set StrNitUsuario as the extra field. It goes to both the list
            // search and the lookup by identification.
            AditionalFieldName = "StrNitUsuario";
            SearchByCode = BuscarPorCodigo;
            AllowSearchByCode = true;
            Title = "Encuentra una persona";
        }

        public SearchPeople()
        {
            Asset = null;
            // When no roles are given, the search is limited to clients.
            Roles = new RolDelTercero[] { RolDelTercero.Cliente };
            AditionalFieldName = "StrNitUsuario";
            AllowSearchByCode = true;
            SearchByCode = BuscarPorCodigo;
            Title = "Encuentra una persona";
        }

        #region Public Properties
        public Enums.RolDelTercero[] Roles { get; set; }
        public bool IncludePhoneDirInSearch { get; set; }

        #endregion

        public override async Task<ObservableCollection<SearchResults>> Search(string filter)
        {
            ObservableCollection<SearchResults> res = new ObservableCollection<SearchResults>(await ApiFuncs.SearchPeople(this, filter, Roles, AditionalFieldName ?? string.Empty, IncludePhoneDirInSearch));
            return res;
        }

        #region Private Methods

        private async Task BuscarPorCodigo(string obj)
        {
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                QuickSearch svc = new QuickSearch(svcClient);
                try
                {
                    // SelectedItem is cleared first. It stays null when the call fails or when the
                    // reply's Result is not a string.
                    SelectedItem = null;
                    string respuesta = await svc.SearchTerceroByIdentificationAsync(UserCredentials.Serialized, obj, AditionalFieldName ?? string.Empty);
                    EvvaRexSoaResult result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));
                    if (result.Result is string resultS)
                        SelectedItem = JsonConvert.DeserializeObject<SearchResults>(resultS);
                }
                catch (Exception ex)
                {
                    // Errors are logged to EstadoValidar and not rethrown, so the code search ends
                    // quietly with nothing selected.
                    EstadoValidar.AddInconsistencia("", $"Searchpeople.{nameof(BuscarPorCodigo)}()", ex, TipoInconsistencia.Inconsistencia, GrupoInconsistencias.Todas);
                }
            }
        }
        #endregion
    }
}
