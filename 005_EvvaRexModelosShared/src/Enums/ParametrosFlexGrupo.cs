namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Groups run from 1 upward; there is no zero member, so a default-initialised field holds no
    /// named group.
    /// </summary>
    public enum ParametrosFlexGrupo
    {
        Auditoria = 1,
        Distribucion = 2,
        Salud = 3,
        Precios = 4,
        Rentaactivos = 5,
        Varios = 6,
        Ayudaysoporte = 7,
        ControldeDemanda = 8,
        ControldeFechas = 9,
        InventariosManejoSeriales = 10,
        Calendario = 11,
        ABHAlimentosBebidasHotel = 12,
        Domicilios = 13,
        Costos = 14,
        NominayControldeacceso = 15,
        CentrosdeCostos = 16,
        Produccion = 17,
        CuentaCorriente = 18,
        POS = 19,
        ServiciodeNotificacion = 20,
        EvvaRexet = 21,
        Contable = 22,
        Items = 23,
        Terceros = 24,
        Sastreias = 25,
        Veterinario = 26,
        Construccion = 27,
        Acopio = 28,
        Hotel = 29,
        ReportingServices = 30,
        Exportaciones = 31,
        Cuentasenparticipacion = 32,
        PropiedadHorizontal = 33,
        CompraventaGanadoenPie = 34,
        EtiquetasEspeciales = 35,
        Mantenimientoyreparacion = 36,
        Certificadosyconstancias = 37,
        OtrosEmpresa = 38,
        VehiculosyMFE = 39,
        SaldosIniciales = 40,
        ServiciospublicosESP = 41,
        EvvaRex = 42,
        PresupuestosyPlansepare = 43,
        FacturacionElectronica=44,
        Devoluciones=45,
        Domilink=46,
        ImportarItems=47,
        Compras=48,
        DocumentoEquivalentePOS=49,
        AgenteInventarios = 50,
        ControlDocumental= 51,
        CopiasdeseguridadyMantenimientoBD=52,
        Ventas = 53,
        Parqueadero = 54,
        /// <summary>
        /// Kept far above the contiguous range so new groups can be appended without colliding with
        /// the catch-all.
        /// </summary>
        Todos = 9999
    }
}
