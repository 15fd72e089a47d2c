namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Barcodes read from received electronic invoices.
    /// </summary>
    public static class BarcodeExtensions
    {
        /// <summary>
        /// True for a GTIN (GTIN-8, -12, -13 or -14): only digits, one of those lengths, and a last
        /// digit that is the GS1 check digit of the others (weights 3 and 1 from the right).
        /// </summary>
        public static bool IsGtinBarcode(this string code)
        {
            if (code == null || !(code.Length == 8 || code.Length == 12 || code.Length == 13 || code.Length == 14))
                return false;
            int suma = 0;
            for (int i = 0; i < code.Length; i++)
            {
                if (code[i] < '0' || code[i] > '9')
                    return false;
                if (i == code.Length - 1)
                    break;
                int posicionDesdeDerecha = code.Length - 1 - i;
                suma += (code[i] - '0') * (posicionDesdeDerecha % 2 == 1 ? 3 : 1);
            }
            return (10 - suma % 10) % 10 == code[code.Length - 1] - '0';
        }
    }
}
