using EvvaRex.FacturaElectronica;
using Xunit;

namespace EvvaRex.Tests.Nomina
{
    public class NominaElectronicaTests
    {
        [Theory]
        [InlineData(2.345, 2.35)]
        [InlineData(-2.345, -2.35)]
        [InlineData(1380000.005, 1380000.01)]
        [InlineData(10.004, 10.00)]
        public void Payroll_amounts_round_half_away_from_zero_to_cents(decimal value, decimal expected)
        {
            Assert.Equal(expected, FaceFuncs.Round2(value));
        }
    }
}
