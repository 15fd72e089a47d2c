/*
 * Configures a search. Display, search and key fields, filter text, an extra where clause, a regex
 * template and a result cap go with Search, which returns its matches as an observable collection
 * of SearchResults. Callers can also search by code, load tooltip lines for a result, and react to
 * a selection through a synchronous or an asynchronous callback.
 */
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared
{
    public interface ISearchParms
    {
        string Title { get; set; }
        bool AllowSearchByCode { get; set; }
        string Asset { get; set; }
        string AditionalFieldName { get; set; }
        string WhereAdicional { get; set; }
        string RegexTemplate { get; set; }
        SearchResults SelectedItem { get; set; }
        int MaxResults { get; set; }
        string DisplayField { get; set; }
        string SearchField { get; set; }
        string KeyField { get; set; }
        Type SearchType { get; set; }
        Func<string, Task> SearchByCode { get; set; }
        Task<ObservableCollection<SearchResults>> Search(string filter);
        string Filter { get; set; }

        Func<SearchResults, Task<ObservableCollection<ToolTipLine>>> ToolTipInfo { get; set; }

        Action<SearchResults> SelectedItemCallBack { get; set; }

        Func<SearchResults, Task> AsyncSelectedItemCallBack { get; set; }
    }
}
