using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.Common.Interfaces
{
    /// <summary>
    /// This interface holds everything a quick-search control needs: the query context, the fields,
    /// the callbacks and how to create a new item.
    /// </summary>
    public interface IEasySearchParms
    {
        /// <summary>
        /// Contexto de dapper, asociado a la conexion por donde se realizarán las consultas
        /// </summary>
        DapperContext Context { get; set; }
        /// <summary>
        /// Habilitar o deshabilitar búsqueda por código
        /// </summary>
        bool AllowSearchByCode { get; set; }
        /// <summary>
        /// Activo que se va a obtener en el buscador fácil
        /// </summary>
        string Asset { get; set; }
        /// <summary>
        /// Nombre de campo adicional que se desea obtener
        /// </summary>
        string AditionalFieldName { get; set; }
        /// <summary>
        /// Filtro Where adicional para la búsqueda
        /// </summary>
        string WhereAdicional { get; set; }
        /// <summary>
        /// Plantilla Regex, default: (.{validateCheckDigitBeforeSearch != null ? 0 : 3 }(.*))
        /// </summary>
        string RegexTemplate { get; set; }
        /// <summary>
        /// Elemento seleccionado, si se establece en error no se borrará el texto del control para permitir la corrección
        /// </summary>
        SearchResults SelectedItem { get; set; }
        /// <summary>
        /// Número máximo de resultados de la búsqueda
        /// </summary>
        int MaxResults { get; set; }
        /// <summary>
        /// Propiedad de de display fiend
        /// </summary>
        string DisplayField { get; set; }
        /// <summary>
        /// Propiedad de propiedad de busqueda
        /// </summary>
        string SearchField { get; set; }
        /// <summary>
        /// Propiedad de propiedad de búsqueda
        /// </summary>
        string KeyField { get; set; }
        /// <summary>
        /// Whether the search may offer to create an item that was not found. The item is built
        /// through CreateNewFunc.
        /// </summary>
        bool CanCreateNew { get; set; }
        /// <summary>
        /// Objeto Search Type a buscar
        /// </summary>
        Type SearchType { get; set; }
        /// <summary>
        /// The object that started the search, passed on to AsyncSelectedItemWithSenderCallBack.
        /// </summary>
        Object Sender { get; set; }
        /// <summary>
        /// Called for a direct lookup by code when AllowSearchByCode is enabled. It receives these
        /// same parameters and the typed code.
        /// </summary>
        Func<IEasySearchParms, string, System.Threading.Tasks.Task<SearchResults>> SearchByCode { get; set; }
        /// <summary>
        /// Returns the matches for the filter text, up to MaxResults.
        /// </summary>
        System.Threading.Tasks.Task<ObservableCollection<SearchResults>> Search(string filter);
        /// <summary>
        /// There are three selection callbacks: a synchronous one, an asynchronous one, and an
        /// asynchronous one that also gets Sender. Each returns a bool for the selection.
        /// </summary>
        Func<SearchResults, DapperContext, bool> SelectedItemCallBack { get; set; }
        Func<SearchResults, DapperContext, Task<bool>> AsyncSelectedItemCallBack { get; set; }
        Func<Object, SearchResults, DapperContext, Task<bool>> AsyncSelectedItemWithSenderCallBack { get; set; }

        /// <summary>
        /// Funcion que crea el objeto en la clase asociada al searchType
        /// </summary>
        Func<IValidable, string, DapperContext, Object> CreateNewFunc { get; set; }

        /// <summary>
        /// Almacena el objeto usado para crear un nuevo objeto, de tal manera que su serialización se use para la validación del objeto.
        /// </summary>
        IValidable ValidableObject { get; set; }
        /// <summary>
        /// Returns the lines of tooltip text for a result.
        /// </summary>
        Func<SearchResults, Task<ObservableCollection<string>>> GetToolTip { get; set; }
    }
}
