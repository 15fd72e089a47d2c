/*
 * Loads one billing item (Merlin_ConceptosFacturacion) into an editing screen and keeps that item
 * and the screen's lookup controls in step. Assigning Item raises PropertyChanged, and the handler
 * for that event runs a fixed chain of awaited loads. The chain covers prices, extra barcodes,
 * cost centre, unit of measure, group, export data, packaging, serving times and conditions, and
 * inventory settings, and then builds the child helpers. Each lookup is an IEasySearchParms whose
 * callback writes the chosen key back onto Item, and the load preselects the row matching the key
 * Item already holds. The Context created in the constructor is shared by nearly every load and
 * callback, while the export load and the barcode delete work on a clone of it.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Common.Interfaces;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Tags;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using Cache = EvvaRex.Helpers.Cache;
using Merlin_BR_Tiempos = EvvaRex.Modelos.Shared.Transaccional.Merlin_BR_Tiempos;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using System.Collections.Specialized;
using System.ComponentModel;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// View-model bound to the item screen; it also satisfies IGuiHelper for
    /// Merlin_ConceptosFacturacion so it can be plugged in wherever that contract is expected.
    /// </summary>
    public class ItemInfoGUIHelper : BaseModel, IGuiHelper<Merlin_ConceptosFacturacion>
    {
        private IFeatureSet<Merlin_ConceptosFacturacion_InfoExportaciones> _VldExportaciones;

        public IFeatureSet<Merlin_ConceptosFacturacion_InfoExportaciones> VldExportaciones
        {
            // Built lazily from Context on first read. The assignment inside the getter goes
            // straight to the field, so no change notification is raised for that first creation,
            // only for later sets.
            get => _VldExportaciones ?? (_VldExportaciones = ItemFuncs.GetInfoExportacionesXItemFeatureSet(Context));
            set => this.SetProperty(ref _VldExportaciones, value);
        }


        private IFeatureSet<Merlin_ConceptosFacturacion_RetencionesXConcepto> _VldRetenciones;

        public IFeatureSet<Merlin_ConceptosFacturacion_RetencionesXConcepto> VldRetenciones
        {
            get => _VldRetenciones ?? (_VldRetenciones = ItemFuncs.GetRetencionesXItemFeatureSet(Context));
            set => this.SetProperty(ref _VldRetenciones, value);
        }


        private IFeatureSet<Merlin_Impuestos_x_Concepto> _VldImpuestos;

        public IFeatureSet<Merlin_Impuestos_x_Concepto> VldImpuestos
        {
            get => _VldImpuestos ?? (_VldImpuestos = ItemFuncs.GetImpuestosXItemFeatureSet(Context));
            set => this.SetProperty(ref _VldImpuestos, value);
        }


        private IFeatureSet<Merlin_ListaPreciosdetalle> _VldPrecios;

        public IFeatureSet<Merlin_ListaPreciosdetalle> VldPrecios
        {
            get => _VldPrecios ?? (_VldPrecios = ItemFuncs.GetPreciosFeatureSet(Context));
            set => this.SetProperty(ref _VldPrecios, value);
        }


        private IFeatureSet<Merlin_Produccion_FT_Materiales> _VldProduccion;

        public IFeatureSet<Merlin_Produccion_FT_Materiales> VldProduccion
        {
            get => _VldProduccion ?? (_VldProduccion = ItemFuncs.GetInfoFichaTecnicaXItemFeatureSet(Context));
            set => this.SetProperty(ref _VldProduccion, value);
        }


        private bool _ItemConMovimiento;

        public bool ItemConMovimiento
        {
            get => _ItemConMovimiento;
            set => this.SetProperty(ref _ItemConMovimiento, value);
        }

        /// <summary>
        /// Assigned once in the constructor. Every loader and most search callbacks read it, so
        /// replacing it later redirects all following queries.
        /// </summary>
        public DapperContext Context { get; set; }

        private Merlin_ConceptosFacturacion _Item;
        public Merlin_ConceptosFacturacion Item
        {
            get => _Item;
            set => this.SetProperty(ref _Item, value);
        }

        private IEasySearchParms _BusqEmpaques;
        public IEasySearchParms BusqEmpaques
        {
            get => _BusqEmpaques;
            set => this.SetProperty(ref _BusqEmpaques, value);
        }

        private IEasySearchParms _BusqGrupo;
        public IEasySearchParms BusqGrupo
        {
            get
            {
                // Lazily creates a group search if none exists yet. CargarGrupo replaces this
                // instance on every item load anyway, so the lazy path only matters before an item
                // has been assigned.
                _BusqGrupo = _BusqGrupo ?? SearchFuncs.GetSearchGrupoItemParms(Context, null, (r, c) => GrupoEncontradoAsync(r, c as DapperContext), null, null);
                return _BusqGrupo;
            }
            set => this.SetProperty(ref _BusqGrupo, value);
        }

        private string _ParentId;

        public string ParentId
        {
            get => _ParentId;
            set => this.SetProperty(ref _ParentId, value);
        }


        private IEasySearchParms _BusqCCosto;

        public IEasySearchParms BusqCCosto
        {
            get => _BusqCCosto;
            set => this.SetProperty(ref _BusqCCosto, value);
        }

        /// <summary>
        /// Order matters here: Context must exist before the barcode validator is built from it.
        /// The option lists must be filled before PropertyChanged is wired, because the Item
        /// handler looks selections up in them.
        /// </summary>
        public ItemInfoGUIHelper()
        {
            DelegateCommands();

            // Keys 1 and 2 are what Item.BitExento_Excluido stores. When no option matches, the
            // handler below falls back to the first entry, key 1.
            OpcionesExcentoExcluido = new AsyncObservableCollection<IntEnumList> {
                new IntEnumList{Key = 1, Descripcion = Labels.ITEMS_Excento },
                new IntEnumList{Key = 2, Descripcion = Labels.ITEMS_Excluido },
            };

            OpcionesClasificacion = new AsyncObservableCollection<ShortEnumList> {
                new ShortEnumList{Key = 1, Descripcion = Labels.ITEM_ClasificacionProductoServicio},
                new ShortEnumList{Key = 2, Descripcion = Labels.ITEM_ClasificacionAjusteEnCambio},
                new ShortEnumList{Key = 3, Descripcion = Labels.ITEM_ClasificacionDescuentosDeducciones},
                new ShortEnumList{Key = 4, Descripcion = Labels.ITEM_ClasificacionDeduccionComoAnticipo},
            };
            // Passing null yields a default context rather than a copy of an existing one.
            Context = Cx.CloneOrDefault(null);
            _OtrosCodBarrasValidator = ItemFuncs.GetCodBarrasAdicionalesXItemFeatureSet(Context);
            PropertyChanged += ItemInfoGUIHelper_PropertyChanged;
        }

        /// <summary>
        /// Being async void, this handler hands control back to whoever set the property at its
        /// first incomplete await. The Item setter therefore returns while the loads below are
        /// still running. Setting the two selection properties inside it re-enters this same
        /// handler, which writes their keys back onto Item.
        /// </summary>
        private async void ItemInfoGUIHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a non-null Item triggers the load, so assigning null leaves every lookup and
            // child helper as it was.
            if (e.PropertyName == "Item" && Item != null)
            {
                // Raised for the whole load and cleared only after GetEtiquetableInfo completes,
                // so Item can tell GUI-driven changes from user edits during this window.
                Item.ActualizandoGui = true;
                MessengerHelper.RegisterByToken(this, Item.MyGuid, EscucharMensajes);
                // Example: IntTipoEspecialItem 3 selects the third classification option. A value
                // outside 1 to 4 gives null, and the ClasificacionSeleccionada branch below then
                // writes nothing back.
                ClasificacionSeleccionada = OpcionesClasificacion.Where(x => x.Key == Item.IntTipoEspecialItem).FirstOrDefault();
                // Example: BitExento_Excluido 0 matches nothing, so the selection is null. The
                // ExcentoExcluidoSeleccionado branch below then sets the item to key 1 through its
                // fallback.
                ExcentoExcluidoSeleccionado = OpcionesExcentoExcluido.Where(x => x.Key == Item.BitExento_Excluido).FirstOrDefault();

                // Loaded before the lookups so the price list is ready even if a later step fails.
                PreciosActivos = new AsyncObservableCollection<Merlin_ListaPreciosdetalle>(await ItemFuncs.GetPreciosActivosPorItem(Item, true, Context));
                await CargarCodBarrasAdicionales();
                await CargarCCostos();
                await CargarUM();
                await CargarGrupo();

                await CargarInfoExportaciones();

                await CargarEquivalenciaEmpaque();
                await CargarConfiguracionABH();

                // Among other things this sets SinBodegaPreferida. When that property becomes true
                // it re-enters this handler and clears the preferred-warehouse fields on Item.
                await PrepararInfoInventario();



                // The materials helper exists only for items flagged as produced. For all other
                // items it stays null, so bindings to it must tolerate null.
                MaterialesGuiHelper = Item.BitProducido ? new ItemInfoMaterialesGuiHelper(Item, Context) : null;
                ImpuestosGuiHelper = new ItemInfoImpuestosGuiHelper(Item, Context);
                PresentacionesGuiHelper = new ItemInfoPresentacionesGuiHelper(Item, Context);

                // The image prefix is derived from the current item, so it is recomputed each time
                // Item is replaced.
                ImagesPrefix = ItemFuncs.GetPrefijoImagenes(Item);
                // Subscribed only after the loads above, so changes made by the loaders themselves
                // do not trigger Item_PropertyChanged.
                Item.PropertyChanged += Item_PropertyChanged;
                // Records whether the item already has movements. It is queried by NumIdConcepto,
                // so an item without an id yet is checked under that value.
                ItemConMovimiento = await ItemFuncs.ItemEnUso(Item.NumIdConcepto, Context);

                await GetEtiquetableInfo();
                Item.ActualizandoGui = false;
            }


            // ShortEnumList keys are cast to int because IntTipoEspecialItem is an int field.
            if (e.PropertyName == "ClasificacionSeleccionada" && Item != null && ClasificacionSeleccionada != null) Item.IntTipoEspecialItem = (int)ClasificacionSeleccionada.Key;
            // A null selection is not stored as null. The first option's key is written instead,
            // so the field always ends up holding a key from OpcionesExcentoExcluido.
            if (e.PropertyName == "ExcentoExcluidoSeleccionado" && Item != null) Item.BitExento_Excluido = (ExcentoExcluidoSeleccionado == null ? OpcionesExcentoExcluido.FirstOrDefault().Key : ExcentoExcluidoSeleccionado.Key);
            // This fires when SinBodegaPreferida changes to true. Each time it
            // clears the preferred warehouse and resets NoExclusivoParaBodPreferida.
            if (e.PropertyName == "SinBodegaPreferida" && SinBodegaPreferida) {
                Item.IntIdBodegaPreferida = null;
                Item.NoExclusivoParaBodPreferida = false;
            }
        }

        /// <summary>
        /// Tag information is keyed by NumIdConcepto, so it is reloaded whenever that id changes on
        /// the item, for example once a new item receives its id.
        /// </summary>
        private async void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NumIdConcepto")
                await GetEtiquetableInfo();
        }

        private IEasySearchParms _BusqUM;

        public IEasySearchParms BusqUM
        {
            get => _BusqUM;
            set => this.SetProperty(ref _BusqUM, value);
        }

        private AsyncObservableCollection<IntEnumList> _OpcionesExcentoExcluido;

        public AsyncObservableCollection<IntEnumList> OpcionesExcentoExcluido
        {
            get => _OpcionesExcentoExcluido;
            set => this.SetProperty(ref _OpcionesExcentoExcluido, value);
        }

        private IntEnumList _ExcentoExcluidoSeleccionado;

        public IntEnumList ExcentoExcluidoSeleccionado
        {
            get => _ExcentoExcluidoSeleccionado;
            set => this.SetProperty(ref _ExcentoExcluidoSeleccionado, value);
        }

        private AsyncObservableCollection<Merlin_ListaPreciosdetalle> _PreciosActivos;

        public AsyncObservableCollection<Merlin_ListaPreciosdetalle> PreciosActivos
        {
            get => _PreciosActivos;
            set => this.SetProperty(ref _PreciosActivos, value);
        }

        private AsyncObservableCollection<ShortEnumList> _OpcionesClasificacion;

        public AsyncObservableCollection<ShortEnumList> OpcionesClasificacion
        {
            get => _OpcionesClasificacion;
            set => this.SetProperty(ref _OpcionesClasificacion, value);
        }

        private ShortEnumList _ClasificacionSeleccionada;

        public ShortEnumList ClasificacionSeleccionada
        {
            get => _ClasificacionSeleccionada;
            set => this.SetProperty(ref _ClasificacionSeleccionada, value);
        }

        private string _ImagesPrefix;

        public string ImagesPrefix
        {
            get => _ImagesPrefix;
            set => this.SetProperty(ref _ImagesPrefix, value);
        }

        /// <summary>
        /// A fresh search is built per item load. The preselection query runs only when IntIdUM is
        /// neither zero nor null, and otherwise the previous instance's selection is discarded
        /// along with it.
        /// </summary>
        private async Task CargarUM()
        {
            BusqUM = SearchFuncs.GetSearchUnidadMedidaParms(Context, (r, c) => OnUMChanged(r, c as DapperContext), null, null, null);
            if (!Item.IntIdUM.IsZeroOrNull())
            {
                BusqUM.SelectedItem = await SearchFuncs.GetUnidadMedidaById(Item.IntIdUM, Context);
            }
        }

        /// <summary>
        /// Writes the chosen key straight to Item.IntIdUM. Returning true reports the selection as
        /// accepted to the search control.
        /// </summary>
        private bool OnUMChanged(SearchResults arg1, DapperContext arg2)
        {
            Item.IntIdUM = (int)arg1.Key;
            return true;
        }

        /// <summary>
        /// Besides preselecting the search row, this also loads the full group entity onto Item so
        /// group-dependent fields are filled without another query.
        /// </summary>
        private async Task CargarGrupo()
        {
            BusqGrupo = SearchFuncs.GetSearchGrupoItemParms(Context, null, (r, c) => GrupoEncontradoAsync(r, c as DapperContext), null, null);
            if (!Item.NumIdgrupoProducto.IsZeroOrNull())
            {
                BusqGrupo.SelectedItem = await SearchFuncs.GetGrupoItemById((decimal)Item.NumIdgrupoProducto, Context);
                Item.Merlin_ConceptosFacturacion_Grupos = await ItemFuncs.GetGrupoByIdAsync((decimal)Item.NumIdgrupoProducto, Context);
            }
        }

        /// <summary>
        /// Uses the helper's Context rather than the context argument. After changing the group id
        /// and entity it queues both property names on Item's refresh list so the screen redraws
        /// them.
        /// </summary>
        private async Task<bool> GrupoEncontradoAsync(SearchResults result, DapperContext context)
        {
            Item.NumIdgrupoProducto = (decimal)result.Key;
            Item.Merlin_ConceptosFacturacion_Grupos = await ItemFuncs.GetGrupoByIdAsync((decimal)Item.NumIdgrupoProducto, Context);
            Item.AddToRefreshList("NumIdgrupoProducto");
            Item.AddToRefreshList("Merlin_ConceptosFacturacion_Grupos");
            return true;
        }

        private async Task CargarEquivalenciaEmpaque()
        {
            BusqEmpaques = SearchFuncs.GetSearchTipoEmpaqueParms(Context, (r, c) => OnEquivalenciaEmpaqueChanged(r, c as DapperContext), null);

            // An empty SearchResults, not null, is used when the item has no packaging type, so
            // the control shows a blank selection.
            BusqEmpaques.SelectedItem = Item.IdTipoEmpaque.IsZeroOrNull() ? new SearchResults() : await SearchFuncs.GetTipoEmpaqueById((int)Item.IdTipoEmpaque, Context);
        }

        private bool OnEquivalenciaEmpaqueChanged(SearchResults arg1, DapperContext arg2)
        {
            Item.IdTipoEmpaque = (int)arg1.Key;
            return true;
        }

        private async Task CargarCCostos()
        {
            BusqCCosto = SearchFuncs.GetSearchCentroCostosParms(Context, (r, c) => OnCCChanged(r, c as DapperContext), null);

            // As with packaging, a zero or null cost-centre id gives an empty SearchResults rather
            // than a query.
            BusqCCosto.SelectedItem = Item.IntIdCentroDeCostos.IsZeroOrNull() ? new SearchResults() : await SearchFuncs.GetCentroCostosById(Item.IntIdCentroDeCostos, Context);
        }

        private bool OnCCChanged(SearchResults arg1, DapperContext arg2)
        {
            Item.IntIdCentroDeCostos = (int)arg1.Key;
            return true;
        }

        private string _StoragePath;

        public string StoragePath
        {
            get => _StoragePath;
            set => this.SetProperty(ref _StoragePath, value);
        }

        private AsyncObservableCollection<Merlin_ConceptosFacturacion_Ean13> _OtrosCodBarras;

        public AsyncObservableCollection<Merlin_ConceptosFacturacion_Ean13> OtrosCodBarras
        {
            get => _OtrosCodBarras;
            set => this.SetProperty(ref _OtrosCodBarras, value);
        }

        /// <summary>
        /// Feature set holding the validation rules applied to each extra barcode row when one of
        /// its properties changes.
        /// </summary>
        private IFeatureSet<Merlin_ConceptosFacturacion_Ean13> _OtrosCodBarrasValidator { get; set; }
        /// <summary>
        /// Runs those rules. It is shared by all rows, so each call passes the row being checked.
        /// </summary>
        private FeatureValidationBase<Merlin_ConceptosFacturacion_Ean13> _validationBase = new FeatureValidationBase<Merlin_ConceptosFacturacion_Ean13>();

        /// <summary>
        /// Rows loaded from the database are subscribed one by one here. Rows added later get their
        /// subscription in OtrosCodBarras_CollectionChanged, so every row in the collection ends up
        /// validated.
        /// </summary>
        private async Task CargarCodBarrasAdicionales()
        {
            OtrosCodBarras = new AsyncObservableCollection<Merlin_ConceptosFacturacion_Ean13>(await ItemFuncs.GetOtrosCodBarrasItemAsync(Item.NumIdConcepto, Context));
            OtrosCodBarras.CollectionChanged += OtrosCodBarras_CollectionChanged;
            foreach (var otroCodBarras in OtrosCodBarras)
            {
                otroCodBarras.PropertyChanged += OtroCodBarras_PropertyChanged;
            }
        }

        private async void OtroCodBarras_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the property that changed is named to the validator, so each edit re-checks
            // that one field.
            if (sender is Merlin_ConceptosFacturacion_Ean13 ean13)
                await _validationBase.Validate(ean13, _OtrosCodBarrasValidator, e.PropertyName, Context);
        }

        private void OtrosCodBarras_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is Merlin_ConceptosFacturacion_Ean13 itmEan13)
                    {
                        itmEan13.PropertyChanged += OtroCodBarras_PropertyChanged;
                        // New rows are stamped with the current item's id so they belong to it
                        // when saved.
                        itmEan13.NumidConcepto = Item.NumIdConcepto;
                    }
                }
            }
        }

        private AsyncObservableCollection<Merlin_ConceptosFacturacion_InfoExportaciones> _InfoExportaciones;

        public AsyncObservableCollection<Merlin_ConceptosFacturacion_InfoExportaciones> InfoExportaciones
        {
            get => _InfoExportaciones;
            set => this.SetProperty(ref _InfoExportaciones, value);
        }

        private Merlin_ConceptosFacturacion_InfoExportaciones _InfoExportacionesSeleccionada;

        public Merlin_ConceptosFacturacion_InfoExportaciones InfoExportacionesSeleccionada
        {
            get => _InfoExportacionesSeleccionada;
            set => this.SetProperty(ref _InfoExportacionesSeleccionada, value);
        }

        /// <summary>
        /// The collection always holds exactly one entry: the stored export row for this item, or a
        /// new one from GetNewInfoExportacionesItem when none exists. That makes the First() below
        /// safe. The query runs on a clone of Context that is disposed afterwards.
        /// </summary>
        private async Task CargarInfoExportaciones()
        {
            using (var dpCx = Cx.CloneOrDefault(Context))
            {
                InfoExportaciones = new AsyncObservableCollection<Merlin_ConceptosFacturacion_InfoExportaciones> {
                    (await dpCx.Select<Merlin_ConceptosFacturacion_InfoExportaciones>()
                     .Where(Item.NumIdConcepto, nameof(Merlin_ConceptosFacturacion_InfoExportaciones.NumIdConcepto))
                     .QueryAsync<Merlin_ConceptosFacturacion_InfoExportaciones>()).FirstOrDefault()
                    ?? ItemFuncs.GetNewInfoExportacionesItem(Item, Context)
                };

                InfoExportacionesSeleccionada = InfoExportaciones.First();
            }
        }

        private async Task CargarConfiguracionABH()
        {
            #region Tiempos servir
            // The navigation objects are created when missing because the search parms and
            // description fields are hung on them.
            Item.Merlin_BR_Tiempos = Item.Merlin_BR_Tiempos ?? new Merlin_BR_Tiempos();
            Item.Merlin_BR_Tiempos.QuickSearchParms = SearchFuncs.GetSearchTiemposServirParms(Context, null, null, (s, r, c) => OnTiempoSeleccionado(s, r, c as DapperContext), Item);
            // A zero or null IntIdTiempo leaves the search with no selection rather than querying.
            Item.Merlin_BR_Tiempos.QuickSearchParms.SelectedItem = (Item.IntIdTiempo.IsZeroOrNull() ? null : await SearchFuncs.GetTiempoServirById((int)Item.IntIdTiempo, Context));
            #endregion

            #region Condiciones Servir
            Item.Merlin_BR_Condiciones_Item_Grupos = Item.Merlin_BR_Condiciones_Item_Grupos ?? new Merlin_BR_Condiciones_Item_Grupos();
            Item.Merlin_BR_Condiciones_Item_Grupos.QuickSearchParms = SearchFuncs.GetSearchGrupoCondicionesServirParms(Context, null, (r, c) => OnCondicionSeleccionada(r, c as DapperContext));
            Item.Merlin_BR_Condiciones_Item_Grupos.QuickSearchParms.SelectedItem = (Item.IntIdGrupoCondiciones.IsZeroOrNull()
                ? null
                : await SearchFuncs.GetGrupoCondicionesServirById((int)Item.IntIdGrupoCondiciones, Context));
            #endregion
        }

        /// <summary>
        /// Unlike the group callback, this one queries through the context it is given. It copies
        /// the group's description onto the item's navigation object so the screen shows the chosen
        /// name.
        /// </summary>
        private async Task<bool> OnCondicionSeleccionada(SearchResults result, DapperContext context)
        {
            Item.IntIdGrupoCondiciones = (int)result.Key;
            var tmpGrupo = await context.Select<Merlin_BR_Condiciones_Item_Grupos>()
                .Where(Item.IntIdGrupoCondiciones, nameof(Merlin_BR_Condiciones_Item_Grupos.IntIdGrupoCondiciones))
                .FirstOrDefaultAsync<Merlin_BR_Condiciones_Item_Grupos>();

            Item.Merlin_BR_Condiciones_Item_Grupos.StrDescripcionGrupo = tmpGrupo.StrDescripcionGrupo;
            return true;
        }

        /// <summary>
        /// Same pattern for serving time: store the key, read the row through the given context,
        /// and copy its description for display.
        /// </summary>
        private async Task<bool> OnTiempoSeleccionado(object sender, SearchResults result, DapperContext context)
        {
            Item.IntIdTiempo = (int)result.Key;
            var tmp = await context.Select<Merlin_BR_Tiempos>().Where(Item.IntIdTiempo, nameof(Merlin_BR_Tiempos.IntIdTiempo)).FirstOrDefaultAsync<Merlin_BR_Tiempos>();
            Item.Merlin_BR_Tiempos.StrDescripcion = tmp.StrDescripcion;
            return true;
        }

        /// <summary>
        /// Fills the serial-mode options and wires four lookups: preferred warehouse plus the
        /// optional, consumption and internal units of measure. Each one is attached to a
        /// navigation object on Item, which is created when missing.
        /// </summary>
        public async Task PrepararInfoInventario()
        {
            OpcionesSeriales = new AsyncObservableCollection<ShortEnumList>(ItemFuncs.GetOpcionesSeriales());
            // No match for IntModoSerial leaves the selection null.
            OpcionSerialSeleccionado = OpcionesSeriales.Where(x => x.Key == Item.IntModoSerial).FirstOrDefault();

            Item.Merlin_INV_Bodegas = Item.Merlin_INV_Bodegas ?? new Merlin_INV_Bodegas();
            Item.Merlin_INV_Bodegas.QuickSearchParms = SearchFuncs.GetSearchBodegaParms(Context, null, (r, c) => BodegaEncontrada(r, c as DapperContext));
            Item.Merlin_INV_Bodegas.QuickSearchParms.SelectedItem = (Item.IntIdBodegaPreferida.IsZeroOrNull() ? null : await SearchFuncs.GetBodegaById(Item.IntIdBodegaPreferida, Context));
            // Only null counts as no preferred warehouse. Example: an id of 0 leaves the search
            // empty above, but SinBodegaPreferida is still false here.
            SinBodegaPreferida = Item.IntIdBodegaPreferida == null;

            Item.Merlin_UnidadesDeMedidaOpcional = Item.Merlin_UnidadesDeMedidaOpcional ?? new Merlin_UnidadesDeMedida();
            Item.Merlin_UnidadesDeMedidaOpcional.QuickSearchParms = SearchFuncs.GetSearchUnidadMedidaParms(Context, null, null, (s, r, c) => UmOpcionalEncontrada(s, r, c as DapperContext), Item);
            // The optional and consumption units test only for null, so an id of 0 still runs a
            // lookup, unlike the warehouse check above.
            Item.Merlin_UnidadesDeMedidaOpcional.QuickSearchParms.SelectedItem = Item.IntIdUM_Opc == null ? null : await SearchFuncs.GetUnidadMedidaById(Item.IntIdUM_Opc, Context);

            Item.Merlin_UnidadesDeMedidaConsumo = Item.Merlin_UnidadesDeMedidaConsumo ?? new Merlin_UnidadesDeMedida();
            Item.Merlin_UnidadesDeMedidaConsumo.QuickSearchParms = SearchFuncs.GetSearchUnidadMedidaParms(Context, null, null, (s, r, c) => UmConsumoEncontrada(s, r, c as DapperContext), Item);
            Item.Merlin_UnidadesDeMedidaConsumo.QuickSearchParms.SelectedItem = Item.IntIdUM_Consumo == null ? null : await SearchFuncs.GetUnidadMedidaById(Item.IntIdUM_Consumo, Context);

            Item.Merlin_UnidadesDeMedidaInterna = Item.Merlin_UnidadesDeMedidaInterna ?? new Merlin_UnidadesDeMedida();
            Item.Merlin_UnidadesDeMedidaInterna.QuickSearchParms = SearchFuncs.GetSearchUnidadMedidaParms(Context, null, null, (s, r, c) => UmInternaEncontrada(s, r, c as DapperContext), Item);
            // CantidadInternaUM is used here as the unit-of-measure id for the internal unit.
            Item.Merlin_UnidadesDeMedidaInterna.QuickSearchParms.SelectedItem = Item.CantidadInternaUM == null ? null : await SearchFuncs.GetUnidadMedidaById(Item.CantidadInternaUM, Context);
        }

        /// <summary>
        /// Unlike the other two unit callbacks, the displayed description is taken from the search
        /// row's DisplayField, not from the cached unit.
        /// </summary>
        private async Task<bool> UmInternaEncontrada(object sender, SearchResults results, DapperContext context)
        {
            Item.CantidadInternaUM = (int)results.Key;
            var um = await Cache.Get<Merlin_UnidadesDeMedida>(Item.CantidadInternaUM, context);
            Item.Merlin_UnidadesDeMedidaInterna.StrDescripcion = results.DisplayField;
            return true;
        }

        /// <summary>
        /// Reads the unit through Cache and copies its description onto the consumption-unit
        /// navigation object for display.
        /// </summary>
        private async Task<bool> UmConsumoEncontrada(object sender, SearchResults results, DapperContext context)
        {
            Item.IntIdUM_Consumo = (int)results.Key;
            var um = await Cache.Get<Merlin_UnidadesDeMedida>(Item.IntIdUM_Consumo, context);
            Item.Merlin_UnidadesDeMedidaConsumo.StrDescripcion = um.StrDescripcion;
            return true;
        }

        private async Task<bool> UmOpcionalEncontrada(object sender, SearchResults results, DapperContext context)
        {
            Item.IntIdUM_Opc = (int)results.Key;
            var um = await Cache.Get<Merlin_UnidadesDeMedida>(Item.IntIdUM_Opc, context);
            Item.Merlin_UnidadesDeMedidaOpcional.StrDescripcion = um.StrDescripcion;
            return true;
        }

        /// <summary>
        /// Stores the warehouse id, then reads the warehouse from Cache through the helper's
        /// Context, not the argument, to show its name.
        /// </summary>
        private async Task<bool> BodegaEncontrada(SearchResults results, DapperContext context)
        {
            Item.IntIdBodegaPreferida = (int)results.Key;
            var bodega = await Cache.Get<Merlin_INV_Bodegas>(Item.IntIdBodegaPreferida, Context);
            Item.Merlin_INV_Bodegas.StrNombreBodega = bodega.StrNombreBodega;
            return true;
        }


        private AsyncObservableCollection<ShortEnumList> _OpcionesSeriales;

        public AsyncObservableCollection<ShortEnumList> OpcionesSeriales
        {
            get => _OpcionesSeriales;
            set => this.SetProperty(ref _OpcionesSeriales, value);
        }

        private ShortEnumList _OpcionSerialSeleccionado;

        public ShortEnumList OpcionSerialSeleccionado
        {
            get => _OpcionSerialSeleccionado;
            set => this.SetProperty(ref _OpcionSerialSeleccionado, value);
        }

        private bool _SinBodegaPreferida;

        public bool SinBodegaPreferida
        {
            get => _SinBodegaPreferida;
            set => this.SetProperty(ref _SinBodegaPreferida, value);
        }

        private ItemInfoMaterialesGuiHelper _MaterialesGuiHelper;

        public ItemInfoMaterialesGuiHelper MaterialesGuiHelper
        {
            get => _MaterialesGuiHelper;
            set => this.SetProperty(ref _MaterialesGuiHelper, value);
        }

        private ItemInfoImpuestosGuiHelper _ImpuestosGuiHelper;

        public ItemInfoImpuestosGuiHelper ImpuestosGuiHelper
        {
            get => _ImpuestosGuiHelper;
            set => this.SetProperty(ref _ImpuestosGuiHelper, value);
        }

        private ItemInfoPresentacionesGuiHelper _PresentacionesGuiHelper;

        public ItemInfoPresentacionesGuiHelper PresentacionesGuiHelper
        {
            get => _PresentacionesGuiHelper;
            set => this.SetProperty(ref _PresentacionesGuiHelper, value);
        }

        private IEtiquetable _EtiquetableInfo;

        public IEtiquetable EtiquetableInfo
        {
            get => _EtiquetableInfo;
            set => this.SetProperty(ref _EtiquetableInfo, value);
        }

        /// <summary>
        /// Queries through its own context built from the connection string of
        /// Credentials.DbNoDetectChanges, not through Context. The result depends on both
        /// TagTipoEntidad and NumIdConcepto of the current item.
        /// </summary>
        private async Task GetEtiquetableInfo()
        {
            EtiquetableInfo =
             await EtiquetablesInfo.GetIEtiquetableEntity(Item.TagTipoEntidad, Item.NumIdConcepto, Cx.DapperContextFromEfFactory(Credentials.DbNoDetectChanges.Database.Connection.ConnectionString));
        }

        private void EscucharMensajes(GenericMessage obj)
        {

        }

        private void DelegateCommands()
        {
            EliminarCodBarrasAdicionalCommand = new DelegateCommand(ExecuteEliminarCodBarrasAdicional, CanExecuteEliminarCodBarrasAdicional, Key.Escape);
            ActualizarECommerceCommand = new DelegateCommand(ExecuteActualizarECommerce, CanExecuteActualizarECommerce, Key.Escape);
        }

        public DelegateCommand EliminarCodBarrasAdicionalCommand { get; set; }

        public bool CanExecuteEliminarCodBarrasAdicional(object p)
        {
            return true;
        }

        /// <summary>
        /// Deletes the row in its own cloned context and transaction. It commits only when
        /// DeleteAsync reports success and rolls back otherwise. On an exception the error is
        /// recorded on the row's EstadoValidar.
        /// </summary>
        public async void ExecuteEliminarCodBarrasAdicional(object p)
        {
            if (p is Merlin_ConceptosFacturacion_Ean13 ean13)
            {
                using (var dpCx = Cx.CloneOrDefault(Context))
                {
                    using (var transaction = dpCx.BeginTransaction())
                    {
                        try
                        {
                            var exito = await dpCx.DeleteAsync<Merlin_ConceptosFacturacion_Ean13>(ean13);
                            if (exito)
                                transaction.Commit();
                            else
                                transaction.Rollback();
                        }
                        catch (Exception ex)
                        {
                            ean13.EstadoValidar.AddInconsistencia("", "", ex);
                            transaction.Rollback();
                        }
                    }
                }
                // Runs after the transaction block whatever its outcome, so the row leaves the
                // list even when the delete was rolled back.
                OtrosCodBarras.Remove(ean13);
            }
        }

        public DelegateCommand ActualizarECommerceCommand { get; set; }

        public bool CanExecuteActualizarECommerce(object p) {

            return true;
        }

        /// <summary>
        /// Hands the current item and Context to ItemFuncs.ActualizarEnECommerce. Being async void,
        /// the command returns before that call completes.
        /// </summary>
        public async void ExecuteActualizarECommerce(object p) {
            await ItemFuncs.ActualizarEnECommerce(Item, Context);
        }
    }
}
