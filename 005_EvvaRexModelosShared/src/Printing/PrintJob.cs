/*
 * PrintFunction names what a print entry renders; PrintStyle is a bit set whose values combine
 * with OR, so Bold | DoubleHeight is 8 + 16 = 24.
 */
using System;

namespace EvvaRex.Modelos.Shared.Printing
{
    public enum PrintFunction
    {
        Text,
        QrCode,
        Barcode,
        // members the document engine (EngineFuncs) uses
        Normal,
        Barcode128
    }

    [Flags]
    public enum PrintStyle
    {
        None = 0,
        FontB = 1,

        Bold = 8,
        DoubleHeight = 16,
        DoubleWidth = 32,

        Underline = 128,
    }
}
