/*
 * Hosts a set of feature pages for one entity type and keeps the current record validated.
 * Construction picks an IFeatureSet that matches TType and subscribes to its PropertyChanged
 * event. When FeaturedElement changes, the new record is validated, passed to the GuiHelper, and
 * watched, so each later edit validates only that property. LoadPages builds one tab per feature
 * by loading the page type by name and binding its Item, Feature and GuiHelper to this control. A
 * page that fails to build gets an error tab instead. SeleccionarTab selects the tab whose PageId
 * matches the chosen feature.
 */
using EvvaRexException = EvvaRex.Modelos.Shared.EvvaRexException;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Recursos.Controles.Controls;
using EvvaRex.Tools.Dapper;
using ItemFuncs = EvvaRex.BussinessObjects.Items.ItemFuncs;
using EvvaRex.Modelos.Transaccional;
using DummieEntity = EvvaRex.Modelos.Shared.DummieEntity;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Administrativo.Controls.Feature.Items;

namespace EvvaRex.Administrativo.Controls.Feature
{
    public class MaestroFeatured<TType, GIGuiHelper> : UserControl
        where TType : BaseModel
        where GIGuiHelper : IGuiHelper<TType>
    {
        #region Contenido
        //Contenido
        //----------------
        private Grid layoutRoot;
        private Grid lstLayout;
        private QuickSearchControl searchControl;
        private ListView opciones;
        private TabControl tabs;
        #endregion

        #region Constructor
        //Constructor
        //----------------
        public MaestroFeatured()
        {
            Init(Cx.CloneOrDefault(null));
        }
        /// <summary>
        /// Context is assigned before GetFeatureSet because every ItemFuncs factory receives it.
        /// The returned set must implement INotifyPropertyChanged or the cast throws. The handler
        /// attached here drives validation and the GuiHelper updates.
        /// </summary>
        private void Init(DapperContext dapperContext)
        {
            Context = dapperContext;
            FeatureSet = GetFeatureSet();
            ((INotifyPropertyChanged)FeatureSet).PropertyChanged += FeatureSet_PropertyChanged;
        }
        #endregion

        #region Propiedades
        //Propiedades
        //----------------
        public List<FeatureBaseControl<TType, GIGuiHelper>> Pages { get; set; } = new List<FeatureBaseControl<TType, GIGuiHelper>>();

        /// <summary>
        /// The same validator serves whole-record validation (a null property name) and
        /// single-property validation.
        /// </summary>
        private FeatureValidationBase<TType> _validator = new FeatureValidationBase<TType>();
        /// <summary>
        /// This is the record that currently has FeaturedElement_PropertyChanged attached; it is
        /// kept so the handler can be removed when FeaturedElement moves to another record.
        /// </summary>
        private TType _elementoSuscrito;
        /// <summary>
        /// Collects the substitute features created in LoadPages for pages that could not be built.
        /// </summary>
        private List<IFeature<DummieEntity>> FeaturesWithError { get; set; } = new List<IFeature<DummieEntity>>();
        #endregion

        #region Data Context
        //Dependency Data Context
        //----------------
        private async void FeatureSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FeatureSet.FeaturedElement))
            {
                // A null record skips validation but still clears the helper's Item and drops the
                // old subscription below.
                if (FeatureSet.FeaturedElement != null)
                    await _validator.Validate((FeatureSet.FeaturedElement), FeatureSet, null, Context);

                // GuiHelper must already be set, which LoadPages does, before FeaturedElement
                // changes. Because the validation is awaited first, the helper and the
                // subscription are updated only after Validate finishes.
                GIGuiHelper helper = GuiHelper;
                helper.Item = FeatureSet.FeaturedElement;
                // The handler is detached from the previous record before it is attached to the
                // new one, so each record has at most one subscription.
                if (_elementoSuscrito != null)
                    _elementoSuscrito.PropertyChanged -= FeaturedElement_PropertyChanged;
                _elementoSuscrito = FeatureSet.FeaturedElement;
                if (_elementoSuscrito != null)
                    _elementoSuscrito.PropertyChanged += FeaturedElement_PropertyChanged;
            }
        }
        private async void FeaturedElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Edits are skipped while LoadingItem is true or when the property is listed as
            // ignorable. Otherwise only the changed name is validated, e.g. editing a field named
            // Codigo passes "Codigo" instead of null. The code validates FeaturedElement, which is
            // the sender while the subscription is current.
            if (FeatureSet.IgnorablePropertiesChanged.Contains(e.PropertyName) == false && FeatureSet.LoadingItem == false)
                await _validator.Validate((FeatureSet.FeaturedElement), FeatureSet, e.PropertyName, Context);
        }

        /// <summary>
        /// This context is used only by the feature-set factories; pages and the helper receive
        /// FeatureSet.Context instead.
        /// </summary>
        private DapperContext Context { get; set; }

        /// <summary>
        /// No change callback is registered, so replacing FeatureSet later does not move the
        /// PropertyChanged subscription made in Init.
        /// </summary>
        public static readonly DependencyProperty FeatureSetProperty = DependencyProperty.Register(nameof(FeatureSet), typeof(IFeatureSet<TType>), typeof(MaestroFeatured<TType, GIGuiHelper>), new PropertyMetadata(null));
        public IFeatureSet<TType> FeatureSet
        {
            get
            {
                return (IFeatureSet<TType>)GetValue(FeatureSetProperty);
            }
            set
            {
                SetValue(FeatureSetProperty, value);
            }
        }


        public static readonly DependencyProperty GuiHelperProperty = DependencyProperty.Register(nameof(GuiHelper), typeof(GIGuiHelper), typeof(MaestroFeatured<TType, GIGuiHelper>), new PropertyMetadata(null, OnGuiHelperChanged));
        public GIGuiHelper GuiHelper
        {
            get
            {
                return ((GIGuiHelper)GetValue(GuiHelperProperty));
            }
            set
            {
                SetValue(GuiHelperProperty, value);
            }
        }
        /// <summary>
        /// The current ParentID is copied into each newly assigned helper. The null checks let
        /// GuiHelper be cleared to null without error.
        /// </summary>
        private static void OnGuiHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MaestroFeatured<TType, GIGuiHelper> self = d as MaestroFeatured<TType, GIGuiHelper>;
            if (self != null)
                if (self.GuiHelper != null)
                {
                    GIGuiHelper helper = self.GuiHelper;
                    helper.ParentId = self.ParentID;
                }
        }

        /// <summary>
        /// ParentID has no callback, so a new value reaches the helper only the next time GuiHelper
        /// is assigned. For example, a ParentID set before LoadPages reaches the helper that
        /// LoadPages creates.
        /// </summary>
        public static readonly DependencyProperty ParentIDProperty = DependencyProperty.Register(nameof(ParentID), typeof(string), typeof(MaestroFeatured<TType, GIGuiHelper>), new PropertyMetadata(null));
        public string ParentID
        {
            get
            {
                return (string)GetValue(ParentIDProperty);
            }
            set
            {
                SetValue(ParentIDProperty, value);
            }
        }
        #endregion

        #region Contenido
        //Contenido
        //----------------

        private IFeatureSet<TType> GetFeatureSet()
        {
            // The type must match exactly, so a subclass of any entity listed here falls through
            // to the NotImplementedException below.
            Type tipoEntidad = typeof(TType);
            if (tipoEntidad == typeof(Merlin_ConceptosFacturacion))
                return (IFeatureSet<TType>)ItemFuncs.GetItemStandardFeatureSet(Context);

            if (tipoEntidad == typeof(Merlin_ConceptosFacturacion_Clases))
                return (IFeatureSet<TType>)ItemFuncs.GetClaseStandardFeatureSet(Context);

            if (tipoEntidad == typeof(Merlin_ConceptosFacturacion_Lineas))
                return (IFeatureSet<TType>)ItemFuncs.GetLineaStandardFeatureSet(Context);

            if (tipoEntidad == typeof(Merlin_ConceptosFacturacion_Grupos))
                return (IFeatureSet<TType>)ItemFuncs.GetGrupoStandardFeatureSet(Context);

                if (tipoEntidad == typeof(DummieEntity))
            {
                return (IFeatureSet < TType >) ItemFuncs.GetDummieFeatureSet(Context);
            }

            throw new NotImplementedException($"{nameof(MaestroFeatured<TType, GIGuiHelper> )}.{nameof(GetFeatureSet)}({tipoEntidad.Name}). " +
                    $"Requiere implementar IFeatureSet<T> para {tipoEntidad.Name}" +
                    $" , Ejemplo: EvvaRex.BussinessObjects.Items.{nameof(ItemFuncs.GetItemStandardFeatureSet)}"
                );
        }
        /// <summary>
        /// Call this after construction, since it reads FeatureSet.Features. It adds one tab per
        /// feature, either the page or an error tab, so tab positions follow the order of Features.
        /// </summary>
        public void LoadPages(TabControl tabs)
        {
            foreach (IFeature<TType> Opcion in FeatureSet.Features)
            {
                //Page 
                try
                {
                    // Assembly.GetType returns null for an unknown name, so CreateInstance throws.
                    // A type that does not derive from FeatureBaseControl<TType, GIGuiHelper>
                    // fails the cast. Both cases land in the catch.
                    var TypeAssembly = Assembly.Load(Opcion.PageAssembly);
                    System.Type MyType = TypeAssembly.GetType(Opcion.PageControl);
                    FeatureBaseControl<TType, GIGuiHelper> MyInstance = (FeatureBaseControl<TType, GIGuiHelper>)Activator.CreateInstance(MyType);
                    Pages.Add(MyInstance);
                    // Pages share the feature set's context, not this control's Context field.
                    MyInstance.Context = FeatureSet.Context;
                    MakeBinds(tabs, Opcion, MyInstance);
                }
                catch (Exception ex)
                {
                    // The user gets a message box, and then a CreateTabError tab takes the failed
                    // page's place, so the tab count still matches the feature count.
                    var exPadre = new EvvaRexException("", ex);
                    var errorMessage = new CreateTabError
                    {
                        Entity = new DummieEntity(),
                    };
                    MessageBox.Show($"{exPadre.Message}, {exPadre.StackTrace}, {Errores.PregunteASoporte}");
                    errorMessage.Entity.EstadoValidar.AddInconsistencia("", "",
                        new EvvaRexException(ex.StackTrace, ex), TipoInconsistencia.OperacionInvalida);
                    errorMessage.LblError.Label = $"{Opcion.FeatureName} {Opcion.PageControl}";
                    errorMessage.Context = FeatureSet.Context;
                    errorMessage.ErrorText = Errores.GENERAL_NoSePudoCargarElModulo;
                    // The substitute feature keeps the failed page's PageId, which is the value
                    // SeleccionarTab matches on.
                    errorMessage.Feature = new FeatureBase<DummieEntity>
                    {
                        FeatureName = Labels.GENERAL_CarateristicaFeatureDummie,
                        Dna = new[] { Modelos.Shared.Enums.DnaElements.Extension },
                        PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.CreateTabError",
                        PageAsset = Imagenes.IMG_DescuentoDeduccionImpuesto,
                        PageId = Opcion.PageId,
                        ValidationSet = new List<ValidationItem<DummieEntity>>()
                    };
                    FeaturesWithError.Add(errorMessage.Feature);
                    tabs.Items.Add(errorMessage);
                }
            }
            // The helper is created only after every page is bound, so the TwoWay GuiHelper
            // bindings from MakeBinds carry it to each page, and OnGuiHelperChanged gives it
            // ParentID. GIGuiHelper needs a public parameterless constructor.
            GuiHelper = (GIGuiHelper)Activator.CreateInstance(typeof(GIGuiHelper));
            GIGuiHelper helper = GuiHelper;
            helper.Context = FeatureSet.Context;
            tabs.SelectedIndex = 0;
        }

        /// <summary>
        /// This adds the page as a tab and binds three of its properties. Item follows
        /// FeaturedElement in both directions, so a page that changes its Item changes the record
        /// for every page. Feature receives the feature object once. GuiHelper follows this
        /// control's GuiHelper in both directions.
        /// </summary>
        private void MakeBinds(TabControl tabs, IFeature<TType> feature, FeatureBaseControl<TType, GIGuiHelper> MyInstance)
        {
            tabs.Items.Add(MyInstance);
            Binding Element = new Binding()
            {
                Source = FeatureSet,
                Path = new PropertyPath(nameof(FeatureSet.FeaturedElement)),
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };

            BindingOperations.SetBinding(MyInstance, FeatureBaseControl<TType, GIGuiHelper>.ItemProperty, Element);

            // An empty path binds to the source object itself, and OneTime means later changes to
            // it are not tracked.
            Binding FeatureBind = new Binding()
            {
                Source = feature,
                Path = new PropertyPath(""),
                Mode = BindingMode.OneTime,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            BindingOperations.SetBinding(MyInstance, FeatureBaseControl<TType, GIGuiHelper>.FeatureProperty, FeatureBind);

            Binding GuiHelperBind = new Binding()
            {
                Source = this,
                Path = new PropertyPath(nameof(GuiHelper)),
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            BindingOperations.SetBinding(MyInstance, FeatureBaseControl<TType, GIGuiHelper>.GuiHelperProperty, GuiHelperBind);
        }

        /// <summary>
        /// Scans the tabs in order and selects the first one whose PageId matches, checking both
        /// real pages and CreateTabError tabs. If no item is selected or nothing matches, the
        /// selection stays unchanged.
        /// </summary>
        public void SeleccionarTab(ListView lstFeatures, TabControl tabs)
        {
            // SelectedItem must be null or an IFeature<TType>; any other value makes the cast
            // throw.
            var SelectedFeature = (IFeature<TType>)lstFeatures.SelectedItem;
            if (SelectedFeature != null)
            {
                for (int i = 0; i < tabs.Items.Count; i++)
                {
                    FeatureBaseControl<TType, GIGuiHelper> feature = tabs.Items[i] as FeatureBaseControl<TType, GIGuiHelper>;
                    if (feature != null)
                    {
                        if (feature.Feature.PageId == SelectedFeature.PageId)
                        {
                            tabs.SelectedIndex = i;
                            break;
                        }
                    }
                    else
                    {
                        CreateTabError error = tabs.Items[i] as CreateTabError;
                        if (error != null)
                        {
                            if (error.Feature.PageId == SelectedFeature.PageId)
                            {
                                tabs.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the layout in code, placing the tabs in the second of two star columns sized 1:5.
        /// For example, a width of 720 gives 120 and 600 pixels.
        /// </summary>
        private void PaintIt()
        {
            layoutRoot = new Grid();

            // FindResource throws if the style key is not found among the application resources.
            layoutRoot.Style = (Style)Application.Current.FindResource("TabOptionBackGroundStyle");

            layoutRoot.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star), });
            layoutRoot.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(5, GridUnitType.Star), });

            tabs = new TabControl() { Name = "Tabs", };
            Grid.SetColumn(tabs, 1);
            layoutRoot.Children.Add(tabs);

            lstLayout = new Grid();

            //Add Search
            lstLayout.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0, GridUnitType.Auto), });
            lstLayout.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star), });

            // Both controls read FeatureSet, so they depend on Init having run.
            searchControl = new QuickSearchControl() { SearchParms = FeatureSet.SearchElementParms, };
            opciones = new ListView() { ItemsSource = FeatureSet.Features, };

            lstLayout.Children.Add(searchControl);
            lstLayout.Children.Add(opciones);
            Grid.SetRow(opciones, 1);

            AddVisualChild(layoutRoot);
        }
        #endregion
    }
}
