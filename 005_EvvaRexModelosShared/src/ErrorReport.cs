/*
 * Plain record of a failure: device id, report date, the exception, an optional related object and
 * extra text.
 */
using System;

namespace EvvaRex.Modelos.Shared
{
    public class ErrorReport
    {
        public string DeviceId { get; set; }
        public DateTime ReportDate { get; set; }
        public Exception Exception { get; set; }
        public object RelatedObject { get; set; }
        public string AdditionalInfo { get; set; } 

        public ErrorReport() { }

    }
}
