/*
 * Makes Kestrel use a certificate from the LocalMachine\My store as its default HTTPS certificate,
 * but only in the Development environment. ConfigureDevelopmentCustomerTls reads a thumbprint from
 * configuration and loads the certificate through LoadFromLocalMachineMy. It throws if that
 * certificate is missing or has a localhost subject, and otherwise sets it in Kestrel's HTTPS
 * defaults. It must run on the builder before the app is built.
 */
using EvvaRex.WebApi.LocalHost.Configuration;
using System.Security.Cryptography.X509Certificates;

namespace EvvaRex.WebApi.LocalHost.Configuration;

public static class KestrelDevelopmentTlsExtensions
{
    public const string CertificateThumbprintKey = "DevTls:CertificateThumbprint";

    public static void ConfigureDevelopmentCustomerTls(
        this WebApplicationBuilder builder)
    {
        // If the environment is not Development, or no thumbprint is configured, the method
        // returns without touching Kestrel.
        if (!builder.Environment.IsDevelopment())
            return;

        var thumbprint = builder.Configuration[CertificateThumbprintKey];
        if (string.IsNullOrWhiteSpace(thumbprint))
            return;

        var certificate = LoadFromLocalMachineMy(thumbprint);
        if (certificate is null)
        {
            throw new InvalidOperationException(
                $"Dev TLS certificate thumbprint '{thumbprint}' was not found in LocalMachine\\My. " +
                "Import the customer PFX and set DevTls:CertificateThumbprint in appsettings.Development.json.");
        }

        // This is a case-insensitive substring test on the whole subject, so any subject
        // containing localhost is refused, not only CN=localhost.
        if (certificate.Subject.Contains("localhost", StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidOperationException(
                "DevTls:CertificateThumbprint resolved to the ASP.NET development certificate (CN=localhost). " +
                "Use the customer *.customers.vendor.example PFX instead.");
        }

        builder.WebHost.ConfigureKestrel(kestrel =>
        {
            kestrel.ConfigureHttpsDefaults(https =>
            {
                https.ServerCertificate = certificate;
            });
        });
    }

    private static X509Certificate2? LoadFromLocalMachineMy(string thumbprint)
    {
        // Spaces are stripped, so "AB CD EF" is searched as "ABCDEF"; validOnly false also matches
        // expired certificates, and the first match wins.
        var normalized = thumbprint.Replace(" ", string.Empty, StringComparison.Ordinal);

        using var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
        store.Open(OpenFlags.ReadOnly);

        var matches = store.Certificates.Find(
            X509FindType.FindByThumbprint,
            normalized,
            validOnly: false);

        return matches.Count > 0 ? matches[0] : null;
    }
}
