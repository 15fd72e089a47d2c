/*
 * Eight named theme colors, from Primary through Dark.
 */
namespace EvvaRex.UI.Blazor.Services;

public enum ThemeColor
{
    Primary,
    Secondary,
    Success,
    Warning,
    Danger,
    Info,
    Light,
    Dark
}
