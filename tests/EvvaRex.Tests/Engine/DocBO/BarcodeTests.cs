using EvvaRex.BussinessObjects.DocEngine.Validations;
using Xunit;

namespace EvvaRex.Tests.Engine.DocBO
{
    /// <summary>Barcodes kept from the lines of a received electronic invoice.</summary>
    public class BarcodeTests
    {
        [Theory]
        [InlineData("7702004003508", true)]   // GTIN-13
        [InlineData("96385074", true)]        // GTIN-8
        [InlineData("036000291452", true)]    // GTIN-12
        [InlineData("7702004003509", false)]  // wrong check digit
        [InlineData("77020040035A8", false)]  // not only digits
        [InlineData("036000291453", false)]   // GTIN-12 with a wrong check digit
        [InlineData("12345", false)]          // not a GTIN length
        [InlineData(null, false)]
        public void Only_gtin_codes_with_a_valid_check_digit_are_barcodes(string code, bool esGtin)
        {
            Assert.Equal(esGtin, code.IsGtinBarcode());
        }
    }
}
