/*
 * Describes a search box's settings and hooks: the asset, field names, extra where clause,
 * ordering and template used to query and show results, limits on result count and typed
 * characters, and callbacks typed for selection, filter changes, lookup by code, creating new
 * entries and tooltips. It extends INotifyPropertyChanged, so bound views can follow changes to
 * these settings.
 */
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Search
{
    public interface IEasySearchParms: INotifyPropertyChanged
    {
        object Context { get; set; }
        bool AllowSearchByCode { get; set; }
        string Asset { get; set; }
        string AditionalFieldName { get; set; }
        string WhereAdicional { get; set; }
        string OrderBy { get; set; }
        string RegexTemplate { get; set; }
        SearchResults SelectedItem { get; set; }
        Func<IEasySearchParms, Task> SelectItem { get; set; }
        int MaxResults { get; set; }
        string DisplayField { get; set; }
        string SearchField { get; set; }
        string KeyField { get; set; }
        bool CanCreateNew { get; set; }
        Type SearchType { get; set; }
        object Sender { get; set; }
        string Filter { get; set; }
        bool JustCatchFilter { get; set; }
        /// <summary>
        /// Three selection callbacks differ by signature: async with one extra object, sync with a
        /// sender and an extra object, and async with both; the async forms return
        /// Task&lt;bool&gt;.
        /// </summary>
        Func<SearchResults, object, Task<bool>> AsyncSelectedItemCallBack { get; set; }
        Action<object, SearchResults, object> SelectedItemWithSenderCallBack { get; set; }
        Func<object, SearchResults, object, Task<bool>> AsyncSelectedItemWithSenderCallBack { get; set; }
        Func<string, Task> FilterChanged { get; set; }
        /// <summary>
        /// Receives the search settings themselves and a code string, and returns a single result
        /// rather than a list.
        /// </summary>
        Func<IEasySearchParms, string, Task<SearchResults>> SearchByCode { get; set; }
        /// <summary>
        /// The only method; it returns the results for a filter as an observable collection.
        /// </summary>
        Task<ObservableCollection<SearchResults>> Search(string filter);
        Func<SearchResults, object, bool> SelectedItemCallBack { get; set; }
        /// <summary>
        /// Gets the IValidable, a string and an object, and returns the created object untyped.
        /// </summary>
        Func<IValidable, string, object, object> CreateNewFunc { get; set; }
        IValidable ValidableObject { get; set; }
        Func<SearchResults, Task<ObservableCollection<string>>> GetToolTip { get; set; }
        int MinimumCharsToStartSearching { get; set; }
    }
}
