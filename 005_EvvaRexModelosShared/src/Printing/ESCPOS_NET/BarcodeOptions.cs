using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Printing.ESCPOS_NET
{
    /// <summary>
    /// Barcode label print position
    /// </summary>
    public enum BarLabelPrintPosition
    {
        /// <summary>
        /// No text printed near the barcode 
        /// </summary>
        None = 0,
        /// <summary>
        /// Human readable barcode text above the Bar code
        /// </summary>
        Above = 1,
        /// <summary>
        /// Human readable barcode text below the Bar code
        /// </summary>
        Below = 2,
        /// <summary>
        /// Barcode text above and below the Bar code
        /// </summary>
        Both = 3
    }

    /// <summary>
    /// Set the width of the bar code. Check your printer for specified widths in dots.
    /// </summary>
    public enum BarWidth
    {
        /// <summary>
        /// Set to minimum dot size closes to 2. (~0.25mm)
        /// </summary>
        Thinnest = 2,
       
        /// <summary>
        /// Thin (3) and Thick (5) sit between the documented widths. default(BarWidth) is 0,
        /// outside the 2 to 6 range, so an unset field does not equal Default (4).
        /// </summary>
        Thin = 3,

        /// <summary>
        /// Set to maximum dot size clothes to 4(~0.375mm)
        /// </summary>
        Default = 4,

        /// <summary>
        /// Thick is 5, one step above Default (4) and one below Thickest (6).
        /// </summary>
        Thick = 5,

        /// <summary>
        /// Set to maximum dot size closest to 6. (~0.75mm)
        /// </summary>
        Thickest = 6
    }

    /// <summary>
    /// Barcode coding set
    /// </summary>
    public enum BarcodeCode
    {
        /// <summary>
        /// Set code A.
        /// </summary>
        CODE_A = 65,
        
        /// <summary>
        /// Set code B.
        /// </summary>
        CODE_B = 66,

        /// <summary>
        /// Set code C.
        /// </summary>
        CODE_C = 67
    }

    /// <summary>
    /// List of options for barcodes (depends on Printer type)
    /// </summary>
    public enum BarcodeType
    {
        /// <summary>
        /// 48 Character set and 2 additional start characters. Number of characters that can be encoded are 11,12, 13(+1 for line feed)
        /// </summary>
        UPC_A = 65,

        /// <summary>
        /// Number set and 2 additional start/end characters. Number of characters that can be encoded are 6,8,11,12(+1 for line feed)
        /// </summary>
        UPC_E = 66,

        /// <summary>
        /// Number set and 2 additional start/end characters. Number of characters that can be encoded are 12,13(+1 for line feed)
        /// </summary>
        JAN13_EAN13 = 67,

        /// <summary>
        /// Number set and 2 additional start/end characters. Number of characters that can be encoded are 7,8,11,12(+1 for line feed)
        /// </summary>
        JAN8_EAN8 = 68,

        /// <summary>
        /// 43 Character set and an original start/end character. Number of characters that can be encoded are 1 or more(+1 flor line feed)
        /// </summary>
        CODE39 = 69,

        /// <summary>
        /// Number set. Number of characters that can be encoded should be an even number of 2 or more
        /// </summary>
        ITF = 70,

        /// <summary>
        /// 16 character set and 4 original start/end characters. Number of characters that can be encoded are 1 or more(+1 for line feed).
        /// </summary>
        CODABAR_NW_7 = 71,

        /// <summary>
        /// 128 character set. Number of characters that can be encoded are 1 or more(+1 for line feed)
        /// </summary>
        CODE93 = 72,

        /// <summary>
        /// 128 character set. Number of characters that can be encoded are 1 or more(+1 for line feed)
        /// </summary>
        CODE128 = 73,

        /// <summary>
        /// The GS1 members continue the consecutive run from CODE128 (73) up to 78. The whole enum
        /// starts at UPC_A (65).
        /// </summary>
        GS1_128 = 74,

        GS1_DATABAR_OMNIDIRECTIONAL = 75,
        
        GS1_DATABAR_TRUNCATED = 76,

        GS1_DATABAR_LIMITED = 77,

        /// <summary>
        /// default(BarcodeType) and default(BarcodeCode) are both 0, which matches no member, so
        /// set these explicitly.
        /// </summary>
        GS1_DATABAR_EXPANDED = 78
    }
}
