using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.Search
{
    /// <summary>
    /// Base of the searches that ask the API (items, people, documents, id types, price lists):
    /// the ISearchParms a search control works with; each search runs its own query in Search.
    /// Errors are recorded in EstadoValidar.
    /// </summary>
    public abstract class SearchBase : BaseModel, ISearchParms
    {
        private SearchResults _SelectedItem;
        private string _Filter;

        public string Title { get; set; }
        public bool AllowSearchByCode { get; set; }
        public string Asset { get; set; }
        public string AditionalFieldName { get; set; }
        public string WhereAdicional { get; set; }
        public string RegexTemplate { get; set; }
        public SearchResults SelectedItem { get => _SelectedItem; set => SetProperty(ref _SelectedItem, value); }
        public int MaxResults { get; set; }
        public string DisplayField { get; set; }
        public string SearchField { get; set; }
        public string KeyField { get; set; }
        public Type SearchType { get; set; }
        public Func<string, Task> SearchByCode { get; set; }
        public string Filter { get => _Filter; set => SetProperty(ref _Filter, value); }
        public Func<SearchResults, Task<ObservableCollection<ToolTipLine>>> ToolTipInfo { get; set; }
        public Action<SearchResults> SelectedItemCallBack { get; set; }
        public Func<SearchResults, Task> AsyncSelectedItemCallBack { get; set; }
        /// <summary>
        /// Cancels a pending lookup by code.
        /// </summary>
        public CancellationToken CancellSearchToken { get; set; }

        public abstract Task<ObservableCollection<SearchResults>> Search(string filter);

        /// <summary>
        /// A filter is worth sending to the server when it has at least 5 characters or contains a
        /// space; "ABCD" is not sent, "AB C" is.
        /// </summary>
        public bool CanSendSerachRequest(string filter)
        {
            return filter.Length >= 5 || filter.Contains(" ");
        }
    }
}
