using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.ABH;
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
        /// The inventory each line of the order consumes is written: its production movements
        /// (GuardarProduccionDetalleAsync), under the line's production id.
        /// </summary>
        static async Task GenerarConsumoInventario(EngineDocument doc)
        {
            using (var dpCx = Cx.Clone(doc.Context))
                foreach (var det in doc.Detail.ToList())
                    await GuardarProduccionDetalleAsync(doc, det, dpCx);
        }

        /// <summary>
        /// The order is registered on its table (Header.IntIdMesa) through UbicacionFuncs.AddDocument,
        /// which opens a free table first; what that finds stands on the header. An order without a
        /// table changes none.
        /// </summary>
        static async Task ConfirmarMesaDesdeDoc(EngineDocument doc)
        {
            if (!doc.Header.IntIdMesa.HasValue)
                return;
            var ubicacion = await UbicacionFuncs.GetUbicacionBasicInfoAsync(doc.Header.IntIdMesa.Value, doc.Context);
            await UbicacionFuncs.AddDocument(ubicacion, doc.Header.StrIdDocumento, doc.Context);
            doc.Header.EstadoValidar.JoinSimple(ubicacion.EstadoValidar);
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
