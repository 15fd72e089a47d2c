/*
 * Backs an editor for a Merlin_ConceptosFacturacion_Grupos record held in Item. Assigning Item
 * starts a chain in the own-PropertyChanged handler. That chain matches the serial-mode option,
 * rebuilds the condition-group search, subscribes to the record's own changes and loads its tag
 * info. Afterwards the handlers keep ModoSerialSeleccionado, Item.IntModoSerial and
 * EtiquetableInfo in step. The commands add, edit and remove the record's child items or copy its
 * tags onto them. All of these share the Dapper Context created in the constructor.
 */
using EvvaRex.Helpers;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Administrativo.BO.Items;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Tags;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class GrupoInfoGUIHelper : BaseModel, IGuiHelper<Merlin_ConceptosFacturacion_Grupos>
    {
        /// <summary>
        /// Commands are built first and the self-subscription comes last, so the OpcionesSeriales
        /// and Context assignments above it never reach the handler.
        /// </summary>
        public GrupoInfoGUIHelper()
        {
            DelegateCommands();
            OpcionesSeriales = new(ItemFuncs.GetOpcionesSeriales());
            Context = Cx.CloneOrDefault(null);
            PropertyChanged += GrupoInfoGUIHelper_PropertyChanged;

        }

        /// <summary>
        /// Runs as async void, so exceptions from the awaited loads are not returned to whoever set
        /// Item. A key with no matching option gives a null selection, and Item.IntModoSerial keeps
        /// its value.
        /// </summary>
        private async void GrupoInfoGUIHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName== nameof(Item) && Item is not null)
            {
                ModoSerialSeleccionado = OpcionesSeriales.Where(x=>x.Key == Item.IntModoSerial).FirstOrDefault();
                await CargarGrupoCondiciones();
                Item.PropertyChanged += Grupo_PropertyChanged;
                await GetEtiquetableInfo();
            }
            // Copies the user's chosen option back to the record, for example key 3 becomes
            // IntModoSerial 3; a null selection leaves the record untouched.
            if(e.PropertyName == nameof(ModoSerialSeleccionado) && Item is not null && ModoSerialSeleccionado is not null)
              Item.IntModoSerial= ModoSerialSeleccionado.Key;
        }

        /// <summary>
        /// Only a change of NumIdGrupoProducto reloads the tag info; the BitPermiteDesctoComercial
        /// case matches and then does nothing.
        /// </summary>
        private async void Grupo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Item.BitPermiteDesctoComercial):
                    break;
                case nameof(Item.NumIdGrupoProducto):
                    await GetEtiquetableInfo();
                    break;
            }
        }

        /// <summary>
        /// Used by the condition search, item creation and removal, tag cloning and outgoing edit
        /// messages; GetEtiquetableInfo builds its own context instead.
        /// </summary>
        public DapperContext Context { get; set; }
        IEtiquetable _EtiquetableInfo;
        public IEtiquetable EtiquetableInfo
        {
            get => _EtiquetableInfo;
            set => SetProperty(ref _EtiquetableInfo, value);
        }

        IEasySearchParms _BusqGrupoCond;
        /// <summary>
        /// If read before any Item is assigned, the getter lazily builds default search parameters
        /// without ValidableObject or SelectedItem set.
        /// </summary>
        public IEasySearchParms BusqGrupoCond
        {
            get
            {
                _BusqGrupoCond ??= SearchFuncs.GetSearchGrupoCondicionesServirParms(Context, (r, c) => OnGrupoCondChanged(r, c as DapperContext), null);
                return _BusqGrupoCond;
            }
            set => SetProperty(ref _BusqGrupoCond, value);
        }

        /// <summary>
        /// Rebuilt on every Item change so ValidableObject and SelectedItem refer to the current
        /// record; Item must be non-null here. A zero or null IntIdGrupoCondiciones gives an empty
        /// new selection instead of a database lookup.
        /// </summary>
        private async Task CargarGrupoCondiciones()
        {
            BusqGrupoCond = SearchFuncs.GetSearchGrupoCondicionesServirParms(Context, (r, c) => OnGrupoCondChanged(r, c as DapperContext), null);
            BusqGrupoCond.ValidableObject = Item;
            BusqGrupoCond.CreateNewFunc = ItemFuncs.CrearGrupoCondiciones;
            BusqGrupoCond.SelectedItem = Item.IntIdGrupoCondiciones.IsZeroOrNull() ? new() : await SearchFuncs.GetGrupoCondicionesServirById(Item.IntIdGrupoCondiciones.Value, Context);

        }

        /// <summary>
        /// Selection callback from the search: it writes the chosen key into the record and reports
        /// success by always returning true.
        /// </summary>
        private bool OnGrupoCondChanged(Modelos.Shared.SearchResults arg1, DapperContext arg2)
        {
            Item.IntIdGrupoCondiciones = (int)arg1.Key;
            return true;
        }

        Merlin_ConceptosFacturacion_Grupos _Item;
        /// <summary>
        /// Assigning this property is what triggers the serial, condition and tag loading in the
        /// own-PropertyChanged handler.
        /// </summary>
        public Merlin_ConceptosFacturacion_Grupos Item
        {
            get => _Item;
            set => SetProperty(ref _Item, value);

        }

        AsyncObservableCollection<ShortEnumList> _OpcionesSeriales;
        public AsyncObservableCollection<ShortEnumList> OpcionesSeriales
        {
            get => _OpcionesSeriales;
            set => SetProperty(ref _OpcionesSeriales, value);
        }
        ShortEnumList _ModoSerialSeleccionado;
        public ShortEnumList ModoSerialSeleccionado
        {
            get => _ModoSerialSeleccionado;
            set => SetProperty(ref _ModoSerialSeleccionado, value);
        }
        Merlin_ConceptosFacturacion _ItemSeleccionado;
        public Merlin_ConceptosFacturacion ItemSeleccionado
        {
            get => _ItemSeleccionado;
            set => SetProperty(ref _ItemSeleccionado, value);
        }

        /// <summary>
        /// Forwarded with every EditarItemAdministrativo message this helper sends.
        /// </summary>
        string _ParentId;
        public string ParentId
        {
            get => _ParentId;
            set => SetProperty(ref _ParentId, value);
        }



        #region --Funcs
        /// <summary>
        /// Skipped when Item is null. The entity is looked up by the record's TagTipoEntidad and
        /// NumIdGrupoProducto on a Dapper context made from the DbNoDetectChanges connection
        /// string.
        /// </summary>
        async Task GetEtiquetableInfo()
        {
            if (Item is not null)
            EtiquetableInfo = await EtiquetablesInfo.GetIEtiquetableEntity(Item.TagTipoEntidad,
                Item.NumIdGrupoProducto, Cx.DapperContextFromEfFactory(Credentials.DbNoDetectChanges.Database.Connection.ConnectionString));
        }
        /// <summary>
        /// Each child in Item.Items is processed in turn, awaiting one clone before starting the
        /// next; Item must be set.
        /// </summary>
        async Task ClonarEtiquetas(AccionClonarEtiquetas modo)
          {
            foreach (var objetivo in Item.Items)
            {
                await Item.ClonarTags(objetivo, modo, Context);
            }
        }
        #endregion

        #region --Commands
        /// <summary>
        /// Every command gets the Escape key argument, and every CanExecute returns true, so
        /// availability is never restricted.
        /// </summary>
        void DelegateCommands()
        {
            AgregarItemCommand = new DelegateCommand(ExecuteAgregarItem, CanExecuteAgregarItem, System.Windows.Input.Key.Escape);
            EliminarItemCommand = new DelegateCommand(ExecuteEliminarItem, CanExecuteEliminarItem, System.Windows.Input.Key.Escape);
            EditarItemCommand = new DelegateCommand(ExecuteEditarItem, CanExecuteEditarItem, System.Windows.Input.Key.Escape);
            ForzarCoincidenciaEtiqItemConGrupoCommand = new DelegateCommand(ExecuteForzarCoincidenciaEtiqItemConGrupo, CanExecuteForzarCoincidenciaEtiqItemConGrupo, System.Windows.Input.Key.Escape);
            CopiarNuevasEtiquetasAItemsCommand = new DelegateCommand(ExecuteCopiarNuevasEtiquetasAItems, CanExecuteCopiarNuevasEtiquetasAItems, System.Windows.Input.Key.Escape);
        }
        public DelegateCommand AgregarItemCommand { get; set; }
        public bool CanExecuteAgregarItem(object p) { return true; }
        /// <summary>
        /// Does nothing without a record. Otherwise the new child is added to Item.Items before the
        /// message opens it for editing.
        /// </summary>
        public async void ExecuteAgregarItem(object p)
        {
            if (Item is not null)
            {
                var newItem = await ItemFuncs.NuevoItem(Item, Context);
                Item.Items.Add(newItem);
                MessengerHelper.SendLocalMessage(Modelos.Shared.Enums.MsgEventTypes.EditarItemAdministrativo, newItem, ParentId, Context);
            }

        }
        public DelegateCommand EliminarItemCommand { get; set; }
        public bool CanExecuteEliminarItem(object p) { return true; }
        /// <summary>
        /// After EliminarItem, the row leaves the list only when the item reports no
        /// inconsistencies, so a flagged item stays visible. Parameters of other types are ignored.
        /// </summary>
        public async void ExecuteEliminarItem(object p)
        {
            if (p is Merlin_ConceptosFacturacion item)
            {
                await ItemFuncs.EliminarItem(item, Context);
                if (!item.EstadoValidar.TieneInconsistencias)
                    Item.Items.Remove(item);
            }

        }

        public DelegateCommand EditarItemCommand { get; set; }
        public bool CanExecuteEditarItem(object p) { return true; }
        /// <summary>
        /// Sends the same edit message used for new items; parameters of other types are ignored.
        /// </summary>
        public void ExecuteEditarItem(object p)
        {
            if (p is Merlin_ConceptosFacturacion item)
                MessengerHelper.SendLocalMessage(Modelos.Shared.Enums.MsgEventTypes.EditarItemAdministrativo, item, ParentId, Context);

        }
        public DelegateCommand ForzarCoincidenciaEtiqItemConGrupoCommand { get; set; }
        public bool CanExecuteForzarCoincidenciaEtiqItemConGrupo(object p) { return true; }
        /// <summary>
        /// Clones with ForzarCoincidencia onto every child item.
        /// </summary>
        public async void ExecuteForzarCoincidenciaEtiqItemConGrupo(object p)
        {
            await ClonarEtiquetas(AccionClonarEtiquetas.ForzarCoincidencia);
        }
        public DelegateCommand CopiarNuevasEtiquetasAItemsCommand { get; set; }
        public bool CanExecuteCopiarNuevasEtiquetasAItems(object p) { return true; }
        /// <summary>
        /// Clones with AgregarNuevas onto every child item.
        /// </summary>
        public async void ExecuteCopiarNuevasEtiquetasAItems(object p)
        {
            await ClonarEtiquetas(AccionClonarEtiquetas.AgregarNuevas );
        }
        #endregion

    }
}
