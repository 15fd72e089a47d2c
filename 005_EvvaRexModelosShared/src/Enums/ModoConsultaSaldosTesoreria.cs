namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// How the balance report groups its rows: per party (branch), per identification number or
    /// over all parties.
    /// </summary>
    public enum ModoConsultaSaldosTesoreria
    {
        PorTercero,
        PorNit,
        General,
        AlDia = 3,
        Completo = 4,
    }
}
