namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// Kind of day of a work shift; 0 is an ordinary day.
    /// </summary>
    public enum TipoDia
    {
        Festivo = 1,
    }
}
