/*
 * Filters the tags of one capture group as the user types. Each change of Filtro runs a search,
 * maps the hits back onto the group's full tag list, and publishes the result through
 * CapturarInfo.FoundTags and the SearchResultsChanged event. Every published list also contains
 * all selected tags, sorted to its top, so a filter does not hide the current selection. A version
 * counter discards the results of searches overtaken by newer input. A blank filter that cannot be
 * searched restores the group's default Tags.
 */
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Dialogs
{
    /// <summary>
    /// Carries the list that TagsFilter publishes; the same list also fills the new FoundTags
    /// collection.
    /// </summary>
    public class SearchResultsEventArgs : EventArgs
    {
        public List<EvvaRex_Tags> SearchResults { get; set; }

        public SearchResultsEventArgs(List<EvvaRex_Tags> searchResults)
        {
            SearchResults = searchResults;
        }
    }
    public class TagsFilter : BaseModel
    {
        #region Fields
        private GrupoCapturaEtiqueta _CapturarInfo;
        private string _Filtro;
        private IEasySearchParms _ParmsBusqueda;
        private int _VersionFiltro;
        #endregion
        #region Events
        public event EventHandler<SearchResultsEventArgs> SearchResultsChanged;
        #endregion
        protected virtual void OnSearchResultsChanged(List<EvvaRex_Tags> tags)
        {
            SearchResultsChanged?.Invoke(this, new SearchResultsEventArgs(tags));
        }
        public TagsFilter(DapperContext context, GrupoCapturaEtiqueta grupo)
        {
            Context = context;
            CapturarInfo = grupo;
            // Search parameters are built once, for the tag group whose id is the group's
            // IdGrupoTag cast to EvvaRexTagsGroups.
            ParmsBusqueda = SearchFuncs.GetSearchTagsParms((DapperContext)CapturarInfo.Context, (EvvaRexTagsGroups)CapturarInfo.Grupo.IdGrupoTag, OnTagSelected, null, null, null);
            // Until a filter is typed, the visible list is the group's default Tags.
            CapturarInfo.FoundTags = CapturarInfo.Tags;
            PropertyChanged += TagsFilter_PropertyChanged;
        }
        private async void TagsFilter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Filtro))
            {
                try
                {
                    await FiltrarEtiquetas();
                }
                catch (Exception ex)
                {
                    // The handler is async void, so exceptions are caught here and only written to
                    // debug output.
                    System.Diagnostics.Debug.WriteLine(ex);
                }
            }
        }

        #region Properties
        private DapperContext Context { get; set; }
        public GrupoCapturaEtiqueta CapturarInfo
        {
            get => _CapturarInfo;
            set => SetProperty(ref _CapturarInfo, value);
        }
        public string Filtro
        {
            get => _Filtro;
            set => SetProperty(ref _Filtro, value);
        }
        public IEasySearchParms ParmsBusqueda
        {
            get => _ParmsBusqueda;
            set => SetProperty(ref _ParmsBusqueda, value);
        }
        #endregion

        #region Metodos
        private async Task FiltrarEtiquetas()
        {
            // Example: typing "ab" and then "abc" starts calls with versions 1 and 2. When the
            // first search returns, _VersionFiltro is already 2, so its results are dropped and
            // only the "abc" results get published.
            var version = ++_VersionFiltro;
            if (SearchFuncs.CanSearch(ParmsBusqueda, Filtro, null, Context))
            {
                var results = await SearchFuncs.Buscar(ParmsBusqueda, Filtro, null, Context);
                if (version != _VersionFiltro)
                    return;

                // Hits are matched to Todas by IdTag, so the order follows Todas rather than the
                // search ranking. At most 30 are kept before selected tags are added.
                var encontrados = CapturarInfo.Todas.Where(x => results.Select(s => (int)s.Key).ToList().Contains(x.IdTag)).Take(30).ToList();
                EncontrarSeleccionados(encontrados);
            }
            else
            {
                // A non-blank filter that cannot be searched leaves the current list unchanged.
                if (Filtro.IsNullOrEmptyOrWhiteSpace())
                {
                    EncontrarSeleccionados(CapturarInfo.Tags.ToList());
                }
            }
        }

        private bool OnTagSelected(SearchResults results, object arg2)
        {
            throw new NotImplementedException("No es necesario el callback aca");
        }

        private void EncontrarSeleccionados(List<EvvaRex_Tags> encontrados)
        {
            // Each selected tag missing from the hits is appended from Todas, so the list can grow
            // past 30. First throws if Todas has no tag with that IdTag.
            foreach (var seleccionado in CapturarInfo.SelectedTags)
            {
                var tagsSeleccionados = encontrados.Where(x => x.IdTag == seleccionado.IdTag).FirstOrDefault();
                if (tagsSeleccionados == null)
                    encontrados.Add(CapturarInfo.Todas.Where(x => x.IdTag == seleccionado.IdTag).First());
            }
            // True sorts before false, so selected tags come first. OrderByDescending is stable,
            // so each group keeps its earlier order.
            encontrados = encontrados.OrderByDescending(x => x.IsSelected).ToList();
            // FoundTags is replaced with a new collection rather than edited in place, and the
            // same list is then raised through the event.
            CapturarInfo.FoundTags = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Tags>(encontrados);
            OnSearchResultsChanged(encontrados);
        }

        #endregion
    }
}
