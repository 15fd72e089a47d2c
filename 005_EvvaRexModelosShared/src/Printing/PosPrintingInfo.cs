using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Printing
{
	/// <summary>
	/// Información asociada a impresión de materiales desde POS.
	/// </summary>
    public class PosPrintingInfo : BaseModel
    {
        #region Propiedades de implementación

        /// <summary>
        /// These backing fields are written only through SetProperty in the matching setters, so
        /// assign the property rather than the field to keep that path.
        /// </summary>
        private int _PosPrintingPaperWidthChars;
        /// <summary>
        /// Decimals for amounts and the amount field length are separate settings, so the length
        /// must leave room for the chosen decimals.
        /// </summary>
        private int _PosPrintingDecimalesMoneda;
        private int _PosPrintingMonedaLength;
        /// <summary>
        /// Quantities keep their own decimals and field length, independent of the amount settings
        /// above.
        /// </summary>
        private int _PosPrintingDecimalesCantidad;
        private int _PosPrintingCantidadLength;
        /// <summary>
        /// The four font sizes cover title, subtitle, detail and sub-footer.
        /// </summary>
        private int _PosPrintingTitleFontSize;
        private int _PosPrintingSubTitleFontSize;
        private int _PosPrintingDetailFontSize;
        private int _PosPrintingSubFooterFontSize;
        /// <summary>
        /// Starts false, so related materials print only when this is set.
        /// </summary>
        private bool _PosPrintingPrintRelatedMaterials;
        /// <summary>
        /// Starts at 0, so no blank lines are fed until a value is set.
        /// </summary>
        private int _PosPrintingFeedLines;

        #endregion

        #region Propiedades representativas de campos de la tabla

        /// <summary>
        /// Ancho del recibo, expresado en caracteres.
        /// </summary>
        public int PosPrintingPaperWidthChars { get => _PosPrintingPaperWidthChars; set => SetProperty(ref _PosPrintingPaperWidthChars, value); }

        /// <summary>
        /// Cantidad de decimales a imprimir en recibos.
        /// </summary>
        public int PosPrintingDecimalesMoneda { get => _PosPrintingDecimalesMoneda; set => SetProperty(ref _PosPrintingDecimalesMoneda, value); }

        /// <summary>
        /// Longitud del campo donde se imprime monedas.
        /// </summary>
        public int PosPrintingMonedaLength { get => _PosPrintingMonedaLength; set => SetProperty(ref _PosPrintingMonedaLength, value); }

        /// <summary>
        /// Cantidad de decimales a imprimir en recibos, para cantidades.
        /// </summary>
        public int PosPrintingDecimalesCantidad { get => _PosPrintingDecimalesCantidad; set => SetProperty(ref _PosPrintingDecimalesCantidad, value); }

        /// <summary>
        /// Longitud del campo donde se imprimen cantidades.
        /// </summary>
        public int PosPrintingCantidadLength { get => _PosPrintingCantidadLength; set => SetProperty(ref _PosPrintingCantidadLength, value); }

        /// <summary>
        /// Tamaño de la letra usada en el título de los recibos.
        /// </summary>
        public int PosPrintingTitleFontSize { get => _PosPrintingTitleFontSize; set => SetProperty(ref _PosPrintingTitleFontSize, value); }

        /// <summary>
        /// Tamaño de la letra usada en los subtítulos de los recibos.
        /// </summary>
        public int PosPrintingSubTitleFontSize { get => _PosPrintingSubTitleFontSize; set => SetProperty(ref _PosPrintingSubTitleFontSize, value); }

        /// <summary>
        /// Tamaño de la letra usada en el detalle de los recibos.
        /// </summary>
        public int PosPrintingDetailFontSize { get => _PosPrintingDetailFontSize; set => SetProperty(ref _PosPrintingDetailFontSize, value); }

        /// <summary>
        /// Tamaño de la letra usada en los subpies de los recibos.
        /// </summary>
        public int PosPrintingSubFooterFontSize { get => _PosPrintingSubFooterFontSize; set => SetProperty(ref _PosPrintingSubFooterFontSize, value); }

        /// <summary>
        /// Modo en que se imprimen facturas, en caso de estar indicado mandar a imprimir.
        /// </summary>
        public PosInvoicePrintingMode PosInvoicePrintingMode { get; set; }

        /// <summary>
        /// Imprimir facturas al grabar.
        /// </summary>
        public bool ImprimirFacturaAlGrabar { get; set; }

        /// <summary>
        /// Imprimir materiales relacionados (a través de multi-punto, o multi-número).
        /// </summary>
        public bool PosPrintingPrintRelatedMaterials { get => _PosPrintingPrintRelatedMaterials; set => SetProperty(ref _PosPrintingPrintRelatedMaterials, value); }

        /// <summary>
        /// Cantidad de líneas en blanco que avanza una impresora al comenzar un recibo (o al cortar el papel).
        /// </summary>
        public int PosPrintingFeedLines { get => _PosPrintingFeedLines; set => SetProperty(ref _PosPrintingFeedLines, value); }

        #endregion
    }
}
