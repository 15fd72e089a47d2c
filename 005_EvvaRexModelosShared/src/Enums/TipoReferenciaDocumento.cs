/*
 * Kinds of document reference, numbered 0 to 15 with no gaps; NoAplica is 0 and so the default.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoReferenciaDocumento
    {
        NoAplica =0,
        AnticipoParaReserva = 1,
        LiquidarAlquiler = 2,
        ConsumoInsumos=3,
        LiquidarAlquilerPorFecha = 4,
        FacturaParqueadero=5,
        FacturaAdicionalParqueadero=6,
        FacturaCortesiaParqueadero=7,
        Anticipo = 8,
        DocRelacionadoLiquidarCompleta = 9,
        DocRelacionadoLiquidarParcial = 10,
        ETPT = 11,
        EntregaEncomienda = 12,
        Pedido = 13,
        PedidoFAC = 14,
        PedidoROS = 15,
        /// <summary>
        /// NO_DEFINIDO and Ninguna equal 0, Parqueadero equals 5 and ParqueaderoAdicional equals 6;
        /// FacturaCortesiaParqueadero (7) has no short alias.
        /// </summary>
        NO_DEFINIDO = NoAplica,
        Ninguna = NoAplica,
        Parqueadero = FacturaParqueadero,
        ParqueaderoAdicional = FacturaAdicionalParqueadero,
    }
}
