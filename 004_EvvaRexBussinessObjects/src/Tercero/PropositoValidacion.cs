namespace EvvaRex.BussinessObjects.Tercero
{
    /// <summary>
    /// Why a third party's data is being checked (TerceroFuncs.ContractData); Create applies the
    /// creation defaults.
    /// </summary>
    public enum PropositoValidacion
    {
        Create,
        Update,
        InteraccionSistema,
        Metadata,
        Otro,
    }
}
