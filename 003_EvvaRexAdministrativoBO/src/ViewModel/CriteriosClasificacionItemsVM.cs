using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class CriteriosClasificacionItemsVM : BaseModel
    {
        #region Constructores


        /// <summary>
        /// Uses the default Dapper context and limits the item search to the MerlinClase item type.
        /// The PropertyChanged handler is attached only after Filtro is assigned and Init has run.
        /// </summary>
        public CriteriosClasificacionItemsVM()
        {
            Context = Cx.Default();
            Filtro = new FiltroItems();
            Init(new TipoDeItem[] { TipoDeItem.MerlinClase });
            this.PropertyChanged += CriteriosClasificacionItemsVM_PropertyChanged;
        }


        public CriteriosClasificacionItemsVM(FiltroItems filtro)
        {
            Context = Cx.Default();
            Filtro = filtro;
            Init(new TipoDeItem[] { TipoDeItem.MerlinClase });
            this.PropertyChanged += CriteriosClasificacionItemsVM_PropertyChanged;
        }
        
        /// <summary>
        /// Lets the caller pass in the Dapper context and the item types that the item search may
        /// return.
        /// </summary>
        public CriteriosClasificacionItemsVM(DapperContext context, TipoDeItem[] TiposDeItems)
        {
            Context = context;
            Filtro = new FiltroItems();
            Init(TiposDeItems);
            this.PropertyChanged += CriteriosClasificacionItemsVM_PropertyChanged;
        }


        public CriteriosClasificacionItemsVM(DapperContext context, TipoDeItem TipoDeItems)
        {
            Context = context;
            Filtro = new FiltroItems();
            Init(new TipoDeItem[] { TipoDeItems });
            this.PropertyChanged += CriteriosClasificacionItemsVM_PropertyChanged;
        }

        /// <summary>
        /// Runs on any filter property change, not only on the flags. For each "all" flag that is
        /// set, it clears that search control's selection. A control whose flag is off keeps its
        /// selection.
        /// </summary>
        private void Filtro_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Filtro.TodosLosGrupos)
                BusqGrupo.SelectedItem = null;
            if (Filtro.TodasLasLineas)
                BusqLinea.SelectedItem = null;
            if (Filtro.TodasLasClases)
                BusqClase.SelectedItem = null;
            if (Filtro.TodosLosItems)
                BusqItem.SelectedItem = null;
        }

        private void CriteriosClasificacionItemsVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Filtro")
                Filtro.PropertyChanged += this.Filtro_PropertyChanged;
            if (e.PropertyName == "TodosLosItems")
            {
                if (this.Filtro.TodosLosItems)
                    Filtro.Item = new Merlin_ConceptosFacturacion();
                BusqItem.SelectedItem = Filtro.Item != null 
                    ? new SearchResults { Key = Filtro.Item.NumIdConcepto, DisplayField = Filtro.Item.Descripcion }
                    : null;
            }
        }

        /// <summary>
        /// Each control uses the same Context. Its callback writes the loaded record into the
        /// matching Filtro property, so Filtro must exist before Init runs.
        /// </summary>
        private void Init(TipoDeItem[] TiposDeItems)
        {
            BusqItem = SearchFuncs.GetSearchItemParms(Context, TiposDeItems.ToList(), null,
                OnSelectedItemChanged, null
                );
            BusqGrupo = SearchFuncs.GetSearchGrupoItemParms(Context, null, OnSelectedGrupoChanged, null, null);
            BusqLinea = SearchFuncs.GetSearchLineaItemParms(Context, null, OnSelectedLineaChanged, null, null);
            BusqClase = SearchFuncs.GetSearchClaseItemParms(Context, null, OnSelectedClaseChanged, null, null);
            Filtro.Init();
            PropiedadesMonitorear = new[] { "BusqItem", "BusqLinea", "BusqGrupo", "BusqClase", "TodosLosItems", "TodosLosGrupos", "TodasLasClases", "TodasLasLineas" };
        }
        #endregion


        #region Propiedades
        public DapperContext Context { get; set; }
        private FiltroItems _Filtro;
        public FiltroItems Filtro
        {
            get => _Filtro;
            set => SetProperty(ref _Filtro, value);
        }

        private string[] PropiedadesMonitorear { get; set; }

        /// <summary>
        /// Returns null unless each of the four parts has its "all" flag set or a selected record.
        /// This also keeps the Format calls below from reading a property of a null record.
        /// </summary>
        public string FiltroCriterios()
        {
            if ((Filtro.TodosLosItems || Filtro.Item != null) &&
                (Filtro.TodosLosGrupos || Filtro.Grupo != null) &&
                (Filtro.TodasLasLineas || Filtro.Linea != null) &&
                (Filtro.TodasLasClases || Filtro.Clase != null))
            {
                var f = string.Format(" 1 = 1 {0} {1} {2} {3} ",
                _Filtro.TodosLosItems ? string.Empty : string.Format(" and NumIdConcepto = {0} ", Filtro.Item.NumIdConcepto),
                _Filtro.TodosLosGrupos ? string.Empty : string.Format(" and NumIdGrupoProducto = {0} ", Filtro.Grupo.NumIdGrupoProducto),
                _Filtro.TodasLasLineas ? string.Empty : string.Format(" and NumIdLineaProducto = {0} ", Filtro.Linea.NumIdLineaProducto),
                _Filtro.TodasLasClases ? string.Empty : string.Format(" and NumIdClaseProducto = {0} ", Filtro.Clase.NumIdClaseProducto)
                ).Trim();
                return f;
            }
            else
                return null;
        }


        private IEasySearchParms _BusqItem;
        public IEasySearchParms BusqItem
        {
            get { return _BusqItem; }
            set { SetProperty(ref _BusqItem, value); }
        }


        /// <summary>
        /// A null result means the selection was cleared, so Filtro.Item becomes null. Otherwise
        /// the key is converted to decimal and the item is loaded through the shared Context.
        /// </summary>
        async Task<bool> OnSelectedItemChanged(SearchResults arg1, object arg2)
        {
            Filtro.Item = arg1 == null ? null : await ItemFuncs.GetItemAsync(Convert.ToDecimal(arg1.Key), Context);
            return true;
        }

        private IEasySearchParms _BusqGrupo;
        public IEasySearchParms BusqGrupo
        {
            get { return _BusqGrupo; }
            set { SetProperty(ref _BusqGrupo, value); }
        }

        async Task<bool> OnSelectedGrupoChanged(SearchResults arg1, object arg2)
        {
            // Unlike the other callbacks, this one loads the group through a cloned context, which
            // is disposed once the lookup finishes.
            using (var dpCx = Cx.Clone(Context))
            {
                var idMedioGrupo = arg1 == null ? 0m : Convert.ToDecimal(arg1.Key);
                Filtro.Grupo = arg1 == null ? null : await ItemFuncs.GetGrupoByIdAsync(idMedioGrupo, dpCx);
                return true;
            }
        }

        private IEasySearchParms _BusqLinea;
        public IEasySearchParms BusqLinea
        {
            get { return _BusqLinea; }
            set { SetProperty(ref _BusqLinea, value); }
        }

        /// <summary>
        /// Loads the line for the chosen key into Filtro.Linea, or sets it to null when the
        /// selection is cleared.
        /// </summary>
        async Task<bool> OnSelectedLineaChanged(SearchResults arg1, object arg2)
        {
            Filtro.Linea = arg1 == null ? null : await ItemFuncs.GetLineaAsync(Convert.ToDecimal(arg1.Key), Context);
            return true;
        }

        private IEasySearchParms _BusqClase;
        public IEasySearchParms BusqClase
        {
            get { return _BusqClase; }
            set { SetProperty(ref _BusqClase, value); }
        }

        /// <summary>
        /// Loads the class for the chosen key into Filtro.Clase, or sets it to null when the
        /// selection is cleared.
        /// </summary>
        async Task<bool> OnSelectedClaseChanged(SearchResults arg1, object arg2)
        {
            Filtro.Clase = arg1 == null ? null : await ItemFuncs.GetClaseAsync(Convert.ToDecimal(arg1.Key), Context);
            return true;
        }

        #endregion

    }
}
