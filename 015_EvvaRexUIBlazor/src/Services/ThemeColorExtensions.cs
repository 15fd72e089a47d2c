/*
 * Turns a Radzen ThemeColor and an optional Shade into Radzen utility CSS class names,
 * lower-casing both enum names and appending the shade only when it is not Default.
 */
using Radzen;

namespace EvvaRex.UI.Blazor.Services;

public static class ThemeColorExtensions
{
    public static string ToBackgroundClass( this ThemeColor color, Radzen.Shade shade = Radzen.Shade.Default )
    {
        // Primary with Shade.Darker gives "rz-background-color-primary-darker"; with Shade.Default
        // the result is just "rz-background-color-primary".
        var shadeClass = shade == Radzen.Shade.Default ? "" : "-" + shade.ToString().ToLower();
        return "rz-background-color-" + color.ToString().ToLower() + shadeClass;
    }

    public static string ToTextClass( this ThemeColor color, Radzen.Shade shade = Radzen.Shade.Default )
    {
        var shadeClass = shade == Radzen.Shade.Default ? "" : "-" + shade.ToString().ToLower();
        // Uses Radzen's "on-" color class, the text color for content placed over that background
        // color.
        return "rz-color-on-" + color.ToString().ToLower() + shadeClass;
    }

    public static string ToLineClass( this ThemeColor color, Radzen.Shade shade = Radzen.Shade.Default )
    {
        var shadeClass = shade == Radzen.Shade.Default ? "" : "-" + shade.ToString().ToLower();
        // Produces the same border class as ToBorderClass, plus vertical margin classes above and
        // below.
        return "rz-border-color-" + color.ToString().ToLower() + shadeClass + " rz-mt-3 rz-mb-3";
    }

    public static string ToBorderClass( this ThemeColor color, Radzen.Shade shade = Radzen.Shade.Default )
    {
        var shadeClass = shade == Radzen.Shade.Default ? "" : "-" + shade.ToString().ToLower();
        return "rz-border-color-" + color.ToString().ToLower() + shadeClass;
    }
}
