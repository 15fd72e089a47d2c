/*
 * Declares a group of features over one element type T. It holds the element being edited, the
 * selected feature, the search parameters and the data context. It also holds asynchronous hooks
 * that get the element and a context to check existence, prepare a save, act before an insert and
 * follow an insert or update with its CRUD operation.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Options
{
    /// <summary>
    /// The features over one element type, the element being edited and the hooks run on load and save.
    /// </summary>
    public interface IFeatureSet<T> where T : BaseModel
    {
        Type Alias { get; set; }
        ModoProcesamiento Modo { get; set; }
        List<DelegateCommandBase> DelegateCommands { get; set; }
        List<string> IgnorablePropertiesChanged { get; set; }
        List<string> AlwaysRefreshFields { get; set; }
        IEasySearchParms SearchElementParms { get; set; }
        T FeaturedElement { get; set; }
        DapperContext Context { get; set; }
        bool LoadingItem { get; set; }
        bool Loading { get; set; }
        string Name { get; set; }
        ObservableCollection<IFeature<T>> Features { get; set; }
        IFeature<T> SelectedFeature { get; set; }
        int IdModo { get; set; }
        void RefreshCommands();
        /// <summary>
        /// The hooks are plain delegate properties, so an unset one is null and each caller has to
        /// check it before invoking.
        /// </summary>
        Func<BaseModel, DapperContext, Task<bool>> ItemExists { get; set; }
        Func<BaseModel, DapperContext, Task> BeforeSave { get; set; }
        string ParentId { get; set; }
        Action<GenericMessage> Listen { get; set; }
        Func<Task> PreInsertAction { get; set; }
        Func<BaseModel, string, CrudOperation, DapperContext, Task> PostInsertUpdateAction { get; set; }
        /// <summary>
        /// Receives the whole feature set rather than one feature, so a single hook can act over
        /// every feature of the set together.
        /// </summary>
        Func<IFeatureSet<T>, Task> FeaturesControl { get; set; }
    }
}
