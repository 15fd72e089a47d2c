using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// The steps of a confirmed restaurant order (ConfirmarPedidoAbhAsync) and the order lines a
    /// packing guide reads again (AddDocumentToGuiaAsync).
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Each line of the order reserves what it consumes from inventory (CargarFichaTecnica:
        /// the materials of its recipe, or the item itself).
        /// </summary>
        static async Task GenerarConsumoInventario(EngineDocument doc)
        {
            foreach (var det in doc.Detail.ToList())
                await CargarFichaTecnica(doc, det);
        }

        /// <summary>
        /// The table of the order (Header.IntIdMesa) is open with the order and its customer; an
        /// order without a table changes none.
        /// </summary>
        static async Task ConfirmarMesaDesdeDoc(EngineDocument doc)
        {
            if (!doc.Header.IntIdMesa.HasValue)
                return;
            using (var dpCx = Cx.Clone(doc.Context))
                await dpCx.ExecuteAsync(@"update Merlin_BR_Mesas
    set StrIdDocumentoPedido = @StrIdDocumento, NumIdTercero = @NumIdContrato, BitAbierta = 1, DatFechaUltimoCambio = getdate()
    where IntIdMesa = @IntIdMesa",
                    new { doc.Header.StrIdDocumento, doc.Header.NumIdContrato, IntIdMesa = doc.Header.IntIdMesa.Value });
        }

        /// <summary>
        /// Reads the named collections of the order again through the context it is bound to
        /// (Context): "Itms", its item lines.
        /// </summary>
        public static async Task RefreshCollectionsAsync(this Merlin_MovimientoDocumentos_Pedidos_Enc pedido, string collections)
        {
            foreach (var name in collections.Split(',').Select(x => x.Trim()))
            {
                if (name != "Itms")
                    throw new ArgumentException($"The order has no collection {name}.", nameof(collections));
                using (var dpCx = Cx.Clone((DapperContext)pedido.Context))
                    pedido.Merlin_Movimientos_Pedidos = new ObservableCollection<Merlin_Movimientos_Pedidos>(
                        await dpCx.QueryAsync<Merlin_Movimientos_Pedidos>("select * from Merlin_Movimientos_Pedidos where StrIdDocumento = @StrIdDocumento", new { pedido.StrIdDocumento }));
            }
        }
    }
}
