namespace EvvaRex.Recursos.Styles
{
    /// <summary>
    /// The select-on-entry switch of the styled text boxes: entering one selects its whole text, unless
    /// AvoidSelectOnEntry is set (the grids set it while they hand a typed key to the box they open).
    /// </summary>
    public static class SelectOnEntry
    {
        public static bool AvoidSelectOnEntry { get; set; }
    }
}
