using EvvaRex.Modelos.Shared.Printing.ESCPOS_NET;

namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// Alineación del texto en impresión OPOS
    /// </summary>
    public enum OPosAlignments
    {
        /// <summary>
        /// Members take 0 to 4 in declaration order, so Left is the default value and reordering
        /// changes every stored number.
        /// </summary>
        Left,
        Right,
        Center,
        None,
        LeftNoTrim
    }

    /// <summary>
    /// Tipo de fuente en impresión OPOS
    /// </summary>
    public enum OPosFontWeigths
    {
        Normal,
        DoubleWide,
        DoubleHeight,
        DowbleWideAndHeight,
        Bold,
        ExtraBlack,
        // members the document engine (EngineFuncs) uses
        Title2,
        Bolder = 7,
        Semibold = 8,
        Black = 9,
        Dash = 10,
    }
}
