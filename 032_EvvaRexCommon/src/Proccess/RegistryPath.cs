namespace EvvaRex.Common.Proccess
{
    /// <summary>
    /// Where a setting is kept in the Windows registry (see RegistryHelper).
    /// </summary>
    public enum RegistryPath
    {
        HKCU,
        HKEY_LOCAL_MACHINE,
        Connection,
        Evvarex,
        ReportDir
    }
}
