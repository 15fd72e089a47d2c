/*
 * Validates a treasury detail line by clearing any earlier result and running only the shared
 * detail checks, with quantity not required.
 */
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.Modelos.Shared.Base;


namespace EvvaRex.BussinessObjects
{
    public class ValidarTesoreriaDetalleBehavior : ValidarDetalleBehaviorBase
    {
        public override async Task<EstadoProceso> Validar(ArgumentosValidarDetalle args)
        {
            args.ExigirCantidad = false;
            this.EstadoValidar.Clean();
            this.EstadoValidar.Join(await ValidacionesComunes.ValidarComunes(args));
            return this.EstadoValidar;
        }

    }
}
