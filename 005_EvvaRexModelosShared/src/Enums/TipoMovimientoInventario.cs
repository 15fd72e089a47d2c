namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Direction of an inventory movement type; the repositories turn it into the StrSentido code of
    /// Merlin_INV_TipoMovimiento ("I", "O", "T").
    /// </summary>
    public enum TipoMovimientoInventario
    {
        Entrada,
        Salida,
        Traslado
        ,Transferencia = Traslado,
        NoAfecta,
        None,
        TrasladoEntreBodegas = Traslado,
        NoDefinido = None,
        NULL = None,
        NoIdentificado = NoDefinido,
        SalidaNormal = Salida,
        TransferenciaBodegas = TrasladoEntreBodegas,
        NA = NoAfecta,
        Ninguno = None,
    }
}
