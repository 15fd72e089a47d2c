/*
 * Converts a parking document number among three text forms: a scan value padded to ten digits, a
 * display number with the trimmed prefix in front, and a database id of company (3), prefix (5)
 * and number (17), each left-padded with zeros. The reverse path runs through TryParseScanValue,
 * which turns scanned text into a number, and TryResolveStrIdDocumentoFromScan, which passes that
 * number with a company and prefix to BuildStrIdDocumento.
 */
using System;
using System.Globalization;

namespace EvvaRex.Modelos.Shared.Parking
{
    /// <summary>
    /// Reglas compartidas para codificación y lectura de tickets/códigos de parqueadero
    /// (intIdEmpresa + prefijo + consecutivo).
    /// </summary>
    public static class ParkingTicketNumber
    {
        public const int ScanValueLength = 10;

        //strIdDocumento en base de datos: empresa 3 + prefijo 5 + número 17
        private const int EmpresaIdWidth = 3;
        private const int PrefijoWidth = 5;
        private const int NumeroWidth = 17;

        public static string FormatScanValue(decimal numDocumentonumero)
        {
            // A fractional value is rounded to a whole long, and a value outside long range makes
            // Convert throw before the sign check.
            long numero = Convert.ToInt64(numDocumentonumero, CultureInfo.InvariantCulture);
            if (numero < 0)
                throw new ArgumentOutOfRangeException(nameof(numDocumentonumero));

            // D10 pads but never cuts: 121 gives "0000000121", while an 11-digit number stays 11
            // digits and then fails TryParseScanValue's length check.
            return numero.ToString($"D{ScanValueLength}", CultureInfo.InvariantCulture);
        }

        public static string FormatDisplayNumber(string strPrefijoDocumento, decimal numDocumentonumero)
        {
            return (strPrefijoDocumento ?? string.Empty).Trim() + FormatScanValue(numDocumentonumero);
        }

        public static string BuildStrIdDocumento(int intIdEmpresa, string strPrefijoDocumento, decimal numDocumentonumero)
        {
            // Example: company 7, prefix "AB" and number 121 give "007" + "000AB" +
            // "00000000000000121". PadLeft never truncates, so a longer part widens the id.
            return intIdEmpresa.ToString().PadLeft(EmpresaIdWidth, '0')
                + (strPrefijoDocumento ?? string.Empty).Trim().PadLeft(PrefijoWidth, '0')
                + numDocumentonumero.ToString("G0", CultureInfo.InvariantCulture).PadLeft(NumeroWidth, '0');
        }

        public static bool TryParseScanValue(string scannedValue, out decimal numDocumentonumero)
        {
            numDocumentonumero = 0;
            if (string.IsNullOrWhiteSpace(scannedValue))
                return false;

            string normalized = scannedValue.Trim();

            if (normalized.Length > ScanValueLength)
                return false;

            // The Integer style allows surrounding spaces and a leading sign, so "-5" parses and
            // is then refused by the sign test.
            return decimal.TryParse(normalized, System.Globalization.NumberStyles.Integer,
                       CultureInfo.InvariantCulture, out numDocumentonumero)
                   && numDocumentonumero >= 0;
        }

        public static bool TryResolveStrIdDocumentoFromScan(
            ParkingDocumentIdContext context,
            string scannedValue,
            out string strIdDocumento)
        {
            strIdDocumento = null;

            if (context == null || context.IntIdEmpresa <= 0)
                return false;

            if (!TryParseScanValue(scannedValue, out decimal numDocumentonumero))
                return false;

            strIdDocumento = BuildStrIdDocumento(
                context.IntIdEmpresa,
                context.StrPrefijoDocumento,
                numDocumentonumero);

            // With a positive company id the built string is never blank, so success here follows
            // from the parse alone.
            return !string.IsNullOrWhiteSpace(strIdDocumento);
        }

        public static bool TryResolveStrIdDocumentoFromScan(
            int intIdEmpresa,
            string strPrefijoDocumento,
            string scannedValue,
            out string strIdDocumento)
        {
            // Wraps the company and prefix in a new context so both overloads share one set of
            // checks.
            return TryResolveStrIdDocumentoFromScan(
                new ParkingDocumentIdContext
                {
                    IntIdEmpresa = intIdEmpresa,
                    StrPrefijoDocumento = strPrefijoDocumento
                },
                scannedValue,
                out strIdDocumento);
        }
    }
}
