/*
 * Number helpers: hundredths of an inch to millimetres, splitting a decimal into its integer part
 * and a padded fraction string, range tests scaled by a factor, null-or-zero checks, and
 * fixed-format text with two decimals or a dot separator. The methods are independent; nullable
 * overloads forward to the plain ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace EvvaRex.Modelos.Shared.Extensions
{
    public static class NumberExtensions
    {
        /// <summary>
        /// Hundredths of an inch to millimetres: 850 gives 8.5 × 25.4 = 215.9.
        /// </summary>
        public static float GetPaperSize(this float hundrethsOfInch)
        {
            var oneInchInMm = 25.4f;

            var sheetSize = (hundrethsOfInch / 100) * oneInchInMm;

            return sheetSize;
        }

        public static float GetPaperSize(this int hundrethsOfInch)
        {
            var oneInchInMm = 25.4f;

            // Dividing by 100f keeps the fraction; integer division would turn 850 into 8 and give
            // 203.2.
            var sheetSize = (hundrethsOfInch / 100f) * oneInchInMm;

            return sheetSize;
        }     
        public static (decimal decimalPart, string spaceOrDecimalPart) GetDecimalParts(this decimal myDecimalValue, int decimalPlaces)
        {
            int dc = decimalPlaces;
            decimal potenciaDecimales = Convert.ToDecimal(Math.Pow(10, dc));
            // Math.Round rounds halves to even by default, so with two places 2.345 becomes 2.34
            // before the split.
            myDecimalValue = Math.Round(myDecimalValue, dc);
            decimal decimalPartTmp = myDecimalValue % 1;
            int getNumberOfZeros() {
                int r = 0;
                // The fraction's text is split on either separator, comma or dot, and the zeros
                // right after it are counted: 12.05 gives 1.
                var array = decimalPartTmp.ToString().Replace(",", ".").Split('.');
                if (array.Length == 2)
                {
                    var nzero=array[1];
                    for (int i = 0; i < nzero.Length; i++)
                    {
                        var c = nzero[i];
                        if (c == '0')
                            r++;
                        else
                            break;
                    }
                }
                // An all-zero fraction such as 12.00 with dc 2 counts 2; the cap at dc - 1 gives
                // ".00 " rather than ".000 ".
                if (r == dc)
                    r = dc - 1;
                return r;
            }
            // Zeros, then the scaled absolute fraction, padded right to dc: with dc 2, 12.05 gives
            // ".05 ", 12.5 gives ".50 " and -3.25 gives ".25 "; dc 0 gives one space.
            var decimalPart = dc == 0 ? " " : "." + (new string('0', getNumberOfZeros()) + Math.Abs(decimalPartTmp * potenciaDecimales).ToString("F0")).PadRight(dc, '0') + " ";
            var integerPart = myDecimalValue - decimalPartTmp;
            // The first element receives the integer part, 12 for 12.05 and -3 for -3.25, and the
            // second the text.
            return (integerPart, decimalPart);
        }
        /// <summary>
        /// Throws when number is null; bounds are scaled, so 150 lies between 1 and 2 with
        /// multiplexor 100.
        /// </summary>
        public static bool Between(this int? number, int lowRange, int topRange, decimal multiplexor = 1) { return Between(number.Value, lowRange, topRange, multiplexor); }
        public static bool Between(this int number, int lowRange, int topRange, decimal multiplexor = 1) { return number >= lowRange * multiplexor && number <= topRange * multiplexor; }


        /// <summary>
        /// Lifted comparisons yield false when number or a bound is null, so a missing bound gives
        /// false.
        /// </summary>
        public static bool Between(this decimal? number, decimal? lowRange, decimal? topRange, decimal multiplexor = 1) { return number >= lowRange * multiplexor && number <= topRange * multiplexor; }
        public static bool Between(this decimal number, decimal? lowRange, decimal? topRange, decimal multiplexor = 1) { return number >= lowRange * multiplexor && number <= topRange * multiplexor; }

        public static bool IsZeroOrNull(this decimal? number) => number == null || number == 0;
        public static bool IsNull(this decimal? number) => number == null;
        public static bool IsZeroOrNull(this int? number) => number == null || number == 0;
        public static bool IsZeroOrNull(this short? number) => number == null || number == 0;
        public static bool IsZeroOrNull(this long? number) => number == null || number == 0;

        public static string TransformToSqlStringNumber(this decimal? number, int decimalPlaces = 3) { return TransformToSqlStringNumber(number.Value, decimalPlaces); }
        public static string TransformToSqlStringNumber(this decimal number, int decimalPlaces = 3)
        {
            // The format is "G0", general format at full decimal precision, and a culture comma
            // becomes a dot: 1,5 gives "1.5".
            string qformat = $"G{0}";
            return number.ToString(qformat).Replace(",", ".");
        }
        public static string DecimalTrunked2DecImalsToString(this decimal? num)
        {
            return DecimalTrunked2DecImalsToString(num.GetValueOrDefault());
        }
        public static string DecimalTrunked2DecImalsToString(this decimal num)
        {
            // Truncates toward zero, then formats with a dot in every culture: -1.239 gives
            // "-1.23"; null gives "0.00".
            return (Math.Truncate(100 * num) / 100).ToString("0.00", CultureInfo.InvariantCulture);
        }
        public static string DecimalToStr2Dec(this decimal? num)
        {
            return DecimalToStr2Dec(num.GetValueOrDefault());
        }
        public static string DecimalToStr2Dec(this decimal num)
        {
            // This format rounds rather than truncates: 1.239 gives "1.24".
            return num.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Joins the digits of both numbers into one: 3 and 125 give 3125.
        /// </summary>
        public static decimal Combine(this int first, decimal second)
        {
            // The fraction of second is dropped; a negative second puts a minus sign mid-text, so
            // 3 and -125 throw when parsed.
            return decimal.Parse(first.ToString(CultureInfo.InvariantCulture) + Math.Truncate(second).ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        public static bool IsEqualTo(this decimal num, decimal other) => num == other;
        public static bool IsNotEqualTo(this decimal num, decimal other) => num != other;
        public static bool IsDifferentTo(this decimal num, decimal other) => num != other;
        /// <summary>Truncates toward zero to two decimals, as DecimalTrunked2DecImalsToString: 1.239 gives 1.23.</summary>
        public static decimal DecimalTrunked2DecImals(this decimal num) => Math.Truncate(100 * num) / 100;
    }
}
