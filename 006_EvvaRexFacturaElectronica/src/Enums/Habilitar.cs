namespace EvvaRex.FacturaElectronica.Enums
{
    /// <summary>
    /// The documents of DIAN's enablement (habilitación) test sets, one transaction each.
    /// </summary>
    public static class Habilitar
    {
        public enum Transacciones
        {
            Factura = 1,
            NotaCredito = 2,
            NotaDebito = 3,
        }
    }

    /// <summary>
    /// The prefixes of the enablement test documents: DIAN's test set numbers its invoices under
    /// SETP (as FaceFuncs.EventContexts' set does); the notes go under their own prefixes.
    /// </summary>
    public static class HabilitarSettings
    {
        public const string Prefijo = "SETP";
        public const string PrefijoNotaCredito = "NC";
        public const string PrefijoNotaDebito = "ND";
    }

    /// <summary>
    /// The resolution number DIAN gives the invoices of every enablement test set.
    /// </summary>
    public static class FacturaElectronicaSettings
    {
        public const string NumeroResolucion = "18760000001";
    }
}
