/*
 * Lists document customizations with explicit values 0 to 46, most with an Enum description,
 * followed by four aliases for the Tesoreria entries. Because every member has a set number,
 * source order does not fix the values, and a new entry takes 47.
 */
using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum DocCustomizations
    {
        [Enum(Description = "InventariosES")]
        InventariosES = 0,

        /// <summary>
        /// Descriptions usually repeat the member name, but not always. InventariosESCVG is
        /// described as InventariosCVG and Ajustedeinventario as AjusteDeInventario, so a
        /// description cannot be turned back into a member name by its text alone.
        /// </summary>
        [Enum(Description = "InventariosCVG")]
        InventariosESCVG = 1,
        [Enum(Description = "ComprasBase")]
        ComprasBase = 2,
        /// <summary>
        /// The blank line below does not detach this attribute, so it still applies to VentasBase
        /// (3).
        /// </summary>
        [Enum(Description = "VentasBase")]

        VentasBase = 3,
        [Enum(Description = "DevolucionesComprasNuevo")]
        DevolucionesComprasNuevo = 4,
        [Enum(Description = "DevolucionesVentasNuevo")]
        DevolucionesVentasNuevo = 5,
        [Enum(Description = "Tesoreria")]
        Tesoreria = 6,

        /// <summary>
        /// DevolucionenVentasViejo (7) and DevolucionesVentasNuevo (5) are separate values, and so
        /// are the Compras pair, 8 and 4.
        /// </summary>
        [Enum(Description = "DevolucionenVentasViejo")]
        DevolucionenVentasViejo = 7,

        [Enum(Description = "DevolucionenComprasViejo")]
        DevolucionenComprasViejo = 8,
        [Enum(Description = "Pedidosdeventapredistribuido")]
        Pedidosdeventapredistribuido = 9,
        [Enum(Description = "ComprasCVG")]
        ComprasCVG = 10,
        [Enum(Description = "VentasCVG")]
        VentasCVG = 11,

        [Enum(Description = "Anticipos de ventas")]
        AnticiposVentas = 12,
        [Enum(Description = "Facturar Citas")]
        FacturarCitas = 13,
        [Enum(Description = "Ventas Nota CR Base")]
        VentasNotaCrBase = 14,
        [Enum(Description = "Ventas Nota DB Base")]
        VentasNotaDbBase = 15,
        [Enum(Description = "Remisión compras")]
        Remisioncompras = 16,
        [Enum(Description = "Nota por aplicar devoluciones de Compras")]
        NotaporaplicarDevCompras = 17,
        [Enum(Description = "Nota por aplicar devoluciones de Ventas")]
        NotaporaplicarDevVentas = 18,
        [Enum(Description = "Remisión Ventas")]
        Remisionventas = 19,
        [Enum(Description = "Pedidos de venta estándar")]
        Pedidosdeventaestandar = 20,
        [Enum(Description = "InventariosESBase")]
        InventariosESBase = 21,
        [Enum(Description = "AjusteDeInventario")]
        Ajustedeinventario = 22,
        [Enum(Description = "TrasladoPosaCxC")]
        TrasladoPosaCxC = 23,
        [Enum(Description = "Reservas")]
        Reservas = 24,
        [Enum(Description = "Comandas")]
        Comandas = 25,
        [Enum(Description = "Liquidación de Nómina")]
        LiquidacionNomina = 26,
        [Enum(Description = "Liquidación de Nómina Set Pruebas")]
        LiquidacionNominaSetpruebas = 27,
        [Enum(Description = "Nota Ajuste Nomina")]
        NotaAjusteNomina = 28,
        [Enum(Description = "Nota Ajuste Nomina Set Pruebas")]
        NotaAjusteNominaSetpruebas = 29,
        /// <summary>
        /// InventariosAutoconsumo is described as AutoConsumo, another case where the description
        /// and the name differ.
        /// </summary>
        [Enum(Description = "AutoConsumo")]
        InventariosAutoconsumo = 30,
        [Enum(Description = "Facturación POS")]
        FacturacionPOS = 31,
        [Enum(Description = "Remisiones de ventas con rechazos")]
        RemisionventasCapturaRechazos = 32,
        /// <summary>
        /// ComrasNotaCRbase is spelled as it stands, and its counterpart ComprasNotaDBbase is 34.
        /// </summary>
        [Enum(Description = "Compras Nota CR Base")]
        ComrasNotaCRbase = 33,
        [Enum(Description = "Compras Nota DB  Base")]
        ComprasNotaDBbase = 34,
        [Enum(Description = "Pedidos de alquiler")]
        Pedidosdealquiler = 35,
        [Enum(Description = "Produccion")]
        Produccion = 36,
        [Enum(Description = "Liquidar Renta Activo Factura Venta")]
        LiquidarRentaActivoFacturaVenta = 37,
        [Enum(Description = "Liquidar Renta Activo Remisión Venta")]
        LiquidarRentaActivoRemisionVenta = 38,
        [Enum(Description = "Ventascitas")]
        Ventascitas = 39,
        [Enum(Description = "Tesoreria Anticipos Cxc")]
        TesoreriaAnticiposCxC = 40,
        [Enum(Description = "Tesoreria Anticipos Cxp")]
        TesoreriaAnticiposCxP = 41,
        [Enum(Description = "Tesoreria Otros Ingresos")]
        TesoreriaOtrosIngresos = 42,
        [Enum(Description = "Tesoreria Otros Egresos")]
        TesoreriaOtrosEgresos = 43,
        [Enum(Description = "Parqueadero")]
        Parqueadero = 44,
        /// <summary>
        /// Default (45) and No (46) have no description, unlike every member before them.
        /// </summary>
        Default = 45,
        No = 46,
        /// <summary>
        /// These aliases reuse 40 to 43, so each of those Tesoreria entries has two names. A name
        /// lookup for those values may return either one, because .NET does not fix which name a
        /// shared value reports.
        /// </summary>
        ANTICIPO_CXC = TesoreriaAnticiposCxC,
        ANTICIPO_CXP = TesoreriaAnticiposCxP,
        OTROS_EGRESOS = TesoreriaOtrosEgresos,
        OTROS_INGRESOS = TesoreriaOtrosIngresos,
    }
}
