using EvvaRex.Modelos.Shared.Security;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Base
{
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Abstract base for data objects. It holds validation, selection, lock, read-only, tab and
    /// grid state. Every such property carries Ignore and NotMapped, so SQLite-net and schema
    /// mappers do not persist it.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NDepend", "ND1901:AvoidNonReadOnlyStaticFields", Justification = "Este campo se usa como flag entre goals y normalmente no hay interacción gráfica mientras se ejecutan los goals")]
    public abstract class BaseModel : BaseModelPrimario, IValidable, ISelectable, IControlable, ITab, ISecurable
    {
        private EstadoProceso _EstadoValidar;
        private bool _IsValid = true;
        private decimal _TicketId = default(decimal);
        private List<AuthorizeRequest> _Tickets;
        private LockInfo _LockInfo;
        private bool _IsLocked;
        private bool _IsReadOnly;
        private object _ColorBrush;

        /// <summary>
        /// Constructor de la clase BaseModel.
        /// </summary>                
        public BaseModel()
        {

        }

        private Queue<Action> _WorkQueue;

        /// <summary>
        /// Changes queued to be applied after the object's validation (AddToChangesQueue); while
        /// BlockCallsToWorkQueue is set they wait, and ProcessWorkQueueAsync applies them in order.
        /// </summary>
        public Queue<Action> WorkQueue() => _WorkQueue ??= new Queue<Action>();

        [Ignore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [JsonIgnore]
        public bool BlockCallsToWorkQueue { get; set; }

        /// <summary>
        /// What validating this object runs, set by the screen or process that handles it.
        /// </summary>
        [Ignore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [JsonIgnore]
        public Func<System.Threading.Tasks.Task> ValidationActions { get; set; }

        private PropertyChangedFunctions _PropertyChangedFunctions;

        /// <summary>
        /// Functions run when a property of this object changes, created on first use.
        /// </summary>
        [Ignore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [JsonIgnore]
        public PropertyChangedFunctions PropertyChangedFunctions => _PropertyChangedFunctions ??= new PropertyChangedFunctions(this);

        /// <summary>
        /// Devuelve el estado de validación del objeto.
        /// </summary>
        [Ignore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public EstadoProceso EstadoValidar
        {
            get
            {
                // Created on first read, so the getter never returns null. HandleError and the
                // Has* helpers rely on this.
                _EstadoValidar = _EstadoValidar ?? new EstadoProceso();
                return _EstadoValidar;
            }
            set
            {
                SetProperty(ref _EstadoValidar, value);
                // IsValid is reassigned so that listeners also get a change notification for
                // IsValid when the validation state is replaced.
                IsValid = !EstadoValidar.TieneInconsistencias;
            }
        }

        /// <summary>
        /// Devuelve si el objeto tiene inconsistencias.
        /// </summary>
        [Ignore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public virtual bool IsValid
        {
            get
            {
                // The value read is always derived from EstadoValidar; _IsValid is never read.
                // Assigning IsValid only raises the notification and does not change what this
                // getter returns.
                return !EstadoValidar.TieneInconsistencias;
            }
            set
            {
                SetProperty(ref _IsValid, value);
            }
        }

        /// <summary>
        /// Abstraccion para descabezar el SetValue e identificar quien dispara
        /// los cambios en un campo.
        /// Si es true esta es la modalidad.
        /// Si es false si estoy en Update es manual.
        /// Si es false a secas es el Control GUI que dispara el evento.
        /// </summary>
        [Ignore]
        [NotMapped]
        public bool ActualizandoGui { get; set; }

        /// <summary>
        /// Devuelve si el objeto está siendo validado.
        /// </summary>
        [Ignore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool Validando { get; set; }
       
        /// <summary>
        /// Indica si el objeto se encuentra en proceso de carga de datos.
        /// </summary>
        [Ignore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool Loading { get; set; }

        /// <summary>
        /// Lista de los campos que se necesitan refrescar en la grilla
        /// </summary>
        List<string> _fieldsToRefresh { get; set; }
        [Ignore]
        [NotMapped]
        public List<string> FieldsToRefresh
        {
            get
            {
                // Lazily created. Assigning null just makes the next read start a fresh empty
                // list.
                _fieldsToRefresh = _fieldsToRefresh ?? new List<String>();
                return _fieldsToRefresh;
            }
            set { _fieldsToRefresh = value; }
        }

        /// <summary>
        /// Propiedad para cargar las autorizaciones perdidas a través de un ID de grupo identificador del ticket.
        /// </summary>
        [Ignore]
        [NotMapped]
        public decimal TicketId { get => _TicketId; set => SetProperty(ref _TicketId,value);
        }

        /// <summary>
        /// Tickets de autorización
        /// </summary>
        [Ignore]
        [NotMapped]
        public List<AuthorizeRequest> Tickets { get => _Tickets; set => SetProperty(ref _Tickets, value); }
        
        /// <summary>
        /// Original data json serializado para actualizar en la DB en MerlinBO
        /// </summary>
        [Ignore]
        [NotMapped]
        public string OriginalData
        {
            get; set;
        }

        /// <summary>
        /// Tipo de bloqueo.
        /// </summary>
        [Ignore]
        [NotMapped]
        public string SecurableBaseType
        {
            get;
            set;
        }
        /// <summary>
        /// ADN para saber si es una matriz o una instancia y relaciones entre controles.
        /// </summary>
        [Ignore]
        [NotMapped]
        public EvvaRex.Modelos.Shared.Enums.DnaElements Dna
        {
            get;
            set;
        }

        /// <summary>        
        /// Propiedad auxiliar para atrapar la propiedad anidada de la clase EstadoValidar.
        /// </summary>         
        [NotMapped]
        public bool TieneInconsistencias
        {
            get
            {
                return EstadoValidar.TieneInconsistencias;
            }
        }

        [NotMapped]
        public bool NoTieneInconsistencias => !EstadoValidar.TieneInconsistencias;

        /// <summary>
        /// Lista de campos a actualizar cuando se modifican en el objeto.
        /// </summary>
        [Ignore]
        [NotMapped]
        List<string> _fieldsToUpdate { get; set; }
        [Ignore]
        [NotMapped]
        public List<string> FieldsToUpdate
        {
            get
            {
                // Lazily created like FieldsToRefresh. Assigning null yields a new empty list on
                // the next read.
                _fieldsToUpdate = _fieldsToUpdate ?? new List<String>();
                return _fieldsToUpdate;
            }
            set
            {
                _fieldsToUpdate = value;
            }
        }

        /// <summary>
        /// Campos para actualizar como stale en la grilla
        /// </summary>
        [Ignore]
        [NotMapped]
        List<string> _staleFields { get; set; }
        [Ignore]
        [NotMapped]
        public List<string> StaleFields
        {
            get
            {
                // Lazily created. Assigning null yields a new empty list on the next read.
                _staleFields = _staleFields ?? new List<String>();
                return _staleFields;
            }
            set
            {
                _staleFields = value;
            }
        }

        /// <summary>
        /// Contiene los datos del bloqueo en caso que el objeto esté siendo usado por otra instancia.
        /// </summary>
        [Ignore]
        [NotMapped]
        public LockInfo LockInfo
        {
            get
            {
                return _LockInfo;
            }
            set
            {
                SetProperty(ref _LockInfo, value);
            }
        }

        /// <summary>
        /// Indica si el objeto está bloqueado. Cuando un objeto está bloqueado se hace readonly.
        /// </summary>
        [Ignore]
        [NotMapped]
        public bool IsLocked
        {
            get
            {
                return _IsLocked;
            }
            set
            {
                SetProperty(ref _IsLocked, value);
            }
        }

        /// <summary>
        /// Indica si el objeto está como readonly en una planilla o por alguna otra razón.
        /// </summary>
        [Ignore]
        [NotMapped]
        public bool IsReadOnly
        {
            get
            {
                return _IsReadOnly;
            }
            set
            {
                SetProperty(ref _IsReadOnly, value);
            }
        }

        [Ignore]
        [NotMapped]
        public object Context
        {
            get; set;
        }
        /// <summary>
        /// ColorBrush esta ubicado en esta clase por conveniencia para algunos consumers.
        /// </summary>
        [Ignore]
        [NotMapped]
        public object ColorBrush
        {
            get
            {
                return _ColorBrush;
            }
            set
            {
                SetProperty(ref _ColorBrush, value);
            }
        }

        /// <summary>
        /// Genera un error usando el estado de validación del objeto y lo agrega a la colección de errores.
        /// </summary>
        /// <param name="expresion">Expresión a evaluar para determinar si se genera un error</param>
        /// <param name="error">Error generado por la expresión</param>
        /// <param name="formatParms">Parámetros a reemplazar en el mensaje contenido por el error</param>
        /// <param name="tipo">Determina si el mensage corresponde a un error o a una advertencia</param>
        /// <param name="taskInfo">Información de la tarea a realizar por el usuario</param>
        /// <param name="removeByCode">Indica si se desea quitar el error por código de error en lugar de quitarlo por referencia</param>
        /// <param name="grupo">Nombre del grupo al que pertenece este control 
        /// que será validado en el procedimiento EstadoValidar.ValidateErrors()</param>
        /// <param name="exception">Excepción .NET que genera la inconsistencia. 
        /// Si se informa en null ,entonces se inspecciona si expresion.Body.ToString() es parseable como System.Linq.Expressions.MethodCallExpression</param>
        public void HandleError(Boolean expresion, Error error, Object[] formatParms = null,
            TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia,
            MerlinTaskInfo[] taskInfo = null, Boolean removeByCode = false, String grupo = "", Exception exception = null)
        {
            // Goes through the EstadoValidar getter, so the validation state is created here if it
            // did not exist yet.
            EstadoValidar.HandleError(expresion, error, formatParms, tipo, taskInfo, removeByCode, grupo, exception);
        }


        /// <summary>
        /// Indica si en la colección de errores, hay un error con ese código.
        /// </summary>
        /// <param name="error">Error a buscar</param>
        public Boolean HasError(Error error)
        {
            return EstadoValidar.HasError(error);
        }

        /// <summary>
        /// Indica si en la colección de errores, hay un error con un código distinto al error enviado
        /// </summary>
        public Boolean HasErrorsExcept(Error error)
        {
            return EstadoValidar.HasErrorsExcept(error);
        }

        /// <summary>
        /// Indica si en la colección de errores, hay alguno de los errores enviados en la lista
        /// </summary>
        public Boolean HasAnyError(List<Error> errors)
        {
            return EstadoValidar.HasAnyError(errors);
        }

        /// <summary>
        /// Remueve el error de la coleccion de errores
        /// </summary>
        /// <param name="error">Error a remover</param>
        public void RemoveError(Error error)
        {
            EstadoValidar.RemoveError(error);
        }

        /// <summary>
        /// Verifica si en el error state de la clase está alguno de estos errores.
        /// </summary>
        public Boolean HasAnyOfThisErrors(Error err1, Error err2, Error err3 = null, Error err4 = null,
            Error err5 = null, Error err6 = null, Error err7 = null)
        {
            return EstadoValidar.HasAnyOfThisErrors(err1, err2, err3, err4, err5, err6, err7);
        }

        /// <summary>
        /// Verifica si en el error state de la clase hay solo estos errores, ni más ni menos.
        /// </summary>
        public Boolean HasOnlyThisErrors(List<Error> errors)
        {
            return EstadoValidar.HasOnlyThisErrors(errors);
        }

        /// <summary>
        /// Agrega el campo a la lista de campos a actualizar.
        /// </summary>
        /// <param name="fieldName">Nombre del campo a actualizar</param>
        public void AddToUpdateList(String fieldName)
        {
            // A name already in the list is skipped, so each field appears at most once. The match
            // uses string equality, which is case-sensitive, and the scan is linear.
            if (FieldsToUpdate.Where(x => x == fieldName).Count() == 0)
                FieldsToUpdate.Add(fieldName);
        }

        /// <summary>
        /// Agrega el campo a la lista de campos a refrescar.
        /// </summary>
        /// <param name="fieldName">Nombre del campo a refrescar</param>
        public void AddToRefreshList(String fieldName)
        {
            if (FieldsToRefresh.Where(x => x == fieldName).Count() == 0)
                FieldsToRefresh.Add(fieldName);
        }

        /// <summary>
        /// Agrega el campo a la lista de campos para marcar como stale.
        /// </summary>
        /// <param name="fieldName">Nombre del campo a refrescar</param>
        public void AddToStaleList(String fieldName)
        {
            if (StaleFields.Where(x => x == fieldName).Count() == 0)
                StaleFields.Add(fieldName);
        }

        /// <summary>
        /// Adds the name to both lists. Each list skips it independently if it is already present.
        /// </summary>
        public void AddToRefreshAndUpdateList(String fieldName)
        {
            AddToRefreshList(fieldName);
            AddToUpdateList(fieldName);
        }

        /// <summary>
        /// A change made on this object alone, with no database round trip: the field goes to the
        /// fields to write and to refresh, and the change is raised for the field's validation.
        /// </summary>
        public void UpdateAndValidateLocally(String fieldName)
        {
            AddToRefreshAndUpdateList(fieldName);
            // A handler that calls this again while the change is raised only marks the field.
            if (_validandoLocalmente) return;
            _validandoLocalmente = true;
            try { OnPropertyChanged(fieldName); }
            finally { _validandoLocalmente = false; }
        }

        private bool _validandoLocalmente;

        /// <summary>
        /// Name of the property that the expression reads, as in GetPropertyName(() => x.BitAplica).
        /// </summary>
        public String GetPropertyName<TProperty>(System.Linq.Expressions.Expression<Func<TProperty>> property)
        {
            var body = property.Body is System.Linq.Expressions.UnaryExpression unary ? unary.Operand : property.Body;
            return ((System.Linq.Expressions.MemberExpression)body).Member.Name;
        }

        private bool _IsSelected;

        /// <summary>
        /// Este campo representa un objeto seleccionado en una colección.
        /// </summary>
        [Ignore]
        [NotMapped]
        public bool IsSelected

        {
            get
            {
                return _IsSelected;
            }
            set
            {
                SetProperty(ref _IsSelected, value);
            }
        }

        private EstadoControlable _Estado;

        /// <summary>
        /// Contiene el estado del objeto para ser mostrado en la grilla de datos.
        /// </summary>
        [Ignore]
        [NotMapped]
        public EstadoControlable EstadoControl
        {
            get { return _Estado; }
            set { SetProperty(ref _Estado, value); }
        }


        /// <summary>
        /// Plain flag with no change notification. Derived types check it to suppress work done in
        /// PropertyChanged handlers.
        /// </summary>
        [Ignore]
        [NotMapped]
        public bool LockPropertyChanged 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Not a counter. One UnLockChanges clears the flag even after several LockChanges calls.
        /// </summary>
        public void LockChanges()
        {
            LockPropertyChanged = true;
        }
        public void UnLockChanges()
        {
            LockPropertyChanged = false;
        }
        
        private bool _Ocupado = false;

        [Ignore]
        [NotMapped]
        public bool Ocupado
        {
            get { return _Ocupado; }
            set { SetProperty(ref _Ocupado, value); }
        }

        private string _ColorKey;

        /// <summary>
        /// Esta propiedad mantiene la clave de color en strings de sistema
        /// </summary>
        [Ignore]
        [NotMapped]
        public string ColorKey { get => _ColorKey; set => SetProperty(ref _ColorKey, value); }

        /// <summary>
        /// Cantidad de cols para el grid
        /// </summary>
        [Ignore]
        [NotMapped]
        public int ColSpan
        {
            get;
            set;
        }

        /// <summary>
        /// Cantidad de rows para el grid
        /// </summary>
        [Ignore]
        [NotMapped]
        public int RowSpan
        {
            get;
            set;
        }

        private RecordTag _RecordTag;
        [Ignore]
        [NotMapped]
        public RecordTag RecordTag
        {
            get
            {
                return _RecordTag;
            }
            set
            {
                SetProperty(ref _RecordTag, value);
            }
        }

        private String _MyGuid;
        [Ignore]
        [NotMapped]
        public String MyGuid
        {
            get
            {
                // A GUID is generated on first read and stays the same afterwards. Assigning null
                // makes the next read generate a different one.
                _MyGuid = _MyGuid ?? System.Guid.NewGuid().ToString();
                return _MyGuid;
            }
            set
            {
                SetProperty(ref _MyGuid, value);
            }
        }
        private String _MyTabGuid;

        /// <summary>
        /// Normalmente se llena a partir del recordTag con para identificar cuando un item (fila) pertenece a un tab en particular
        /// </summary>
        [Ignore]
        [NotMapped]
        public String MyTabGuid
        {
            get
            {
                return _MyTabGuid;
            }
            set
            {
                SetProperty(ref _MyTabGuid, value);
            }
        }

        private Boolean _Modificado = false;
        [Ignore]
        [NotMapped]
        public Boolean Modificado
        {
            get { return _Modificado; }
            set { SetProperty(ref _Modificado, value); }
        }

        [Ignore]
        [NotMapped]
        public string LastPropertyChangedName { get; set; }
    }
}
