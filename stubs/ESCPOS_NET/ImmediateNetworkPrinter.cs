// Stands in for ESCPOS_NET.ImmediateNetworkPrinter and its settings of the ESCPOS_NET package (not served):
// each write opens a TCP connection to the "host:port" ConnectionString, sends the bytes and closes it.
using System.Net.Sockets;
using System.Threading.Tasks;

namespace ESCPOS_NET
{
    public class ImmediateNetworkPrinterSettings
    {
        public string ConnectionString { get; set; }
        public string PrinterName { get; set; }
    }

    public class ImmediateNetworkPrinter
    {
        private readonly ImmediateNetworkPrinterSettings settings;

        public ImmediateNetworkPrinter(ImmediateNetworkPrinterSettings settings) => this.settings = settings;

        public async Task WriteAsync(byte[] bytes)
        {
            var i = settings.ConnectionString.LastIndexOf(':');
            using var client = new TcpClient();
            await client.ConnectAsync(settings.ConnectionString[..i], int.Parse(settings.ConnectionString[(i + 1)..]));
            var stream = client.GetStream();
            await stream.WriteAsync(bytes, 0, bytes.Length);
            await stream.FlushAsync();
        }
    }
}
