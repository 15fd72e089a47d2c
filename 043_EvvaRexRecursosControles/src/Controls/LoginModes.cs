namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// How LogInControl asks for the user: typed user and password, or a user given by id that cannot be changed.
    /// </summary>
    public enum LoginModes
    {
        ByUserPassword,
        ById
    }
}
