/*
 * Builds and reads the returnUrl query value that lets the preferences page send the user back to
 * where they came from. BuildPreferenciasPath records the current base-relative path. NavigateBack
 * passes the value through NormalizeReturnUrl and falls back to a fixed path when the value is
 * rejected.
 */
using Microsoft.AspNetCore.Components;

namespace EvvaRex.UI.Blazor.Services;

public static class NavigationReturn
{
    public static string BuildPreferenciasPath(NavigationManager navigationManager)
    {
        var currentPath = navigationManager.ToBaseRelativePath(navigationManager.Uri);
        // Leaving out returnUrl on the preferences page keeps it from pointing back to itself.
        if (string.IsNullOrWhiteSpace(currentPath) || currentPath.StartsWith("preferencias", StringComparison.OrdinalIgnoreCase))
        {
            return "/preferencias";
        }

        return $"/preferencias?returnUrl={Uri.EscapeDataString(currentPath)}";
    }

    public static void NavigateBack(NavigationManager navigationManager,
                                    string? returnUrl,
                                    string fallbackPath = "/ubicacionselector")
    {
        var target = NormalizeReturnUrl(returnUrl) ?? fallbackPath;
        navigationManager.NavigateTo(target);
    }

    public static string? NormalizeReturnUrl(string? returnUrl)
    {
        if (string.IsNullOrWhiteSpace(returnUrl))
        {
            return null;
        }

        var trimmed = returnUrl.Trim();
        if (trimmed.StartsWith("preferencias", StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        var normalized = trimmed.StartsWith('/') ? trimmed : $"/{trimmed}";
        // After prefixing, "parking/exit" becomes "/parking/exit", while "//x" or "/\x" is
        // rejected, so only single-slash app paths are returned.
        if (normalized.Length > 1 && (normalized[1] == '/' || normalized[1] == '\\'))
        {
            return null;
        }

        return normalized;
    }
}
