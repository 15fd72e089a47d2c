/*
 * Checks FACE_CalcsHelper's pieces of the CUFE and its tax sums. The first test joins the helper's
 * values in the CUFE field order with a fixed technical key and environment code, and hashes them
 * with GetSHA384. The other tests check the NIT check digit and how taxes are grouped by code and
 * rounded. ConsolidarImpuestosCUFE is called before any tax value is read, because the value
 * methods read the grouped list it fills in doc.ImpuestosCUFE.
 */
using System.Threading.Tasks;
using EvvaRex.FacturaElectronica;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Helpers;
using Xunit;

namespace EvvaRex.Tests.FacturaElectronica
{
    public class FaceCalcsTests
    {
        [Fact]
        public async Task Cufe_values_of_the_dian_example_hash_to_its_published_cufe()
        {
            // The example of DIAN's technical annex: invoice 323200000129 of 2019-01-16 10:53:10-05:00.
            var doc = FaceTestDoc.Invoice("700085371", "800199436", 1500000m, 1785000m,
                new RubroImpuesto { RubroCUFE = "01", BaseImpuesto = 1500000m, ValorImpuesto = 285000m });

            await FACE_CalcsHelper.ConsolidarImpuestosCUFE(doc);
            // The order is number, date, time, line total, then code and value for each of "01",
            // "04" and "03", document total, issuer id, buyer id, technical key and environment
            // code.
            string cufe = "323200000129" + "2019-01-16" + "10:53:10-05:00"
                + FACE_CalcsHelper.ValorItemsFactura(doc)
                + "01" + await FACE_CalcsHelper.ValorIva(doc)
                + "04" + await FACE_CalcsHelper.ValorImpuestoNacionalAlConsumo(doc)
                + "03" + await FACE_CalcsHelper.ValorImpuestoICA(doc)
                + FACE_CalcsHelper.ValotTotalDocumento(doc)
                + await FACE_CalcsHelper.NitFacturador(doc)
                + FACE_CalcsHelper.NitAdquiriente(doc)
                + "693ff6f2a553c3646a063436fd4dd9ded0311471" + "1";

            // The joined text must hash to the same value that FaceBuildersTests expects from
            // GetUUID for this document.
            Assert.Equal("8bb918b19ba22a694f1da11c643b5e9de39adf60311cf179179e9b33381030bcd4c3c3f156c506ed5908f9276f5bd9b4",
                FACE_CalcsHelper.GetSHA384(cufe));
        }

        [Theory]
        [InlineData("800197268", 4)]
        [InlineData("860034313-7", 7)]
        [InlineData("890.903.938", 8)]
        [InlineData("900373115", 3)]
        public void Nit_check_digit_follows_dian_weights_modulo_11(string nit, int dv)
        {
            // The id may carry a "-" suffix or "." group separators; 860034313-7 must still give
            // 7.
            Assert.Equal(dv, FACE_CalcsHelper.DigitoVerificacion(nit));
        }

        [Fact]
        public async Task Taxes_are_summed_per_dian_code_and_rounded_half_away_from_zero()
        {
            var doc = FaceTestDoc.Invoice("800197268-4", "1", 100m, 119m,
                new RubroImpuesto { RubroCUFE = "01", BaseImpuesto = 50m, ValorImpuesto = 9.505m },
                new RubroImpuesto { RubroCUFE = "04", BaseImpuesto = 10m, ValorImpuesto = 0.8m },
                new RubroImpuesto { RubroCUFE = "01", BaseImpuesto = 50m, ValorImpuesto = 9.5m },
                new RubroImpuesto { RubroCUFE = "03", BaseImpuesto = 100m, ValorImpuesto = 0.9665m });

            await FACE_CalcsHelper.ConsolidarImpuestosCUFE(doc);

            // The four entries become three, one per code, sorted by code.
            Assert.Equal(new[] { "01", "03", "04" }, doc.ImpuestosCUFE.ConvertAll(x => x.RubroCUFE));
            // The two "01" bases of 50 are added to give 100.
            Assert.Equal(100m, doc.ImpuestosCUFE[0].BaseImpuesto);
            // 9.505 + 9.5 = 19.005, which rounds half away from zero to 19.01; round-half-to-even
            // would give 19.00.
            Assert.Equal("19.01", await FACE_CalcsHelper.ValorIva(doc));
            // 0.9665 rounds to 0.97.
            Assert.Equal("0.97", await FACE_CalcsHelper.ValorImpuestoICA(doc));
            // Every code but "01" counts: 0.8 + 0.9665 = 1.7665, rounded to 1.77.
            Assert.Equal("1.77", await FACE_CalcsHelper.ValorImpuestosQueNoSonIVA(doc));
            // The check digit is worked out from the issuer id "800197268-4" and returned as text,
            // matching the theory case above.
            Assert.Equal("4", await doc.GetDigitoVerificacion());
        }
    }
}
