/*
 * Numbers document actions explicitly from 1 to 37, then adds alias names that reuse earlier
 * values, such as Anticipo equal to GenerarAnticipo (7). No member is zero, so default(Acciones)
 * has no name.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public  enum Acciones
    {
        Facturar = 1,
        Remisionar = 2,
        LiquidarAlquilerFactura = 3,
        LiquidarAverias = 4,
        PlanillaCarga = 5,
        ImprimirPedido = 6,
        GenerarAnticipo = 7,
        ProximoEstado = 8,
        EstadoAnterior = 9,
        ArmarLios = 10,
        ImprimirCausacion = 11,
        Editar = 12,
        Cerrar = 13,
        EstadoInicial = 14,
        Clonar = 15,
        Transporte = 16,
        LiquidarAlquilerRemision = 17,
        Rechazos = 18,
        RevisarLiquidado = 19,
        ImprimirContratoAlquiler = 20,
        RemisionarExportacion = 21,
        FacturarExportacion = 22,
        ImprimirEtiqetasEmbalaje = 23,
        LiqAlquilerParcialRemision = 24,
        LiqAlquilerParcialFactura = 25,
        ConLiquidacionesParciales = 26,
        AplicarDemandaPorOC = 27,
        CancelarPedido = 28,
        Causar = 29,
        CerrarPedidos = 30,
        CustodiaGanadoProductos = 31,
        Devolucion = 32,
        GenerarEtiquetasDespacho = 33,
        Imprimir = 34,
        REGISTRAR_STATUS_PEDIDO_CAUSACION = 35,
        RentarActivoFijo = 36,
        GuiaTransporte = 37,
        /// <summary>
        /// Aliases are equal to their targets, for example Avanzar == ProximoEstado == 8. ToString
        /// on such a value can give either name, so compare values rather than strings.
        /// </summary>
        Anticipo = GenerarAnticipo,
        Avanzar = ProximoEstado,
        Retroceder = EstadoAnterior,
        Establecerestadoinicial = EstadoInicial,
        Duplicar = Clonar,
        LiquidarParcialAlquilerFactura = LiqAlquilerParcialFactura,
        LiquidarParcialAlquilerRemision = LiqAlquilerParcialRemision,
    }
}
