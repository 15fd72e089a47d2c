// Stands in for ESCPOS_NET.Utilities.ByteSplicer of the ESCPOS_NET package (not served): joins command byte arrays.
using System.Linq;

namespace ESCPOS_NET.Utilities
{
    public static class ByteSplicer
    {
        public static byte[] Combine(params byte[][] parts) => parts.Where(p => p != null).SelectMany(p => p).ToArray();
    }
}
