using System;
using System.Runtime.InteropServices;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// GDI calls BitmapHelper makes: DeleteObject frees the HBITMAP that Bitmap.GetHbitmap creates.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool DeleteObject(IntPtr hObject);
    }
}
