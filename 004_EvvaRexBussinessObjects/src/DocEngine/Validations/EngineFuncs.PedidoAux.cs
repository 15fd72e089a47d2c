using EvvaRex.Modelos.DataRepository;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Encabezado auxiliar (pedido) del documento; null cuando no tiene. La consulta es la del repositorio (040).
        /// </summary>
        public static Task<Merlin_MovimientoDocumentos_Pedidos_Enc> GetDoumentHeaderPedidoAuxAsync(string idDocumento, DapperContext context)
            => EngineRepository.GetDocHeaderAuxDemandaAsync(idDocumento, context);
    }
}
