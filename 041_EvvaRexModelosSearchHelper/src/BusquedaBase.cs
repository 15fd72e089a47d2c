/*
 * Shared base for lookup view models: a subclass sets the context, the table fields, a sample
 * entity and an extra filter, and callers pick a record by key. SelectItem goes to
 * SetISelectedItem, which turns the key into a SQL predicate with ConstruirPredicado and loads
 * ISelectedItem from the DbSet of SearchClass's runtime type; overrides then load their typed
 * entity and assign SelectedItem. Assigning SelectedItem raises SelectedItemChanged, and a null
 * selection also runs the LimpiarFiltro callback through the PropertyChanged handler. Changes to
 * Filtro run the TransformarFiltro callback.
 */
using EvvaRex.Common;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using System;
using EvvaRex.Modelos.Shared;
using System.Threading.Tasks;
using System.Data.Entity;
using EvvaRex.Recursos.Lenguaje;
using System.Linq;
using System.Data.Entity.Infrastructure;
using System.ComponentModel;

namespace EvvaRex.Modelos.SearchHelper
{
    public abstract class BusquedaBase : EvvaRexViewModelBase, ISearch, IQuickSearchParms
    {
        /// <summary>
        /// ConstruirPredicado checks keys against these entries by position (0 decimal, 1 int, 3
        /// string), so the order must stay as it is.
        /// </summary>
        public Type[] AllowedKeyTypes = new Type[] { typeof(decimal), typeof(int), typeof(short),typeof(string)};
        public string RegexTemplate { get; set; } = "^[0-9]+$";

        /// <summary>
        /// Defaults are 15 rows, no adding, no extra filter and a minimum length of 5; subclass
        /// constructors run after this one and overwrite what they need.
        /// </summary>
        public BusquedaBase()
        {
            ImageSource = Imagenes.IMG_BuscarBusqueda;
            TopN = 15;
            CanAddNew = false;
            WhereAdicional = string.Empty;
            MinLengtToStart = 5;

            this.PropertyChanged += BusquedaBase_PropertyChanged;
        }

        private bool LimpiandoFiltro { get; set; }
        private bool TransformandoFiltro { get; set; }

        private void BusquedaBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // TransformandoFiltro stays true while the callback runs, so if TransformarFiltro
            // writes Filtro again, the nested change is not transformed a second time.
            if(e.PropertyName == "Filtro" && !TransformandoFiltro)
            {
                if (TransformarFiltro != null)
                {
                    TransformandoFiltro = true;
                    TransformarFiltro.Invoke();
                    TransformandoFiltro = false;
                }
            }

            if (e.PropertyName == nameof(SelectedItem))
            {
                // LimpiandoFiltro blocks re-entry while LimpiarFiltro runs, and only a null
                // selection clears the filter.
                if (!LimpiandoFiltro)
                {
                    LimpiandoFiltro = true;
                    if (SelectedItem == null)
                        LimpiarFiltro?.Invoke();
                    LimpiandoFiltro = false;
                }
            }
        }

        public int MinLengtToStart { get; set; }

        private string _Filtro;

        public string Filtro { get => _Filtro; set => SetProperty(ref _Filtro, value); }

        public event MustCleanChangedHandler MustCleanChanged;
        protected virtual void OnMustCleanChanged(MustCleanChangedEventArgs e)
        {
            MustCleanChanged?.Invoke(this, e);
        }

        #region Selection changed event
        public event SelectedItemChangedHandler SelectedItemChanged;
        protected virtual void OnSelectionChanged(SelectedItemChangedEventArgs e)
        {
            SelectedItemChanged?.Invoke(this, e);
        }
        #endregion

        private string _Select;

        /// <summary>
        /// Reading while unset stores "*" through the setter, so the first read raises a change
        /// notification and returns "*".
        /// </summary>
        public string Select
        {
            get
            {
                if (_Select == null)
                    Select = "*";
                return _Select;
            }
            set => SetProperty(ref _Select, value);
        }

        /// <summary>
        /// Narrows the column list to the search and key fields; SearchField StrNombre and KeyField
        /// IntIdArchivo give "StrNombre,IntIdArchivo".
        /// </summary>
        public void BuildSelect()
        {
            Select = string.Format("{0},{1}", SearchField, KeyField);
        }

        private string _KeyField;

        public string KeyField { get => _KeyField; set => SetProperty(ref _KeyField, value); }

        private ISearchable _ISelectedItem;

        public ISearchable ISelectedItem { get => _ISelectedItem; set => SetProperty(ref _ISelectedItem, value); }

        private ISearchable _SearchClass;

        public ISearchable SearchClass
        {
            get => _SearchClass;
            set => SetProperty(ref _SearchClass, value);
        }

        private Type _ReturnType;

        public Type ReturnType
        {
            get => _ReturnType;
            set => SetProperty(ref _ReturnType, value);
        }
        
        public bool FireWhenNull { get; set; }

        private object _SelectedItem;

        public object SelectedItem
        {
            get => _SelectedItem;
            set
            {
                // The field is cleared before the comparison, so the test below is true for every
                // null value: a null assignment raises SelectedItemChanged only when FireWhenNull
                // is set, while any non-null value always raises it.
                _SelectedItem = null;
                bool FireEventWhenNull = true;
                if (_SelectedItem == value && value == null)
                {
                    if (!FireWhenNull)
                        FireEventWhenNull = false;
                }

                SetPropertyNocheckChange(ref _SelectedItem, value);
                if (FireEventWhenNull)
                    OnSelectionChanged(new SelectedItemChangedEventArgs(value));
            }
        }



        private string _SearchField;
        public string SearchField 
        { 
            get => _SearchField;            
            set => SetProperty(ref _SearchField, value);
        }

        private string _DisplayField;
        public string DisplayField
        {
            get => _DisplayField;
            set => SetProperty(ref _DisplayField, value);
        }

        private string _ImageSource;
        public string ImageSource
        {
            get => _ImageSource;
            set => SetProperty(ref _ImageSource, value);
        }

        private DbContext _db;

        /// <summary>
        /// Falls back to Credentials.Db on first read when no context was assigned.
        /// </summary>
        public DbContext db
        {
            get
            {
                if (_db == null)
                    _db = EvvaRex.Modelos.Transaccional.Credentials.Db;
                return _db;
            }
            set => _db = value;
        }
        private int _TopN;

        public int TopN
        {
            get => _TopN;
            set => SetProperty(ref _TopN, value);
        }

        private bool _CanAddNew;

        public bool CanAddNew
        {
            get => _CanAddNew;
            set => SetProperty(ref _CanAddNew, value);
        }

        private string _WhereAdicional;

        public string WhereAdicional
        {
            get => _WhereAdicional;
            set => SetProperty(ref _WhereAdicional, value);
        }



        public virtual void SelectItem(object clave, string MetodoLLama = "")
        {
            SetISelectedItem(clave, MetodoLLama);

        }

        private bool _ExternalItemChanged;

        public bool ExternalItemChanged { get => _ExternalItemChanged; set => SetProperty(ref _ExternalItemChanged, value); }





        public Action LimpiarFiltro { get; set; }

        public Action TransformarFiltro { get; set; }

        /// <summary>
        /// Calls whose caller name is SearchSeleccionarItem are skipped; otherwise
        /// ExternalItemChanged is set and the record is reloaded by key. Any exception, such as
        /// First() finding no row or SearchClass being null, is caught, and ISelectedItem keeps its
        /// previous value.
        /// </summary>
        private void SetISelectedItem(object key, string MetodoLLama)
        {
            //No se hace nada, el metodo se llama por que se ha seleccionado un item del objeto.
            if (MetodoLLama != "SearchSeleccionarItem")
            {
                try
                {
                    ExternalItemChanged = true;
                    if (key != null)
                    {
                        string Predicado = ConstruirPredicado(key);
                        Type myType = SearchClass.GetType();
                        DbSet theSet = db.Set(myType);
                        // The table name is the runtime type name of SearchClass; for a
                        // SearchClass of type Merlin_INV_Bodegas and key 3 this gives SELECT *
                        // FROM Merlin_INV_Bodegas WHERE IntIdBodega=3.
                        string SQL = string.Format("SELECT * FROM {0} WHERE {1}", myType.Name, Predicado);
                        ISelectedItem = theSet.SqlQuery(SQL).Cast<ISearchable>().First();
                    }
                    else
                        ISelectedItem = null;
                }
                catch (Exception e) { }
            }
        }


        /// <summary>
        /// Builds KeyField=value. Strings are quoted with their single quotes doubled, so key ab'c
        /// gives IntIdArchivo='ab''c'. Decimal and int keys are written bare, so 7 gives
        /// IntIdBodega=7. Any other key type is unboxed as short, which throws InvalidCastException
        /// unless the key is a short.
        /// </summary>
        public string ConstruirPredicado(object key)
        {
            string Predicado = string.Empty;
            if (key.GetType() == AllowedKeyTypes[3])
                Predicado = string.Format("{0}='{1}'", KeyField, ((string)key).Replace("'", "''"));
            else
            {
                if (key.GetType() == AllowedKeyTypes[0])
                    Predicado = string.Format("{0}={1}", KeyField, (decimal)key);
                else
                {
                    if (key.GetType() == AllowedKeyTypes[1])
                        Predicado = string.Format("{0}={1}", KeyField, (int)key);
                    else
                        Predicado = string.Format("{0}={1}", KeyField, (short)key);
                }
            }

            return Predicado;
        }

        /// <summary>
        /// The base version adds nothing. It throws EvvaRexException with the SearchClass text when
        /// CanAddNew is false, which is the default.
        /// </summary>
        public virtual void AddNew(string Filtro)
        {
            if (!CanAddNew)
                throw new EvvaRexException(string.Format(Errores.GENERAL_BusquedaNoPermiteAgregarNuevo, SearchClass.ToString()), null);
        }

        /// <summary>
        /// Raises MustCleanChanged with an argument of true.
        /// </summary>
        public void MustClean()
        {
            MustCleanChangedEventArgs e = new MustCleanChangedEventArgs(true);
            OnMustCleanChanged(e);
        }

        public bool AllowSearchByCode { get; set; }
        public Func<string, Task> SearchByCode { get; set; }

        public virtual void ShowToolTip(object instance)
        {

        }
    }
}
