using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Clase base para todos los comportamientos de validar detalle
    /// </summary>
    public class ValidarDetalleBehaviorBase : BaseModel, IValidarDetalleBehavior
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ValidarDetalleBehaviorBase()
        {
        }

        /// <summary>
        /// The GUI flags are built per module. The parameterless constructor leaves them null.
        /// </summary>
        public ValidarDetalleBehaviorBase(Modules module)
        {
            DetGuiFlags = new DetalleFlags(module);
        }

        /// <summary>
        /// Same as above, with flags that also depend on a customization id.
        /// </summary>
        public ValidarDetalleBehaviorBase(Modules module, int idCustomization)
        {
            DetGuiFlags = new DetalleFlags(module, idCustomization);
        }

        #region Implementacion IValidarBehavior

        private DetalleFlags _DetGuiFlags;
        /// <summary>
        /// Determina el comportamiento de las flags de la GUI para los detalles
        /// </summary>
        public DetalleFlags DetGuiFlags
        {
            get { return _DetGuiFlags; }
            set { _DetGuiFlags = value; }
        }

        private TipoDeItem[] _TipoItemPermitidos;
        /// <summary>
        /// Tipos de item que el comportamiento acepta en el detalle
        /// </summary>
        public TipoDeItem[] TipoItemPermitidos { get => _TipoItemPermitidos; set => _TipoItemPermitidos = value; }

        private EvvaRexTags[] _EtiquetasPermitidasItem;
        /// <summary>
        /// Etiquetas de los items permitidas
        /// </summary>
        public EvvaRexTags[] EtiquetasPermitidasItem { get => _EtiquetasPermitidasItem; set => SetProperty(ref _EtiquetasPermitidasItem, value); }

        /// <summary>
        /// Valida los detall pasados como parámetro contra cada IValidarBehavior
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public virtual async Task<EstadoProceso> Validar(ArgumentosValidarDetalle args)
        {
            // The base behavior never requires a quantity. Subclasses that need one must override
            // this method.
            args.ExigirCantidad = false;
            // The shared state is cleared before each run, so results do not carry over between
            // validations. Callers must not keep the returned object expecting earlier content.
            EstadoValidar.Clean();

            EstadoValidar.Join(await ValidacionesComunes.ValidarComunes(args));

            return EstadoValidar;
        }
        #endregion
    }
}
