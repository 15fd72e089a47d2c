namespace EvvaRex.Recursos.Controles
{
    /// <summary>
    /// Key groups that Keys.IsInKeysGroup checks a key against.
    /// </summary>
    public enum IsInKeyGroup
    {
        NavigationKeys,
        BehaviorKeys,
        NavigationAndBehaviorKeys
    }
}
