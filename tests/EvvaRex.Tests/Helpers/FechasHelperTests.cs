/*
 * Checks the date helpers: day bounds, day differences, ANSI and British texts, and the
 * exchange-rate shortcut when a document uses its own local currency.
 */
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using Xunit;

namespace EvvaRex.Tests.Helpers
{
    public class FechasHelperTests
    {
        [Fact]
        public void Day_RunsFromMidnightToTheLastSqlDatetimeTick()
        {
            var d = new DateTime(2024, 2, 29, 14, 30, 5);
            Assert.Equal(new DateTime(2024, 2, 29), d.IncioDelDia());
            // The default end of day is 23:59:59.997, the last value SQL Server's datetime can
            // hold before midnight; the overload takes the milliseconds instead.
            Assert.Equal(new DateTime(2024, 2, 29, 23, 59, 59, 997), FechasHelper.FinDelDia(d));
            Assert.Equal(new DateTime(2024, 2, 29, 23, 59, 59, 999), d.FinDelDia(999));
        }

        [Fact]
        public void DayDifferences_CountCalendarDaysOrFractions()
        {
            // DateDiffDays counts calendar days: 23:00 to 01:00 the next day is 1, though only two
            // hours pass. An earlier end gives a negative count.
            Assert.Equal(1, FechasHelper.DateDiffDays(new DateTime(2024, 1, 1, 23, 0, 0), new DateTime(2024, 1, 2, 1, 0, 0)));
            Assert.Equal(-31, FechasHelper.DateDiffDays(new DateTime(2024, 2, 1), new DateTime(2024, 1, 1)));
            // DiasEntreDosFechas takes the later date first and returns a fraction: 36 hours gives
            // 1.5.
            Assert.Equal(1.5m, FechasHelper.DiasEntreDosFechas(new DateTime(2024, 1, 3, 12, 0, 0), new DateTime(2024, 1, 2)));
        }

        [Fact]
        public void Texts_AnsiAndBritish()
        {
            var d = new DateTime(2024, 3, 5, 7, 8, 9);
            Assert.Equal("2024-03-05", FechasHelper.ToANSI(d, true, "-"));
            Assert.Equal("05/03/2024", FechasHelper.ToBritish(d));
            Assert.Equal(string.Empty, FechasHelper.ToANSI((DateTime?)null));
        }

        [Fact]
        public void Trm_SameCurrencyNeedsNoLookup()
        {
            Assert.Equal(1m, MonedasHelper.Trm(DateTime.Today, 3, 3));
            // Local and document currency match, so a TRM of 0 is expected to become 1 with no
            // findings.
            var doc = new Merlin_MovimientoDocumentosFacturacion_Enc { IntIdMonedaLocal = 1, IntIdmoneda = 1, NumValorTrm = 0 };
            Assert.False(MonedasHelper.UpdateTrmDoc(doc).TieneInconsistencias);
            Assert.Equal(1m, doc.NumValorTrm);
        }
    }
}
