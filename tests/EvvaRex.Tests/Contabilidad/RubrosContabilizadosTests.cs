/*
 * Checks that RubrosContabilizados keeps one running total per category: two SetValue calls on
 * Impuestos add up to 119.5, while Items stays at 0.
 */
using EvvaRex.ContabilidadBO;
using Xunit;

namespace EvvaRex.Tests.Contabilidad
{
    public class RubrosContabilizadosTests
    {
        [Fact]
        public void SetValue_adds_to_the_total_of_its_own_category_only()
        {
            var rubros = new RubrosContabilizados();

            rubros.SetValue(rubros.Impuestos, 100m);
            rubros.SetValue(rubros.Impuestos, 19.5m);

            Assert.Equal(119.5m, rubros.GetValue(rubros.Impuestos));
            Assert.Equal(0m, rubros.GetValue(rubros.Items));
        }
    }
}
