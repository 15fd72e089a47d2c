/*
 * Tests the ESC/POS LAN printer path end to end. A loopback TCP listener stands in for the printer
 * and captures every byte that EscPos sends for two rows, and the test compares them with the
 * exact expected sequence.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Pos.Print;
using Xunit;

namespace EvvaRex.Tests.Pos
{
    public class EscPosTests
    {
        [Fact]
        public async Task PrintDocument_sends_code_page_text_lines_and_cut_to_a_lan_printer()
        {
            // Gives MySettings.Settings an empty SettingsModel only when it is null, keeping any
            // settings already set by another test.
            MySettings.Settings ??= new SettingsModel();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = Task.Run(async () =>
            {
                using var client = await listener.AcceptTcpClientAsync();
                var buffer = new MemoryStream();
                // CopyToAsync reads until the printer client closes its connection, so the test
                // also requires PrintDocument to close it.
                await client.GetStream().CopyToAsync(buffer);
                return buffer.ToArray();
            });

            var printer = EscPos.NewLanPrinter(IPAddress.Loopback.ToString(), ((IPEndPoint)listener.LocalEndpoint).Port);
            var rows = new List<PrintingRow> { new("Café"), new(null) };
            await printer.PrintDocument(rows, new InfoEmpresa());
            // The ten-second limit keeps the test from hanging if the connection is never closed.
            var bytes = await received.WaitAsync(System.TimeSpan.FromSeconds(10));
            listener.Stop();

            // ESC t 16 (WPC1252) before each line, é as 0xE9, a null text as "--", then GS V 66 5.
            Assert.Equal(new byte[] { 0x1B, 0x74, 16, (byte)'C', (byte)'a', (byte)'f', 0xE9, 0x0A,
                0x1B, 0x74, 16, (byte)'-', (byte)'-', 0x0A, 0x1D, 0x56, 66, 5 }, bytes);
        }
    }
}
