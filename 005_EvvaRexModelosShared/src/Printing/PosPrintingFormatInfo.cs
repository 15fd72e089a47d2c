/*
 * Holds the layout settings for POS receipt printing: paper width, number formatting for currency
 * and quantity, font sizes per section, line counts, print flags, a printing mode and an ESC/POS
 * command set. Most values write through the inherited SetProperty, while PosInvoicePrintingMode,
 * ImprimirFacturaAlGrabar and PosPrintingCommandSet are plain auto-properties. No setter checks a
 * range, so every int starts at zero and accepts negatives.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Printing
{
    public class PosPrintingFormatInfo : BaseModel
    {

        /// <summary>
        /// Stored through SetProperty like the other ints; there is no lower bound, so zero is a
        /// valid stored width.
        /// </summary>
        int _PosPrintingPaperWidthChars;
        public int PosPrintingPaperWidthChars
        {
            get
            {
                return _PosPrintingPaperWidthChars;
            }
            set
            {
                SetProperty(ref _PosPrintingPaperWidthChars, value);
            }
        }

        /// <summary>
        /// Currency formatting is split into two ints, a decimal count and a length, with no check
        /// that the length can hold the decimals.
        /// </summary>
        int _PosPrintingDecimalesMoneda;

        public int PosPrintingDecimalesMoneda
        {
            get
            {
                return _PosPrintingDecimalesMoneda;
            }
            set
            {
                SetProperty(ref _PosPrintingDecimalesMoneda, value);
            }
        }

        int _PosPrintingMonedaLength;

        public int PosPrintingMonedaLength
        {
            get
            {
                return _PosPrintingMonedaLength;
            }
            set
            {
                SetProperty(ref _PosPrintingMonedaLength, value);
            }
        }

        /// <summary>
        /// Quantity formatting mirrors the currency pair above, with its own decimal count and
        /// length.
        /// </summary>
        int _PosPrintingDecimalesCantidad;

        public int PosPrintingDecimalesCantidad
        {
            get
            {
                return _PosPrintingDecimalesCantidad;
            }
            set
            {
                SetProperty(ref _PosPrintingDecimalesCantidad, value);
            }
        }

        int _PosPrintingCantidadLength;

        public int PosPrintingCantidadLength
        {
            get
            {
                return _PosPrintingCantidadLength;
            }
            set
            {
                SetProperty(ref _PosPrintingCantidadLength, value);
            }
        }

        /// <summary>
        /// The four font size fields are independent ints; nothing orders title above subtitle or
        /// detail.
        /// </summary>
        int _PosPrintingTitleFontSize;

        public int PosPrintingTitleFontSize
        {
            get
            {
                return _PosPrintingTitleFontSize;
            }
            set
            {
                SetProperty(ref _PosPrintingTitleFontSize, value);
            }
        }


        int _PosPrintingSubTitleFontSize;
        public int PosPrintingSubTitleFontSize
        {
            get
            {
                return _PosPrintingSubTitleFontSize;
            }
            set
            {
                SetProperty(ref _PosPrintingSubTitleFontSize, value);
            }
        }

        int _PosPrintingDetailFontSize;
        public int PosPrintingDetailFontSize
        {
            get
            {
                return _PosPrintingDetailFontSize;
            }
            set
            {
                SetProperty(ref _PosPrintingDetailFontSize, value);
            }
        }

        int _PosPrintingSubFooterFontSize;
        public int PosPrintingSubFooterFontSize
        {
            get
            {
                return _PosPrintingSubFooterFontSize;
            }
            set
            {
                SetProperty(ref _PosPrintingSubFooterFontSize, value);
            }
        }

        /// <summary>
        /// An auto-property, so assigning it skips SetProperty, unlike the neighbouring fields.
        /// </summary>
        public PosInvoicePrintingMode PosInvoicePrintingMode { get; set; }

        /// <summary>
        /// Also an auto-property, false by default.
        /// </summary>
        public bool ImprimirFacturaAlGrabar { get; set; }


        /// <summary>
        /// False until set, like every bool here.
        /// </summary>
        bool _PosPrintingPrintRelatedMaterials;
        public bool PosPrintingPrintRelatedMaterials
        {
            get
            {
                return _PosPrintingPrintRelatedMaterials;
            }
            set
            {
                SetProperty(ref _PosPrintingPrintRelatedMaterials, value);
            }
        }

        /// <summary>
        /// A line count stored as given; zero and negative values pass through unchanged.
        /// </summary>
        int _PosPrintingFeedLines;
        public int PosPrintingFeedLines
        {
            get
            {
                return _PosPrintingFeedLines;
            }
            set
            {
                SetProperty(ref _PosPrintingFeedLines, value);
            }
        }

        /// <summary>
        /// Another independent line count, separate from PosPrintingFeedLines.
        /// </summary>
        int _PosPrintingComandaHeaderLines;
        public int PosPrintingComandaHeaderLines
        {
            get
            {
                return _PosPrintingComandaHeaderLines;
            }
            set
            {
                SetProperty(ref _PosPrintingComandaHeaderLines, value);
            }
        }


        /// <summary>
        /// An auto-property holding the EscPosCommandSet; it starts at that enum's default value.
        /// </summary>
        public EscPosCommandSet PosPrintingCommandSet { get; set; }
    }
}
