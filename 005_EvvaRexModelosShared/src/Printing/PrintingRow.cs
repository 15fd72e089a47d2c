/*
 * Describes one line of printed output: its text, a separate OPOS text, font weight, alignment and
 * print function.
 */
namespace EvvaRex.Modelos.Shared.Printing
{
    public class PrintingRow
    {
        public string Text { get; set; }
        public string OPosText { get; set; }
        public OPosFontWeigths FontWeigth { get; set; }
        public OPosAlignments TextAlignment { get; set; }
        public PrintFunction Function { get; set; }

        /// <summary>
        /// Defaults to normal weight, left alignment and plain text, leaving Text and OPosText
        /// null.
        /// </summary>
        public PrintingRow()
        {
            FontWeigth = OPosFontWeigths.Normal;
            TextAlignment = OPosAlignments.Left;
            Function = PrintFunction.Text;
        }

        /// <summary>
        /// Copies the same text into both Text and OPosText, so they start identical until one of
        /// them is changed.
        /// </summary>
        public PrintingRow
            ( string text
            , OPosAlignments alignment = OPosAlignments.Left
            , PrintFunction function = PrintFunction.Text
            )
        {
            Text = text;
            FontWeigth = OPosFontWeigths.Normal;
            TextAlignment = alignment;
            OPosText = text;
            Function = function;
        }
    }

}
