using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Printing.ESCPOS_NET
{
    /// <summary>
    /// List of options for two dimension barcode types
    /// </summary>
    public enum TwoDimensionCodeType
    {
        /// <summary>
        /// PDF417 is 0 while the QR models are 49 to 51, so an unset value reads as PDF417.
        /// </summary>
        PDF417 = 0,
        QRCODE_MODEL1 = 49,
        QRCODE_MODEL2 = 50,
        QRCODE_MICRO = 51
    }

    /// <summary>
    /// 2D Barcode size (if applicable for printer type)
    /// </summary>
    public enum Size2DCode
    {
        /// <summary>
        /// Sizes run 2 to 6. The default value 0 is not a member.
        /// </summary>
        TINY = 2,
        SMALL = 3,
        NORMAL = 4,
        LARGE = 5,
        EXTRA = 6
    }

    /// <summary>
    /// Error correction level for 2D Codes
    /// </summary>
    public enum CorrectionLevel2DCode
    {
        /// <summary>
        /// Values rise with the correction percentage, from 48 for 7% to 51 for 30%.
        /// </summary>
        PERCENT_7 = 48,
        PERCENT_15 = 49,
        PERCENT_25 = 50,
        PERCENT_30 = 51,
    }

}
