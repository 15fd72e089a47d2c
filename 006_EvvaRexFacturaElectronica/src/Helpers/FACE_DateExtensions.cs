using System;
using EvvaRex.Helpers;

namespace EvvaRex.FacturaElectronica
{
    /// <summary>FechasHelper.UtfDate in the extension form that the builders call (fecha.UtfDate(zona)).</summary>
    public static class FACE_DateExtensions
    {
        public static DateTime UtfDate(this DateTime fecha, string idZona) => FechasHelper.UtfDate(fecha, idZona);
    }
}
