namespace EvvaRex.Recursos.Controles
{
    /// <summary>
    /// Key groups that Keys.IsInKeysGroup checks a key against.
    /// </summary>
    public enum IsInKeyGroup
    {
        NavigationKeys,
        BehaviorKeys,
        NavigationAndBehaviorKeys,
        /// <summary>Keys that act rather than type: navigation and behavior keys.</summary>
        TeclasFuncionales,
        /// <summary>The arrow and page keys that move between cells.</summary>
        Directional
    }
}
