/*
 * Checks that ParametrosHelper keeps report parameters as named value lists, in the order they
 * were added, whether a parameter holds one value or several.
 */
using System.Linq;
using EvvaRex.ReportsHelper;
using Xunit;

namespace EvvaRex.Tests.Desktop
{
    public class ReportsDesktopTests
    {
        [Fact]
        public void ParametrosHelper_collects_single_and_multi_valued_report_parameters_in_order()
        {
            // The constructor adds the first parameter, whose name comes from the
            // ParametrosHelper.IdDocumento constant; the assert below pins that name to
            // "StrIdDocumento".
            var parametros = new ParametrosHelper(ParametrosHelper.IdDocumento, "FV-1");
            // An array becomes one parameter with several values, not one parameter per element.
            parametros.AddParm("Bodegas", new[] { "01", "02" });

            Assert.Equal(new[] { "StrIdDocumento", "Bodegas" }, parametros.Parametros.Select(p => p.Name));
            // A single value is still stored as a one-element list.
            Assert.Equal(new[] { "FV-1" }, parametros.Parametros[0].Values);
            Assert.Equal(new[] { "01", "02" }, parametros.Parametros[1].Values);
        }
    }
}
