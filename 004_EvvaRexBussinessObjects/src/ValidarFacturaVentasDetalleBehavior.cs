using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using Dapper;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DataRepository.Tags;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Este Comportamiento necesita de info adicional en la base de datos y es por eso que ya tiene objetos de BLL incorporados para el uso.
    /// </summary>
    public class ValidarFacturaVentasDetalleBehavior: ValidarDetalleBehaviorBase
    {
        public ValidarFacturaVentasDetalleBehavior()
        {
            PrepararVenta(Modules.CuentasXCobrar);
        }
        /// <summary>
        /// Debe tener todo lo necesario para validar las lineas de detalle
        /// </summary>
        public ValidarFacturaVentasDetalleBehavior(Modules module) 
        {
            PrepararVenta(module);
        }
        /// <summary>
        /// The GUI flags of the lines follow the module, as in the base behavior.
        /// </summary>
        private void PrepararVenta(Modules module)
        {
            DetGuiFlags = new DocsInterfaces.DetalleFlags(module);
        }
        public override async Task<EstadoProceso> Validar(DocsInterfaces.ArgumentosValidarDetalle args)
        {
            // Clears results from a previous run on the same line before rebuilding them.
            args.Detalle.EstadoValidar.Clean();
            // Sales lines default to credit "C" but keep a side already set.
            if (args.Detalle.StrIdCr_Db == null)
                args.Detalle.StrIdCr_Db = "C";
            args.Detalle.EstadoValidar.Join(await ValidacionesComunes.ValidarComunes(args));
            // A unit of measure is required; its tags are validated when present, otherwise an
            // error blocks saving.
            if (args.Detalle.Merlin_UnidadesDeMedida != null)
                args.Detalle.EstadoValidar.JoinSimple(await args.Detalle.Merlin_UnidadesDeMedida.ValidarEtiquetas(Cx.CloneOrDefault(null)));
            else
            {
                args.Detalle.EstadoValidar.AddInconsistencia("", Errores.ITEMS_UnidadDeMedidaRequerida, TipoInconsistencia.Error);
            }
            return args.Detalle.EstadoValidar;
        }
    }
}
