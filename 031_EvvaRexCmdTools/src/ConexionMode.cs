namespace EvvaRex.CmdTools
{
    /// <summary>
    /// Connection modes written to UserCredentials.AppMode. 0 is the unset, local mode (EvvaRexTags.Local), so the
    /// remote mode takes the next number.
    /// </summary>
    public static class ConexionMode
    {
        public const int Remota = 1;
    }
}
