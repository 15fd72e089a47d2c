using System.Linq;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public static partial class FACE_CalcsHelper
    {
        /// <summary>
        /// Sets the document's currency variables from the loaded currencies: the header's abbreviations of
        /// the local and the document currency, and the document's local currency (upper case).
        /// </summary>
        public static void SetCurrecyVariables(IFaceDoc doc)
        {
            var encabezado = doc.DocInfo.EncabezadoDoc;
            string Abreviatura(int idMoneda) =>
                doc.DocInfo.Monedas?.FirstOrDefault(x => x.IntIdMoneda == idMoneda)?.StrAbreviatura?.Trim() ?? string.Empty;
            encabezado.StrAbreviaturaMonedaLocal = Abreviatura(encabezado.IntIdMonedaLocal);
            encabezado.StrAbreviaturaMonedaExtranjera = Abreviatura(encabezado.IntIdmoneda);
            doc.CurrencyLocal = encabezado.StrAbreviaturaMonedaLocal.ToUpperInvariant();
        }
    }
}
