using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The header of the first of these orders (by their document ids), or null when none
        /// exists.
        /// </summary>
        static async Task<Merlin_MovimientoDocumentos_Pedidos_Enc> GetDocsPedidosEncByCodigosPedidosSAsync(EngineDocument doc, List<string> codigosPedidos)
        {
            using (var dpCx = Cx.Clone(doc.Context))
                return (await dpCx.QueryAsync<Merlin_MovimientoDocumentos_Pedidos_Enc>(
                    "select top 1 * from Merlin_MovimientoDocumentos_Pedidos_Enc with(nolock) where StrIdDocumento in @codigosPedidos order by StrIdDocumento",
                    new { codigosPedidos })).FirstOrDefault();
        }

        /// <summary>
        /// The transport guide already registered for the dispatch of these orders (through the
        /// remissions they caused), or null.
        /// </summary>
        static async Task<Merlin_Movimientos_GuiaTpte> GetMonitoreoEnviosDespachoAsync(EngineDocument doc, List<string> codigosPedidos)
        {
            using (var dpCx = Cx.Clone(doc.Context))
                return (await dpCx.QueryAsync<Merlin_Movimientos_GuiaTpte>(
                    @"select top 1 g.* from Merlin_Movimientos_GuiaTpte g with(nolock)
                        inner join Merlin_MovimientoDocumentos_Pedidos_Enc p with(nolock) on p.StrIdDocumentoRemision = g.StrIdDocumentoRemision
                        where p.StrIdDocumento in @codigosPedidos",
                    new { codigosPedidos })).FirstOrDefault();
        }

        /// <summary>
        /// The guide's reference line becomes its base line for the remission the order caused,
        /// with the agency and air waybills of the order (as ValidarCambiosDetalleGuia takes
        /// them); saving the guide inserts it. With no order found nothing changes.
        /// </summary>
        static Task CrearDetalleGuiaAPartirDePedido(EngineDocument doc, Merlin_MovimientoDocumentos_Pedidos_Enc encPedido, Merlin_Movimientos_GuiaTpte detalleReferencia)
        {
            if (encPedido != null)
            {
                detalleReferencia.StrIdDocumentoGuiaTpte = doc.Header.StrIdDocumento;
                detalleReferencia.StrIdDocumentoRemision = encPedido.StrIdDocumentoRemision;
                detalleReferencia.NumIdTerceroAgencia = encPedido.NumIdTerceroAgencia;
                detalleReferencia.StrGuiaMasterAerea = encPedido.StrGuiaMasterAerea;
                detalleReferencia.StrGuiaHijaAerea = encPedido.StrGuiaHijaAerea;
                doc.DetalleBaseGuiaTpte = detalleReferencia;
            }
            return Task.CompletedTask;
        }
    }
}
