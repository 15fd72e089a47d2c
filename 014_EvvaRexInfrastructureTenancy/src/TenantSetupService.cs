/*
 * Activates the local installation for its tenants and writes the result to tenant.json in the
 * content root. It first checks whether the legacy registry already holds both the customer info
 * and the licence info, and copies them straight to the file if so. Otherwise it gathers
 * credentials, obtains the customer info, and asks the CustomerCare service for the licence pack.
 * The file is written under the "Tenants" section, and the configuration is reloaded so
 * options-based readers such as TenantConnectionResolver can see the new values. Every failure is
 * logged and reported as false rather than thrown.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api2;
using EvvaRex.Modelos.Shared.Api2.CustomerCareClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;

namespace EvvaRex.Infrastructure.Tenancy;    

public class TenantSetupService : ITenantSetupService
{
    private readonly IOptionsMonitor<TenantOptions> _optionsMonitor;
    private readonly IOptions<LicencingOptions> _licencingOptions;
    private readonly IHostEnvironment _hostEnvironment;
    private readonly IConfiguration _configuration;
    private readonly ILogger<TenantSetupService> _logger;
  
     public TenantSetupService(
          IOptionsMonitor<TenantOptions> optionsMonitor,
          IOptions<LicencingOptions> licencingOptions,
          IHostEnvironment hostEnvironment,
          IConfiguration configuration,
          ILogger<TenantSetupService> logger)
    {
        this._optionsMonitor = optionsMonitor;        
        this._licencingOptions = licencingOptions;
        _hostEnvironment = hostEnvironment;
        _configuration = configuration;
        _logger = logger;
    }

    /// <summary>
    /// The file sits in the host's content root, so its location depends on where the host runs.
    /// </summary>
    private string TenantConfigFilePath => Path.Combine(_hostEnvironment.ContentRootPath, "tenant.json");

    public async Task<bool> SetupTenantsFromActivationAsync(
        string identification = null,
        string activationCode = null)
    {
        try
        {
            // The legacy registry path needs no credentials and no network call, so it is tried
            // first.
            if (await TryMigrateFromLegacyRegistryAsync())
                return true;

            // Credentials passed in take priority, then the Licencing options, then the registry.
            ResolveActivationCredentials(ref identification, ref activationCode);

            using var customerService = ServicesFactory.GetCustomerService();

            // The customer info is only fetched remotely when neither configuration nor the
            // registry already holds it.
            var custInfoB64 = await GetOrFetchCustInfoAsync(customerService, identification, activationCode);
            if (custInfoB64.IsNullOrEmptyOrWhiteSpace())
            {
                _logger.LogWarning(
                    "Tenant activation failed: no CustInfo (check appsettings Licencing, registry Identificacion/ActivationCode, or CustomerCare). ContentRoot={ContentRoot}",
                    _hostEnvironment.ContentRootPath);
                return false;
            }

            // The decoded customer info supplies the Identificacion sent with the licence pack
            // request.
            var customerInfo = Zipper.FromZJson<LicencingCustomerInfo>(custInfoB64);
            var licPackB64 = await FetchLicensePackAsync(customerService, custInfoB64, customerInfo.Identificacion);
            if (licPackB64.IsNullOrEmptyOrWhiteSpace())
            {
                _logger.LogWarning("Tenant activation failed: no license pack from CustomerCare for {Identificacion}.", customerInfo.Identificacion);
                return false;
            }

            // Writing the file is the last step, so any earlier failure leaves the existing
            // tenant.json untouched.
            await SaveTenantConfigurationAsync(custInfoB64, licPackB64);
            _logger.LogInformation("Tenant configuration saved to {Path}", TenantConfigFilePath);
            return true;
        }
        catch (Exception ex)
        {
            // Exceptions from the CustomerCare calls, decoding and file writing all end here and
            // return false.
            _logger.LogError(ex, "Tenant activation failed while writing {Path}", TenantConfigFilePath);
            return false;
        }
    }

    private async Task<bool> TryMigrateFromLegacyRegistryAsync()
    {
        var custiInfoFromRegistry = LocalServicesRegistryReader
            .GetString(LocalServicesRegistryReader.CustiInfo)
            ?.Trim();
        var licencingInfoFromRegistry = LocalServicesRegistryReader
            .GetString(LocalServicesRegistryReader.LicencingInfo)
            ?.Trim();

        // Both values must be present. If only CustiInfo exists, GetOrFetchCustInfoAsync picks it
        // up later instead.
        if (string.IsNullOrEmpty(custiInfoFromRegistry) || string.IsNullOrEmpty(licencingInfoFromRegistry))
            return false;

        await SaveTenantConfigurationAsync(custiInfoFromRegistry, licencingInfoFromRegistry);
        _logger.LogInformation("Migrated tenant.json from legacy registry (CustiInfo + LicencingInfo) to {Path}", TenantConfigFilePath);
        return true;
    }

    private void ResolveActivationCredentials(ref string identification, ref string activationCode)
    {
        // Each value is resolved separately, so the identification can come from options while the
        // activation code comes from the registry.
        if (string.IsNullOrWhiteSpace(identification))
            identification = _licencingOptions.Value?.Identification;

        if (string.IsNullOrWhiteSpace(activationCode))
            activationCode = _licencingOptions.Value?.ActivationCode;

        if (string.IsNullOrWhiteSpace(identification))
            identification = LocalServicesRegistryReader
                .GetString(LocalServicesRegistryReader.Identificacion)
                ?.Trim();

        if (string.IsNullOrWhiteSpace(activationCode))
            activationCode = LocalServicesRegistryReader
                .GetString(LocalServicesRegistryReader.ActivationCode)
                ?.Trim();
    }

    private async Task<string> GetOrFetchCustInfoAsync(
        EvvaRexWebApiCustomerCare service,
        string id,
        string code)
    {
        // The configured value wins even over the registry, so a tenant.json that is already
        // loaded avoids any service call.
        var custInfoB64 = this._optionsMonitor.CurrentValue?.CustInfoB64;
        if (!string.IsNullOrEmpty(custInfoB64))
            return custInfoB64;

        custInfoB64 = LocalServicesRegistryReader
            .GetString(LocalServicesRegistryReader.CustiInfo)
            ?.Trim();
        if (!string.IsNullOrWhiteSpace(custInfoB64))
            return custInfoB64;

        // Without both credentials there is nothing to ask the service for, so activation stops
        // with null and the caller logs the warning.
        if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(code))
            return null;

        var reqCustInfoB64 = Zipper.ToZJson(new LicencingModel
        {
            Identificacion = id,
            ActivationCode = code,
        });

        var custInfoModelB64 = await service.GetCustinfoByActivationCodeAsync(reqCustInfoB64);

        // The service reply is unpacked with ResultPack to get the encoded customer info string
        // that gets stored.
        return ResultPack.GetResult<string>(new Validable(), custInfoModelB64);
    }

    /// <summary>
    /// The reply is returned as received and stored as LicPackB64. TenantConnectionResolver opens
    /// it later with the keys from the customer info.
    /// </summary>
    private static async Task<string> FetchLicensePackAsync(
        EvvaRexWebApiCustomerCare service,
        string infoB64,
        string id)
    {
        var reqCertificate = Zipper.ToZJson(new LicencingModel
        {
            CustIdInfo = infoB64,
            Identificacion = id,
            LocalMode = true,
            Modo = Modo.Oficina
        });

        return await service.GetCertificateAsync(reqCertificate);
    }

    private async Task SaveTenantConfigurationAsync(string infoB64, string licB64)
    {
        // This serializes to { "Tenants": { "CustInfoB64": ..., "LicPackB64": ... } }, matching
        // TenantOptions.SectionName, and overwrites the whole file.
        var configObj = new Dictionary<string, TenantOptions>
        {
            { TenantOptions.SectionName, new TenantOptions { CustInfoB64 = infoB64, LicPackB64 = licB64 } },
        };

        var json = JsonSerializer.Serialize(configObj, new JsonSerializerOptions { WriteIndented = true });
        await File.WriteAllTextAsync(TenantConfigFilePath, json);

        // The reload only happens when the injected configuration is a root. Reload makes every
        // configuration provider read its source again.
        if (_configuration is IConfigurationRoot root)
            root.Reload();
    }
}
