using System.Collections.Generic;
using System.Drawing.Printing;

namespace EvvaRex.WebApi.Service
{
    /// <summary>
    /// The printers installed on the machine that runs the service (DevicesController.GetPrinters).
    /// </summary>
    public static class PrintersHelper
    {
        public static List<string> GetPrinterNames()
        {
            var names = new List<string>();
            foreach (string name in PrinterSettings.InstalledPrinters)
                names.Add(name);
            return names;
        }
    }
}
