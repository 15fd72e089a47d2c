/*
 * Reads string values from one fixed subkey of HKEY_LOCAL_MACHINE. It returns null off Windows,
 * when the key or value is missing, when the value is not a string, or when reading throws.
 * TenantSetupService uses the value-name constants to find credentials and stored tenant data.
 */
using System;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Infrastructure.Tenancy;

/// <summary>Lee configuración local del servicio en Windows (HKLM WOW6432 Node).</summary>
internal static class LocalServicesRegistryReader
{
    private const string SubKeyPath =
        @"SOFTWARE\WOW6432Node\EvvaRex\EvvaRex Local Services";

    public const string Identificacion = "Identificacion";
    public const string ActivationCode = "ActivationCode";
    public const string CustiInfo = "CustiInfo";
    public const string LicencingInfo = "LicencingInfo";

    public static string GetString(string valueName)
    {
        if (!OperatingSystem.IsWindows())
            return null;

        try
        {
            // The key is opened read-only, and the using statement releases the handle.
            using var k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SubKeyPath, false);
            return k?.GetValue(valueName) as string;
        }
        catch
        {
            return null;
        }
    }

    public static bool HasNonEmpty(string valueName) => !string.IsNullOrWhiteSpace(GetString(valueName));
}
