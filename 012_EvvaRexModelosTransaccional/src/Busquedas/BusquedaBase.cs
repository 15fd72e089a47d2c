using System;
using System.Data.Entity;
using System.Linq;
using EvvaRex.Common;
using EvvaRex.Common.Extensions;
using EvvaRex.Common.Interfaces;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using EvvaRex.Modelos.Archivos;
using EvvaRex.Modelos.Shared;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.Modelos.Transaccional.Busquedas
{
  /// <summary>
  /// Shared base for the key/name searches. Derived classes set SearchField, KeyField, SearchClass
  /// and db, and override SelectItem to load their own entity.
  /// </summary>
  public abstract class BusquedaBase : EvvaRexBindable, ISearch
  {
    #region CONSTRUCTOR
    /// <summary>
    /// Constructor de la clase
    /// </summary>
    public BusquedaBase()
    {
      ImageSource = Imagenes.IMG_BuscarBusqueda;
      TopN = 15;
      CanAddNew = false;
      WhereAdicional = string.Empty;
      // The search needs at least 5 characters and returns at most 15 rows unless a derived class
      // or caller changes these defaults.
      MinLengtToStart = 5;

      #region Filtro MEJORADO
      // Se escuchan los cambios de propiedades para procesar el filtro y la selección
      PropertyChanged += BusquedaBase_PropertyChanged;
      #endregion
    }

    /// <summary>
    /// Indica si se está Limpiando el Filtro Actual, cuando se selecciona un objeto
    /// </summary>
    bool LimpiandoFiltro { get; set; }

    /// <summary>
    /// Indica si se está modificando el texto del filtro actual
    /// </summary>
    bool TransformandoFiltro { get; set; }

    /// <summary>
    /// Procesar el cambio de propiedades
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void BusquedaBase_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {    
      // Hay que modificar el cuadro de Filtro (Texto) por si acaso, (Fuerza el Disparo 
      // del modelo), para actualizar los Ids del Filtro
      if (e.PropertyName == "Filtro" && !TransformandoFiltro && TransformarFiltro != null)
      {
        // The flag stops re-entry. TransformarFiltro may assign Filtro again, which raises this
        // same handler, and without the flag it would recurse.
        TransformandoFiltro = true;

        // disparar el evento
        TransformarFiltro();

        TransformandoFiltro = false;
      }

      if (e.PropertyName == "SelectedItem")
      {
        if (!LimpiandoFiltro)
        {
          // The flag stops re-entry if LimpiarFiltro assigns SelectedItem, which would raise this
          // handler again.
          LimpiandoFiltro = true;

          // Hay que Obligar la actualiza el campo Filtro, por la problemática de los modelos   
          if (SelectedItem == null)
          {
            // Llamar el evento para que cada quien, decida si limpiar, para dejar como estaba o alertar lo modificado
            LimpiarFiltro?.Invoke();
          }

          LimpiandoFiltro = false;
        }
      }
    }
    #endregion

    #region PROPIEDADES
    /// <summary>
    /// ConstruirPredicado reads this array by index, so the order decimal, int, Int16, string must
    /// be kept.
    /// </summary>
    public Type[] AllowedKeyTypes = new Type[] { typeof(decimal), typeof(int), typeof(Int16), typeof(string) };

    /// <summary>
    /// Expresión regular para validar que la entrada del filtro sea un número.
    /// </summary>
    public string RegexTemplate { get; set; } = "^[0-9]+$";

    /// <summary>
    /// Determinad al cantidad mínima de caractres necesarias para hacer una búsqueda
    /// </summary>
    public int MinLengtToStart { get; set; }
    #endregion

    #region Atributos
    private string _Filtro;
    private string _Select;
    private string _KeyField;
    private ISearchable _ISelectedItem;
    private ISearchable _SearchClass;
    private Type _ReturnType;
    private object _SelectedItem;
    private string _SearchField;
    private string _ImageSource;
    private DbContext _db;
    private int _TopN;
    private bool _CanAddNew;
    private string _WhereAdicional;
    private bool _ExternalItemChanged;
    #endregion

    #region MetodosInvocados
    public string Filtro
    {
      get { return _Filtro; }
      set { SetProperty(ref _Filtro, value); }
    }

    public event MustCleanChangedHandler MustCleanChanged;
    protected virtual void OnMustCleanChanged(MustCleanChangedEventArgs e)
    {
      MustCleanChanged?.Invoke(this, e);
    }

    public event SelectedItemChangedHandler SelectedItemChanged;

    /// <summary>
    /// Invoca el evento que notifica al padre de la seleccion del elemento.
    /// </summary>
    /// <param name="e">La propiedad Value del evento indica el elemento seleccionado.</param>
    protected virtual void OnSelectionChanged(SelectedItemChangedEventArgs e)
    {
      SelectedItemChanged?.Invoke(this, e);
    }

    public string Select
    {
      get
      {
        // The first read stores "*" through the setter, so a change notification is raised.
        if (_Select == null)
          Select = "*";

        return _Select;
      }
      set { SetProperty(ref _Select, value); }
    }

    public void BuildSelect()
    {
      // For example, SearchField "StrNombre" and KeyField "IntIdArchivo" give
      // "StrNombre,IntIdArchivo".
      Select = String.Format("{0},{1}", SearchField, KeyField);
    }

    public string KeyField
    {
      get { return _KeyField; }
      set { SetProperty(ref _KeyField, value); }
    }

    public ISearchable ISelectedItem
    {
      get { return _ISelectedItem; }
      set { SetProperty(ref _ISelectedItem, value); }
    }

    public ISearchable SearchClass
    {
      get { return _SearchClass; }
      set { SetProperty(ref _SearchClass, value); }
    }

    public Type ReturnType
    {
      get { return _ReturnType; }
      set { SetProperty(ref _ReturnType, value); }
    }

    public object SelectedItem
    {
      get { return _SelectedItem; }
      set
      {
        // The field is cleared first, so the condition below is true only when value is null. The
        // selection event is raised for every non-null assignment and never for null.
        _SelectedItem = null;
        bool procesar = true;

        if (_SelectedItem == value && value == null) procesar= false;

        SetPropertyNocheckChange(ref _SelectedItem, value);
        if(procesar) OnSelectionChanged(new SelectedItemChangedEventArgs(value));
      }
    }

    public string SearchField
    {
      get { return _SearchField; }
      set { SetProperty(ref _SearchField, value); }
    }

    public string ImageSource
    {
      get { return _ImageSource; }
      set { SetProperty(ref _ImageSource, value); }
    }

    public DbContext db
    {
      get
      {
        // If no context has been assigned, Credentials.Db is used and kept.
        if (_db == null)
          _db = Credentials.Db;

        return _db;
      }
      set { _db = value; }
    }

    public int TopN
    {
      get { return _TopN; }
      set { SetProperty(ref _TopN, value); }
    }

    public bool CanAddNew
    {
      get { return _CanAddNew; }
      set { SetProperty(ref _CanAddNew, value); }
    }

    public string WhereAdicional
    {
      get { return _WhereAdicional; }
      set { SetProperty(ref _WhereAdicional, value); }
    }

    public virtual void SelectItem(object clave, string MetodoLLama = "")
    {
      SetISelectedItem(clave, MetodoLLama);
    }

    public bool ExternalItemChanged
    {
      get { return _ExternalItemChanged; }
      set { SetProperty(ref _ExternalItemChanged, value); }
    }

    #region Filtros MEJORADOS delegados

    // Permite interceptar la limpieza del Filtro, para limpiar, dejar como estaba o alertar
    public Action LimpiarFiltro { get; set; }
    public Action TransformarFiltro { get; set; }
    #endregion

    private void SetISelectedItem(object key, string MetodoLLama)
    {
      // Cuando la llamada proviene de SearchSeleccionarItem no se recarga el elemento
      if (MetodoLLama != "SearchSeleccionarItem")
      {
        try
        {
          // This is set before the lookup, so it stays true even when the lookup fails.
          ExternalItemChanged = true;
          if (key != null)
          {
            // Traer la busqueda del ORM.
            string Predicado = ConstruirPredicado(key);

            // Armar el query
            Type tthis = ((object)SearchClass).GetType();
            // The entity set comes from the runtime type of SearchClass, and the table name from
            // that type's base type. SearchClass must be non-null and of such a type.
            DbSet thisEntity = db.Set(tthis);

            string query = String.Format("SELECT * FROM {0} WHERE {1}",
            tthis.BaseType.Name,
            Predicado);

            // Any failure, including no matching row for First, is caught, and ISelectedItem keeps
            // its previous value.
            ISelectedItem = thisEntity.SqlQuery(query).Cast<ISearchable>().First();
          }
          else
            ISelectedItem = null;
        }
        catch (Exception) { }    
      }
    }

    /// <summary>
    /// Permite construir el where de busqueda desde cualquier llave.
    /// </summary>
    /// <param name="key">Llave de busqueda</param>
    /// <returns></returns>
    public string ConstruirPredicado(object key)
    {
      string Predicado = string.Empty;
      // The key type must match exactly. String keys are quoted with inner single quotes doubled,
      // so "A'1" gives KeyField='A''1'. Decimal and int keys are written bare, so 12 gives
      // KeyField=12. Any other type is cast to Int16 and throws if it is not one. A null key
      // throws here.
      if (key.GetType() == AllowedKeyTypes[3])
        Predicado = String.Format("{0}='{1}'",
          this.KeyField,
          ((String)key).Replace("'", "''"));
      else
      {
        if (key.GetType() == AllowedKeyTypes[0])
          Predicado = String.Format("{0}={1}",
            this.KeyField,
            (Decimal)key);
        else
        {
          if (key.GetType() == AllowedKeyTypes[1])
            Predicado = String.Format("{0}={1}",
              this.KeyField,
              (int)key);
          else
            Predicado = String.Format("{0}={1}",
              this.KeyField,
              (Int16)key);
        }
      }

      return Predicado;
    }

    public virtual void AddNew(string Filtro)
    {
      // In the base class this only rejects the call when adding is disabled. Otherwise it does
      // nothing.
      if (!CanAddNew)
        throw new EvvaRexException(string.Format(Errores.GENERAL_BusquedaNoPermiteAgregarNuevo, SearchClass.ToString()), null);
    }

    /// <summary>
    /// Dispara el evento o alerta de que se borre la busquda - Filtro
    /// </summary>
    public void MustClean()
    {
      MustCleanChangedEventArgs e = new MustCleanChangedEventArgs(true);
      OnMustCleanChanged(e);
    }
    #endregion

    public bool AllowSearchByCode { get; set; }
    public System.Action<string> SearchByCode { get; set; }

    // ISearch members this older copy lacked, as the fuller copy in 041 has them.
    private string _DisplayField;
    public string DisplayField
    {
      get { return _DisplayField; }
      set { SetProperty(ref _DisplayField, value); }
    }

    public virtual void ShowToolTip(object instance)
    {
    }

    /// <summary>
    /// ISearch runs the code search as a task; here it runs the action above.
    /// </summary>
    System.Func<string, System.Threading.Tasks.Task> ISearch.SearchByCode
    {
      get { return SearchByCode == null ? null : code => { SearchByCode(code); return System.Threading.Tasks.Task.CompletedTask; }; }
      set { SearchByCode = value == null ? null : code => value(code); }
    }
  }
}
