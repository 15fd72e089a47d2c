/*
 * Tests ReportFuncs.ParametersToObject, which turns SSRS parameter definitions into an object of
 * values keyed by the parameter's name plus "Value".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.ReportsBO;
using Xunit;

namespace EvvaRex.Tests.Reports
{
    public class SSRSParametrosTests
    {
        [Fact]
        public void ParametersToObject_names_each_value_after_its_parameter_and_ends_the_last_day_at_its_close()
        {
            // FechaIni is 10:30, but as the end date it must be sent as the last moment of that
            // day, in yyyyMMdd HH:mm:ss.fff form.
            var hasta = new SSRSInfoParametro(SSRSTipoParm.Date, ReportParmsAllowed.DateFin, "Hasta", "Fecha final")
            { FechaIni = new DateTime(2024, 3, 5, 10, 30, 0), GetValue = ReportFuncs.GetRefrencedValue };
            var lista = new SSRSInfoParametro(SSRSTipoParm.UniqueSelectList, ReportParmsAllowed.ListaPrecios, "Lista", "Lista de precios")
            {
                Opciones = new ObservableCollection<Opcion> { new(3, "A"), new(7, "B") { IsSelected = true } },
                GetValue = ReportFuncs.GetSelected
            };

            // The cast requires the returned object to implement IDictionary<string, object>.
            var valores = (IDictionary<string, object>)ReportFuncs.ParametersToObject(new List<SSRSInfoParametro> { hasta, lista });

            Assert.Equal("20240305 23:59:59.997", valores["DateFinValue"]);
            // Only the selected option counts: option 7 is selected, so the value is its id as
            // text, not 3.
            Assert.Equal("7", valores["ListaPreciosValue"]);
        }
    }
}
