/*
 * Maps a tenant id to its SQL connection string and local service URL. Both are read from a
 * licence pack held in TenantOptions, which must first be decrypted with keys carried in the
 * encoded customer info. The decoded tables are built together and kept until the pack string seen
 * through the options monitor changes, for example after activation rewrites the configuration. A
 * missing id, missing configuration or unknown tenant raises KeyNotFoundException, which
 * LoginService uses as its signal to run activation.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;

namespace EvvaRex.Infrastructure.Tenancy
{
    public class TenantConnectionResolver : ITenantConnectionResolver
    {
        private IOptionsMonitor<TenantOptions> _optionsMonitor;

        /// <summary>
        /// Both tables come from one ExtractFromPack call and are always replaced together.
        /// _lastCachedLicPack records which pack string they were built from.
        /// </summary>
        private Dictionary<string, string> _cachedConnectionStrings;
        private Dictionary<string, string> _cachedServiceUrls;
        private string _lastCachedLicPack;
        /// <summary>
        /// Guards the rebuild, so only one thread decrypts the pack and assigns all three fields at
        /// a time.
        /// </summary>
        private readonly object _lock;        
        public TenantConnectionResolver(
            IOptionsMonitor<TenantOptions> optionsMonitor)
        {            
            this._optionsMonitor = optionsMonitor;
            this._lock = new object();
        }

        public Task<string> GetConnectionStringAsync(string customerId)
        {
            var options = this._optionsMonitor.CurrentValue;

            if (string.IsNullOrWhiteSpace(customerId)) 
                throw new KeyNotFoundException("Customer ID cannot be null or empty.");

            // Blank licence data throws KeyNotFoundException rather than another exception type,
            // so LoginService's activation fallback still runs.
            if (string.IsNullOrWhiteSpace(options.LicPackB64) || string.IsNullOrWhiteSpace(options.CustInfoB64))
            {
                throw new KeyNotFoundException("License pack or Customer Info is missing in the local configuration.");
            }

            lock (_lock)
            {
                // The tables are rebuilt on first use and whenever the configured pack string
                // differs from the cached one. An unchanged pack never triggers decryption again.
                if (_cachedConnectionStrings == null || _lastCachedLicPack != options.LicPackB64)
                {
                    var all = ExtractFromPack(options.LicPackB64, options.CustInfoB64);
                    _cachedConnectionStrings = all.ConnectionStrings;
                    _cachedServiceUrls = all.ServiceUrls;
                    _lastCachedLicPack = options.LicPackB64;
                }
            }

            // Matching trims both sides and ignores case, so a request for "c01 " finds a pack key
            // of "C01".
            var matchingKey = _cachedConnectionStrings.Keys.FirstOrDefault(k => string.Equals(k?.Trim(), customerId.Trim(), StringComparison.OrdinalIgnoreCase));
            if (matchingKey != null && _cachedConnectionStrings.TryGetValue(matchingKey, out var connectionString))
            {
                return Task.FromResult(connectionString);
            }

            throw new KeyNotFoundException($"Connection string for customer '{customerId}' was not found in the decrypted license pack.");
        }
             
        private (Dictionary<string, string> ConnectionStrings, Dictionary<string, string> ServiceUrls) ExtractFromPack(string packB64, string custInfoB64)
        {
            var customerInfo = Zipper.FromZJson<LicencingCustomerInfo>(custInfoB64, false);
            // The customer info supplies CryptKey and Token, which are the values passed to open
            // the pack.
            var multiCert = ResultPack.GetResult<LicencingCertificateMultiPack>(new LicencingCertificateMulti(), packB64, subscribed: true, customerInfo.CryptKey, customerInfo.Token);

            var dict = new Dictionary<string, string>();
            var serviceUrls = new Dictionary<string, string>();
            // Each customer entry holds its certificate as a JSON string. If two entries share a
            // CustomerId, the later one overwrites the earlier in both tables.
            foreach (var pck in multiCert.Customers)
            {
                var cert = Newtonsoft.Json.JsonConvert.DeserializeObject<LicencingCertificate>(pck.LicencingCertificate);
                dict[cert.CustomerId] = AdjustConnectionStringTrustServerCertificate(cert.ConnectionString);
                serviceUrls[cert.CustomerId] = cert.ServiceLocalUrl;
            }
            return (dict, serviceUrls);
        }

        public Task<string> GetServiceLocalUrlAsync(string customerId)
        {
            var options = this._optionsMonitor.CurrentValue;

            lock (_lock)
            {
                // This uses the same rebuild rule as GetConnectionStringAsync, so either method
                // refreshes both tables.
                if (_cachedServiceUrls == null || _lastCachedLicPack != options.LicPackB64)
                {
                    var all = ExtractFromPack(options.LicPackB64, options.CustInfoB64);
                    _cachedConnectionStrings = all.ConnectionStrings;
                    _cachedServiceUrls = all.ServiceUrls;
                    _lastCachedLicPack = options.LicPackB64;
                }
            }

            var matchingKey = _cachedServiceUrls.Keys.FirstOrDefault(k => string.Equals(k?.Trim(), customerId.Trim(), StringComparison.OrdinalIgnoreCase));
            // A tenant that is present but has no URL returns null rather than throwing;
            // LoginService then skips local mode.
            if (matchingKey != null && _cachedServiceUrls.TryGetValue(matchingKey, out var serviceUrl))
            {
                return Task.FromResult(serviceUrl);
            }

            throw new KeyNotFoundException($"Service local URL for customer '{customerId}' was not found in the decrypted license pack.");
        }

        /// <summary>
        /// Appends ";TrustServerCertificate=True" unless the string already ends with it (case
        /// ignored), keeping any closing quote last. For example, Server=x;Database=y" becomes
        /// Server=x;Database=y;TrustServerCertificate=True".
        /// </summary>
        private string AdjustConnectionStringTrustServerCertificate(string conn)
        {
            if (string.IsNullOrWhiteSpace(conn)) return conn;

            conn = conn.TrimEnd();

            var quoted = conn.EndsWith("\"");
            if (quoted) conn = conn.Substring(0, conn.Length - 1);

            if (!conn.EndsWith(";TrustServerCertificate=True", StringComparison.OrdinalIgnoreCase))
                conn += ";TrustServerCertificate=True";

            if (quoted) conn += "\"";

            return conn;
        }

        public Task<string> GetConnectionStringAsync(UserCredentials credentials)
        {
            return GetConnectionStringAsync(credentials.CustomerId);
        }
    }
}
