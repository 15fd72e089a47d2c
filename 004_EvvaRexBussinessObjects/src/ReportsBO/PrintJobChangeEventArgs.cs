/*
 * Event argument type with no data, plus a nested handler delegate for print job status changes.
 */
using System;

namespace EvvaRex.BussinessObjects.ReportsBO
{
    public class PrintJobChangeEventArgs: EventArgs
    {

        public delegate void PrintJobStatusChanged(object Sender, PrintJobChangeEventArgs e);
    }
}
