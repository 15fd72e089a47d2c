namespace EvvaRex.Modelos.Shared.Security
{
    /// <summary>
    /// Security token of a process, created by SecurityFuncs.GetTokenByProccess (part 030) for the
    /// method that runs it.
    /// </summary>
    public class SecurityToken
    {
    }
}
