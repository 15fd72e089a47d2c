/*
 * Holds point-of-sale printing settings as an immutable object with value-based equality. These
 * are six integers (paper width in characters, currency and quantity decimals, title and detail
 * font sizes, feed lines) plus a flag named ImprimirFacturaAlGrabar. The constructor is the only
 * writer. The typed Equals compares all seven fields, and the object overload delegates to it
 * after the null, reference and type checks. GetHashCode mixes the same seven values.
 */
using System;
using StrawberryShake;
using System.Text.Json;
using System.Runtime.CompilerServices;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// The two interfaces let consumers hold these settings through either type while keeping this
    /// class's equality.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_PosPrintingParams_PosPrintingFormatInfo 
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_PosPrintingParams_PosPrintingFormatInfo>
        , IGetCatalogoItems_GetCatalogoItems_PosPrintingParams_PosPrintingFormatInfo
        , IGetCatalogoItems_GetCatalogoItems_PosPrintingParams
    {
        /// <summary>
        /// All values are stored without range checks, so zero or negative widths, decimals, font
        /// sizes and feed lines are kept exactly as passed.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_PosPrintingParams_PosPrintingFormatInfo(
            global::System.Int32 posPrintingPaperWidthChars,
            global::System.Int32 posPrintingDecimalesMoneda,
            global::System.Int32 posPrintingDecimalesCantidad,
            global::System.Int32 posPrintingTitleFontSize,
            global::System.Int32 posPrintingDetailFontSize,
            global::System.Boolean imprimirFacturaAlGrabar,
            global::System.Int32 posPrintingFeedLines)
        {
            PosPrintingPaperWidthChars = posPrintingPaperWidthChars;
            PosPrintingDecimalesMoneda = posPrintingDecimalesMoneda;
            PosPrintingDecimalesCantidad = posPrintingDecimalesCantidad;
            PosPrintingTitleFontSize = posPrintingTitleFontSize;
            PosPrintingDetailFontSize = posPrintingDetailFontSize;
            ImprimirFacturaAlGrabar = imprimirFacturaAlGrabar;
            PosPrintingFeedLines = posPrintingFeedLines;
        }

        public global::System.Int32 PosPrintingPaperWidthChars { get; }

        public global::System.Int32 PosPrintingDecimalesMoneda { get; }

        public global::System.Int32 PosPrintingDecimalesCantidad { get; }

        public global::System.Int32 PosPrintingTitleFontSize { get; }

        public global::System.Int32 PosPrintingDetailFontSize { get; }

        public global::System.Boolean ImprimirFacturaAlGrabar { get; }

        public global::System.Int32 PosPrintingFeedLines { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_PosPrintingParams_PosPrintingFormatInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equality needs the exact runtime type, so a subclass instance never matches.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // All seven values are compared by value in declaration order, and evaluation stops at
            // the first field that differs.
            return object.Equals(PosPrintingPaperWidthChars, other.PosPrintingPaperWidthChars) && object.Equals(PosPrintingDecimalesMoneda, other.PosPrintingDecimalesMoneda) && object.Equals(PosPrintingDecimalesCantidad, other.PosPrintingDecimalesCantidad) && object.Equals(PosPrintingTitleFontSize, other.PosPrintingTitleFontSize) && object.Equals(PosPrintingDetailFontSize, other.PosPrintingDetailFontSize) && object.Equals(ImprimirFacturaAlGrabar, other.ImprimirFacturaAlGrabar) && object.Equals(PosPrintingFeedLines, other.PosPrintingFeedLines);
        }

        public override global::System.Boolean Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_PosPrintingParams_PosPrintingFormatInfo)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Each field hash is multiplied by 397 and XORed into 5; Int32 hashes are the
                // values themselves. For example, a width of 42 contributes 16674, and the flag
                // contributes 397 when true and 0 when false. Equal values in two fields cancel:
                // decimals 2 and 2 give 794 ^ 794 = 0. Swapping the title size 12 and the detail
                // size 10 also leaves the hash unchanged, while Equals distinguishes every one of
                // these cases.
                return 5 ^ 397 * PosPrintingPaperWidthChars.GetHashCode() ^ 397 * PosPrintingDecimalesMoneda.GetHashCode() ^ 397 * PosPrintingDecimalesCantidad.GetHashCode() ^ 397 * PosPrintingTitleFontSize.GetHashCode() ^ 397 * PosPrintingDetailFontSize.GetHashCode() ^ 397 * ImprimirFacturaAlGrabar.GetHashCode() ^ 397 * PosPrintingFeedLines.GetHashCode();
            }
        }
    }
}
