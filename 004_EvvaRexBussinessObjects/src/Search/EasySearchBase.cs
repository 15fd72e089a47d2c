using MimeKit.Encodings;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using EvvaRex.Modelos.Shared;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Search
{
    public class EasySearchBase : Modelos.Shared.Base.BaseModelPrimario, IEasySearchParms
    {
        public bool JustCatchFilter { get; set; } = false;
        public string RegexTemplate { get; set; } = "^[0-9]+$";


        /// <summary>
        /// Defaults to the static lookup below; replacing it changes how SelectedItem gets filled.
        /// </summary>
        public Func<IEasySearchParms, Task> SelectItem { get; set; } = SelectItemFunc;

        /// <summary>
        /// numero minimo de caracteres que debe ginrgresar el usruario para comenzar a buscar
        /// </summary>
        public int MinimumCharsToStartSearching { get; set; } = 5;

        public EasySearchBase()
        {
            // Default result limit; callers may set it after construction.
            MaxResults = 15;
        }

        public object Context { get; set; }

        public string DisplayField { get; set; }
        public string KeyField { get; set; }
        public string SearchField { get; set; }


        public int MaxResults { get; set; }
        public Type SearchType { get; set; }
        public string WhereAdicional { get; set; }
        public string OrderBy { get; set; }
        public IValidable ValidableObject { get; set; }

        private bool _CanCreateNew;
        public bool CanCreateNew { get => _CanCreateNew; set => SetProperty(ref _CanCreateNew, value); }




        private string _Asset;

        public string Asset { get => _Asset; set => SetProperty(ref _Asset, value); }

        private string _AditionalFieldName;



        public string AditionalFieldName { get => _AditionalFieldName; set => SetProperty(ref _AditionalFieldName, value); }

        private SearchResults _SelectedItem;
        public SearchResults SelectedItem { get => _SelectedItem; set => SetProperty(ref _SelectedItem, value); }

        /// <summary>
        /// proporciona que la busqueda se gaga por codigo de barras
        /// es util para busquedas rapidas de un item que se ha leido con el lector de codigos
        /// </summary>
        public bool AllowSearchByCode { get; set; }

        public Func<IEasySearchParms, string, Task<SearchResults>> SearchByCode { get; set; }

        private static async Task SelectItemFunc(IEasySearchParms parm)
        {
            // Works on a clone of the caller's context, so Context must hold a DapperContext or
            // the cast throws; the using disposes only the clone.
            using (DapperContext dpCx = Cx.Clone((DapperContext)parm.Context))
            {

                // The column and table names are joined into the SQL text from KeyField,
                // SearchField and the SearchType class name, so the type name must match a table
                // name and the fields must be existing columns.
                string cmd = @"
                    select " + parm.KeyField + @" as [Key], " + parm.SearchField +
                    @" as DisplayField   from " + parm.SearchType.Name + @"   where " + parm.KeyField + @" = @Valor ";

                // The @Valor parameter is parm.KeyField, so the
                // lookup matches rows whose key equals that text; FirstOrDefault leaves SelectedItem null when
                // no row matches.
                parm.SelectedItem = (await dpCx.QueryAsync<SearchResults>(cmd, new { Valor = parm.KeyField })).FirstOrDefault();
            }
        }

        private string _Filter;

        public string Filter { get => _Filter; set => SetProperty(ref _Filter, value); }

        public Func<string, Task> FilterChanged { get; set; }

        public object Sender { get; set; }

        public Func<SearchResults, object, bool> SelectedItemCallBack { get; set; }

        public Func<SearchResults, object, Task<bool>> AsyncSelectedItemCallBack { get; set; }
        public Func<object, SearchResults,object, Task<bool>> AsyncSelectedItemWithSenderCallBack { get; set; }

        public Action<object, SearchResults, object> SelectedItemWithSenderCallBack { get; set; }

        public Func<IValidable, string, object, object> CreateNewFunc { get; set; }

        public Func<SearchResults, Task<ObservableCollection<string>>> GetToolTip { get; set; }

        public virtual async Task<ObservableCollection<SearchResults>> Search(string filter)
        {
            
            List<SearchResults> results = await SearchFuncs.Buscar(this, filter, this.AditionalFieldName,(DapperContext) this.Context);
            // A null result from the search is treated as an empty list, so the count check below
            // never meets null.
            results = results ?? new List<SearchResults>();
            // Creating a new record is offered only when nothing matched, a creation function is
            // set and the filter has visible text.
            CanCreateNew = results.Count == 0 && CreateNewFunc != null && !filter.IsNullOrEmptyOrWhiteSpace();
            // Copies only Key, AditionalField and DisplayField into new objects, so any other
            // fields filled by the search are dropped.
            ObservableCollection<SearchResults> ret = new ObservableCollection<SearchResults>(results.Select(s => new SearchResults()
            {
                Key = s.Key,
                AditionalField = s.AditionalField,
                DisplayField = s.DisplayField
            }).ToList());

            return ret;
        }

        /// <summary>
        /// permite verificar si el criterio de busqueda es suficiemetemtne
        /// largo como para realizar una consulta a la base de datos
        /// que consume tiempo y por lo tanto rinde mas en loscasos donde el numero de caracteres a elininar es grande
        /// </summary>
        public bool CanSendSerachRequest(string filter)
        {
            // Uses the literal 5, not MinimumCharsToStartSearching, so changing that property does
            // not change this check. A filter containing a space passes at any length; a null
            // filter throws.
            return filter.Length >=  5 || filter.Contains(" ");
        }
    }
}
