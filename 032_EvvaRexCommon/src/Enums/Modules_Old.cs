/*
 * Numbers the document modules under the legacy numbering. Values are explicit and non-contiguous,
 * so anything stored or compared depends on the numbers, not on declaration order. Some members
 * carry a Description attribute of Deprecated, which readers of System.ComponentModel metadata can
 * detect.
 */
using System.ComponentModel;

namespace EvvaRex.Common.Enums
{
    public enum Modules_Old
    {
        Nodefinido = 0,
        Ventas = 1,
        SaldosInicialesServicios = 2,
        ReciboDeCaja = 4,
        VentasFacturaAutomatica = 6,
        RemisionesVentas = 7,
        VentasNotasCr = 8,
        VentasNotasDb = 10,
        VentasContratos = 11,
        InventarioES = 12,
        ComprasComprobanteEntrada = 13,
        ComprasNotasCr = 14,
        ComprasNotasDb = 15,
        ComprobanteEgreso = 16,
        VentasPos = 17,
        VentasDevoluciones = 18,
        SaldosInicialesCxC = 19,
        SaldosInicialesCxP = 20,
        ComprasDevoluciones = 21,
        PedidoDeVenta = 22,
        GuiaDeTransporte = 23,
        TrasladoInventarios = 26,
        TrasladoPosACxC = 27,
        RemisionCompras = 29,
        OrdenProduccion = 30,
        CitasFactura = 31,
        [Description("Deprecated")]PresupuestoTratamientoSalud = 39,
        PresupuestoModoPlanSepare = 41,
        PlanillaAcopio = 42,
        [Description("Deprecated")]DevolucionesEnVentas = 44,
        [Description("Deprecated")]DevolucionesEnCompras = 45,
        CertificadosVarios = 46,
        PresupuestoModoPresupuesto = 47,
        /// <summary>
        /// Advance and legalization modules sit in the high ranges ending in 997 and 996. Each
        /// purchase or expense variant is one below its sales or income variant, for example 997
        /// and 996.
        /// </summary>
        AnticiposVentas = 997,
        AnticiposCompras = 996,
        OtrosEgresosLegalizacionXAplicar = 1996,
        OtrosIngresosLegalizacionXAplicar = 1997,
        CruceDeCuentas = 1998,
        [Description("Deprecated")]VentasNotasPorAplicar=2997,
        [Description("Deprecated")]ComprasNotasporAplicar=2996,
        PedidoDeCompra = 999999,

        /// <summary>
        /// These are declared after PedidoDeCompra but numbered 33 and 32, filling gaps in the
        /// lower range.
        /// </summary>
        ABHPedidoComanda = 33,
        OTBRFactura = 32
        
    }
}
