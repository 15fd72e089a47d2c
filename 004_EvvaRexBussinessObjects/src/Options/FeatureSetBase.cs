using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Options
{
    /// <summary>
    /// Base for a set of features over one element type; licence checking is wired in the
    /// constructor and runs once per instance.
    /// </summary>
    public class FeatureSetBase<T> : BaseModel, IFeatureSet<T>, INotifyPropertyChanged where T : BaseModel
    {
        #region ++Constructor

        public FeatureSetBase()
        {
            // The default licence control is the base check; replacing this delegate skips it
            // unless the replacement calls it.
            LicenceControl = new Func<IFeatureSet<T>, Task>(LicenceControlBase);
            LicenceControlProcesado = false;

            // Changes to SelectedDate are forwarded to the key-modified handlers.
            PropertyChanged += FeatureSetBase_PropertyChanged;
        }

        /// <summary>
        /// Async void: exceptions from the async handler are not observed by the code that set the
        /// property.
        /// </summary>
        private async void FeatureSetBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SelectedDate))
            {
                // The synchronous handler always runs before the asynchronous one.
                RaiseKeyModified?.Invoke(SelectedDate, this);
               
                if (RaiseKeyModifiedAsync != null)
                    await RaiseKeyModifiedAsync(SelectedDate, this);
            }
         
        }

        #endregion

        #region IFeatureSet

        /// <summary>
        /// Alias defaults to the element type of the set.
        /// </summary>
        public Type Alias { get; set; } = typeof(T);
        public ModoProcesamiento Modo { get; set; } = ModoProcesamiento.Session;
        public List<DelegateCommandBase> DelegateCommands { get; set; } = new List<DelegateCommandBase>();

        /// <summary>
        /// Propiedades que no van a activar una propiedad ObjectHasChanges, y que no van a tener control de cambios
        /// Ej: IsSelected en una lista
        /// </summary>
        public List<string> IgnorablePropertiesChanged { get; set; } = new List<string> { "ImageSet" };

        /// <summary>
        /// Campos que siempre se van a actualizar en la base de datos. 
        /// 
        /// Nota: El ORM llena esta lista la consultar. No se debe editar en la app
        /// </summary>
        public List<string> AlwaysRefreshFields { get; set; } = new List<string>();

        private IEasySearchParms _SearchElementParms;
        public IEasySearchParms SearchElementParms
        {
            get { return _SearchElementParms; }
            set { SetProperty(ref _SearchElementParms, value); }
        }

        private DateTime _SelectedDate;
        public DateTime SelectedDate
        {
            get => _SelectedDate;
            set { SetProperty(ref _SelectedDate, value); }
        }


        private T _FeaturedElement;
        public T FeaturedElement
        {
            get { return _FeaturedElement; }
            set { SetProperty(ref _FeaturedElement, value); }
        }

        public DapperContext Context { get; set; }
        public bool LoadingItem { get; set; }
        public string Name { get; set; }

        private ObservableCollection<IFeature<T>> _Features;
        public ObservableCollection<IFeature<T>> Features
        {
            get { return _Features; }
            set { SetProperty(ref _Features, value); }
        }

        private ObservableCollection<IFeature<T>> _VisibleFeatures;
        public ObservableCollection<IFeature<T>> VisibleFeatures
        {
            get => _VisibleFeatures;
            set => SetProperty(ref _VisibleFeatures, value);
        }


        private IFeature<T> _SelectedFeature;
        public IFeature<T> SelectedFeature
        {
            get { return _SelectedFeature; }
            set { SetProperty(ref _SelectedFeature, value); }
        }

        private int _IdModo;
        public int IdModo
        {
            get => _IdModo;
            set => SetProperty(ref _IdModo, value);
        }


        public void RefreshCommands()
        {
            DelegateCommands.ForEach(c => { c.RaiseCanExecuteChanged(); });
        }


        public Func<BaseModel, DapperContext, Task<bool>> ItemExists { get; set; }
        public Func<BaseModel, DapperContext, Task> BeforeSave { get; set; }

        private string _ParentId;
        public string ParentId
        {
            get { return _ParentId; }
            set { SetProperty(ref _ParentId, value); }
        }

        public Action<GenericMessage> Listen { get; set; }

        /// <summary>
        /// Accion en la que cada aplicacion implementa su PreInsertAction.
        /// </summary>
        public Func<Task> PreInsertAction { get; set; }
        public Func<BaseModel, string, CrudOperation, DapperContext, Task> PostInsertUpdateAction { get; set; }

        /// <summary>
        /// logica que se va a disparar cuando se cargue el FeatureSet. 
        /// Aquí se trae la configuración, del DNA de cada caracteristica
        /// </summary>
        public Func<IFeatureSet<T>, Task> FeaturesControl { get; set; }
        /// <summary>
        /// Logica que se va a disparar cuando se carga el FeatureSet.
        /// Aquí se chequea el DNA, y se cambia el page control para mostrar informativo
        /// </summary>
        public Func<IFeatureSet<T>, Task> LicenceControl { get; set; }
        public bool LicenceControlProcesado { get; private set; }
        public Action<object, IFeatureSet<T>> RaiseKeyModified { get; set; }

        public Func<object, IFeatureSet<T>, Task> RaiseKeyModifiedAsync { get; set; }

        public void NotifyFeatureSet(GenericMessage message)
        {
            Listen?.Invoke(message);
        }

        /// <summary>
        /// Explicit implementation that maps the interface flag onto the base model's Loading
        /// property.
        /// </summary>
        bool IFeatureSet<T>.Loading
        {
            get => base.Loading;
            set => base.Loading = value;
        }

        #endregion

        #region 3. Funcs

        /// <summary>
        /// Marks features whose licence elements are not granted as not allowed and swaps their
        /// page for the no-licence view.
        /// </summary>
        public async Task LicenceControlBase(IFeatureSet<T> featureSet)
        {
            if (!LicenceControlProcesado)
            {
                // The flag is set before the loop, so a failure part-way through is not retried on
                // a later call.
                LicenceControlProcesado = true;
                foreach (var feature in featureSet.Features)
                {
                    DnaObject ok = await CacheInfo.Cache.GetNonDbObjectAsync<DnaObject>(feature.Dna, Context);
                    // Only an explicit false state blocks a feature; a null result from the cache
                    // throws here.
                    if (ok.State == false)
                    {
                        feature.IsAllowed = false;
                        feature.PageControl = @"EvvaRex.Administrativo.Controls.Feature.SinLicenciaView";
                    }
                }
            }
        }

        #endregion
    }
}
