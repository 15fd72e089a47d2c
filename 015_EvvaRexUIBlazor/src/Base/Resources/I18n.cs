namespace EvvaRex.UI.Blazor.Base.Resources
{
    /// <summary>
    /// The translations bundle of the UI that the host's components import (as the alias I); no text
    /// is read through it yet.
    /// </summary>
    public static class I18n
    {
    }
}
