namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Values are explicit and may be persisted, so renumbering would break stored data; add new
    /// values at the end.
    /// </summary>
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
        ConLiquidacionesParciales = 26
    }
}
