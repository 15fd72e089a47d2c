namespace EvvaRex.BussinessObjects.Contabilidad
{
    /// <summary>
    /// Values of the CurrencyPolicy column of the posting templates: how a posting row's values are
    /// taken to the local currency when the document is in another currency.
    /// </summary>
    internal static class AccountingMonedaPolicyId
    {
        /// <summary>No conversion: the values stay as the sources give them.</summary>
        internal const int None = 0;
        /// <summary>Converted with the document TRM.</summary>
        internal const int Transaccion = 1;
        /// <summary>Converted with the document TRM only when the cash register's currency is not the local one.</summary>
        internal const int CajaVsLocal = 2;
    }
}
