// Stands in for System.Web.Services.Protocols.SoapException (.NET Framework), the fault type that the generated
// SOAP client of the web reference throws and that the code catches.
using System;

namespace System.Web.Services.Protocols
{
    public class SoapException : Exception
    {
        public SoapException(string message) : base(message) { }
    }
}
