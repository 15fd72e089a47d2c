using EvvaRex.Modelos.Shared.Base;
using Newtonsoft.Json;

namespace EvvaRex.Apps.Modelos.Base
{
    /// <summary>
    /// Base for records that carry a validation state, a selection flag, a control status and a
    /// busy flag.
    /// </summary>
    public abstract class BaseModel : BaseModelPrimario, IValidable, ISelectable, IControlable
    {
        public BaseModel()
        {

        }

        EstadoProceso _EstadoValidar;
        /// <summary>
        /// Esta propiedad es usada para controlar la inconsistenical del objeto. Estos
        /// estados son colocados manualmente por los servicios cuando se detectan errores
        /// en el proceso de logica o calculos
        /// </summary>
        public EstadoProceso EstadoValidar
        {
            get
            {
                // Created on first read and bound to this record, so the getter never returns
                // null. Reading IsValid is enough to create it.
                if (this._EstadoValidar == null)
                    this._EstadoValidar = new EstadoProceso(this);

                return this._EstadoValidar;
            }
            set
            {
                SetProperty(ref _EstadoValidar, value);
                // A null value is replaced by a new state through the lazy getter.
                IsValid = !this.EstadoValidar.TieneInconsistencias;
            }
        }

        bool _IsValid = true;
        /// <summary>
        /// Esta propiedad es usada para controlar la inconsistenica del objeto. Estos
        /// estados son colocados manualmente por los servicios cuando se detectan errores
        /// en el proceso de logica o calculos
        /// </summary>
        public bool IsValid
        {
            // Always derived from EstadoValidar, and the value given to the setter is not read
            // here. Warnings and Info entries alone keep this true.
            get { return !EstadoValidar.TieneInconsistencias; }
            set { SetProperty(ref _IsValid, value); }
        }

        bool _IsSelected;
        /// <summary>
        /// Esta propiedad es usada para determinar si el usuario ha seleccionado el respectivo registro.
        /// Este caso se presenta mucho en listados donde se requiere identificar registros como de interes.
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { SetProperty(ref _IsSelected, value); }
        }

        EstadoControlable _Estado;
        /// <summary>
        /// Este campo es en el cual podremos almacenar el estado de nuestro objeto.
        /// </summary>
        public EstadoControlable Estado
        {
            get
            {
                return _Estado;
            }
            set
            {
                SetProperty(ref _Estado, value);
            }
        }

        EstadoControlable IControlable.EstadoControl { get => Estado; set => Estado = value; }
        public bool LockPropertyChanged { get; set; }
        /// <summary>
        /// LockChanges and UnLockChanges only set LockPropertyChanged, and this class does not read
        /// it.
        /// </summary>
        public void LockChanges()
        {
            LockPropertyChanged = true;
        }
        public void UnLockChanges()
        {
            LockPropertyChanged = false;
        }
        private bool _Ocupado;
        public bool Ocupado
        {
            get
            {
                return _Ocupado;
            }
            set
            {
                SetProperty(ref _Ocupado, value);
            }
        }
    }
}
