/*
 * Validates advance-payment detail lines and sets their debit or credit side from the document's
 * module. Both constructors limit the accepted item types to Anticipo. They differ only in whether
 * the GUI flags are built for a given module. Validar clears the detail's earlier state and sets
 * ExigirCantidad to false before running the shared ValidacionesComunes.ValidarComunes check. It
 * then adds its own zero-value check and returns the joined result.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Comportamiento para anticipos para los detalles de anticipos
    /// </summary>
    public class ValidarAnticiposDetalleBehavior : BaseModel, IValidarDetalleBehavior
    {
        public ValidarAnticiposDetalleBehavior()
        {
            // Anticipo is the only item type this behavior accepts, so other item kinds fall
            // outside it.
            _TipoItemPermitidos = new TipoDeItem[] { TipoDeItem.Anticipo };
            DetGuiFlags = new DetalleFlags();
        }

        public ValidarAnticiposDetalleBehavior(Modules module)
        {
            _TipoItemPermitidos = new TipoDeItem[] { TipoDeItem.Anticipo };
            // The module lets DetalleFlags shape the detail's GUI flags for that module.
            DetGuiFlags = new DetalleFlags(module);
        }

        private DetalleFlags _DetGuiFlags;
        /// <summary>
        /// Determina el comportamiento de las flags de la GUI para los detalles
        /// </summary>
        public DetalleFlags DetGuiFlags
        {
            get { return _DetGuiFlags; }
            set { SetProperty(ref _DetGuiFlags, value); }
        }

        public async Task<EstadoProceso> Validar(ArgumentosValidarDetalle args)
        {
            EstadoProceso EstadoValidar = new EstadoProceso(args.Detalle);

            // This is set before the shared call so that the call sees quantity as not required
            // for advances.
            args.ExigirCantidad = false;

            // args.Detalle must be a Merlin_Movimientos, or this cast throws InvalidCastException.
            Merlin_Movimientos Det = (Merlin_Movimientos)args.Detalle;
            Det.EstadoValidar.Clean();

            EstadoValidar.Join(await ValidacionesComunes.ValidarComunes(args));

             // A zero value is reported under the module's description, so args.Doc.Merlin_Modulos
             // must be loaded here.
             if (Det.NumValor == decimal.Zero)
                EstadoValidar.AddInconsistencia(args.Doc.Merlin_Modulos.StrDescripcion, Errores.DOCUMENTO_ValorItemNoEspecificado);

            Modules module = (Modules)args.Doc.IntIdModulo;

            // Client advance modules get "D" and every other module, such as supplier advances,
            // gets "C". The side is set even when inconsistencies were found above.
            if(module == Modules.AnticiposDeClientes || module == Modules.CXCAnticiposClientes)
                Det.StrIdCr_Db = "D";
            else
                Det.StrIdCr_Db = "C";            

            return EstadoValidar;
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
    }
}
