// Stands in for ESCPOS_NET.SerialPrinter of the ESCPOS_NET package (not served): a receipt printer on a
// serial port, opened on construction and closed on Dispose.
using System;
using System.IO.Ports;

namespace ESCPOS_NET
{
    public class SerialPrinter : IDisposable
    {
        private readonly SerialPort port;

        public SerialPrinter(string portName, int baudRate)
        {
            port = new SerialPort(portName, baudRate);
            port.Open();
        }

        public void Write(byte[] bytes) => port.Write(bytes, 0, bytes.Length);

        public void Dispose() => port.Dispose();
    }
}
