namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Ids (StrId) of system rows of Merlin_Parametros, named where code reads or writes them.
    /// </summary>
    public enum Variables
    {
        StrNitUsuarioSistema,
        IntIdSistema,
    }
}
