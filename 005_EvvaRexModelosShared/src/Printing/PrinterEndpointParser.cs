/*
 * Turns a station's raw printer setting into a PrinterEndpoint for raw network printing. TryParse
 * trims the text, splits it into a host and an optional port, then requires the host to parse as
 * an IPv4 address. Any failed step returns false with a null endpoint, and a value with no port
 * gets the default 9100.
 */
using System;
using System.Net;
using System.Net.Sockets;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Modelos.Shared.Printing
{
    public static class PrinterEndpointParser
    {
        /// <summary>
        /// Parsea el valor bruto de Merlin_ParametrosEmpresa_Estaciones.strImpresoraCen.
        /// </summary>
        public static bool TryParse(string strImpresoraCen, out PrinterEndpoint endpoint)
        {
            endpoint = null;

            if (strImpresoraCen.IsNullOrEmptyOrWhiteSpace())
                return false;
            
            var value = strImpresoraCen.Trim();

            if (!TrySplitHostAndPort(value, out string host, out int port))
                return false;
            
            if (!TryParseIPv4(host, out string ipv4))
                return false;

            endpoint = new PrinterEndpoint { Transport = PrintTransportKind.NetworkRaw, IPv4 = ipv4, Port = port };
            return true;

        }

        /// <summary>
        /// Separa un valor host[:puerto]. Si no trae puerto lo deja en el default 9100 y devuelve
        /// true; si el puerto es invalido o el host queda vacio, devuelve false.
        /// </summary>
        private static bool TrySplitHostAndPort(string value, out string host, out int port)
        {

            host = null;
            port = PrinterEndpoint.DefaultEscPosNetworkPort;

            // Splitting at the last colon leaves any IPv6 host still holding colons, which
            // TryParseIPv4 then rejects.
            var separator = value.LastIndexOf(':');
            if (separator < 0)
            {
                host = value;
                return true;
            }

            // A colon at either end leaves the host or the port empty, so inputs like ":9100" or
            // "x:" fail.
            if (separator == 0 || separator == value.Length - 1)
                return false;

            host = value.Substring(0, separator).Trim();
            var portText = value.Substring(separator + 1).Trim();

            // Accepts only 1 through 65535; "0", "70000" and non-numeric text all fail.
            if (!int.TryParse(portText, out int parsedPort) || parsedPort < 1 || parsedPort > 65535)
                return false;

            port = parsedPort;

            // The port is already stored, but a blank host before the colon still fails the split.
            return !host.IsNullOrEmptyOrWhiteSpace();
        }

        private static bool TryParseIPv4(string host, out string ipv4)
        {
            ipv4 = null;
            

            if (!IPAddress.TryParse(host, out IPAddress address))
                return false;
            
            // Rejects IPv6 addresses, which IPAddress.TryParse also accepts.
            if (address.AddressFamily != AddressFamily.InterNetwork)
                return false;

            // Stores the address's own text form rather than the raw host string.
            ipv4 = address.ToString();
            return true;
        }

    }
}
