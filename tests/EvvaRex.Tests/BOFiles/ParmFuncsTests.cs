/*
 * Checks that a date range parameter turns into the text values the report receives.
 */
using System;
using System.Collections.Generic;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Mantenimiento;
using Xunit;

namespace EvvaRex.Tests.BOFiles
{
    public class ParmFuncsTests
    {
        [Fact]
        public void DateRange_SendsTheEndAsTheEndOfThatDay()
        {
            // The start and end get the same moment, 10:30, so only the end's widening to the end
            // of the day can explain the difference.
            var day = new DateTime(2026, 3, 5, 10, 30, 0);
            var parms = new List<InfoParametro>
            {
                ParmFuncs.CreateParm(TipoParmetro.RangeDate, ParmsAllowed.RANGE_DATE_START, "Desde", "", day, ParmFuncs.GetReferencedValue),
                ParmFuncs.CreateParm(TipoParmetro.RangeDate, ParmsAllowed.RANGE_DATE_END, "Hasta", "", day, ParmFuncs.GetReferencedValue)
            };

            // Each parameter comes out under its name with "Value" appended.
            var values = (IDictionary<string, object>)parms.ParametersToObject();

            Assert.Equal("20260305 10:30:00.0", values["RANGE_DATE_STARTValue"]);
            // The end keeps the date but its time becomes 23:59:59.997.
            Assert.Equal("20260305 23:59:59.997", values["RANGE_DATE_ENDValue"]);
        }
    }
}
