namespace EvvaRex.UI.Blazor.Components
{
    /// <summary>
    /// Material icon names of the toolbar commands (the same names the other toolbars write out).
    /// </summary>
    public static class AppIcons
    {
        public const string Add = "add";
        public const string Edit = "edit";
        public const string Delete = "delete";
        public const string Print = "print";
        public const string OrderApprove = "check_circle";
    }
}
