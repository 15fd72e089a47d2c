using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace EvvaRex
{
    /// <summary>
    /// The device identifier that the activation sends where Windows 10's system id is not used: a SHA-256
    /// hash of the machine name and the physical addresses of its network interfaces, in Base64.
    /// </summary>
    public static class FingerPrint
    {
        public static string Value()
        {
            var macs = NetworkInterface.GetAllNetworkInterfaces()
                .Where(x => x.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(x => x.GetPhysicalAddress().ToString())
                .Where(x => x.Length > 0)
                .OrderBy(x => x);
            var text = Environment.MachineName + "|" + string.Join(",", macs);
            return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(text)));
        }
    }
}
