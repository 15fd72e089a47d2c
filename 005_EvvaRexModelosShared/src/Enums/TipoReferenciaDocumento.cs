namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoReferenciaDocumento
    {
        /// <summary>
        /// Zero means the document carries no reference.
        /// </summary>
        NoAplica =0,
        AnticipoParaReserva = 1,
        LiquidarAlquiler = 2,
        ConsumoInsumos=3,
        LiquidarAlquilerPorFecha = 4,
        /// <summary>
        /// The three parking invoice kinds occupy 5 through 7.
        /// </summary>
        FacturaParqueadero=5,
        FacturaAdicionalParqueadero=6,
        FacturaCortesiaParqueadero=7,

    }
}
