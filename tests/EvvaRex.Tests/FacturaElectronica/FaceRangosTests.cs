/*
 * Checks that FaceFuncs.GetTipoDocFromRango turns a DIAN numbering range into a document type with
 * its prefix, limits, resolution flag and document name.
 */
using System.Threading.Tasks;
using EvvaRex.FacturaElectronica;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.Recursos.Lenguaje;
using Xunit;

namespace EvvaRex.Tests.FacturaElectronica
{
    public class FaceRangosTests
    {
        [Fact]
        public async Task A_numbering_range_gives_a_document_type_of_its_prefix_numbers_and_kind()
        {
            var factura = await FaceFuncs.GetTipoDocFromRango(new NumberRangeResponse
                { Prefix = "SETP", FromNumber = 990000000, ToNumber = 995000000, TechnicalKey = "fc8eac422eba16e22ffd8c6f94b3f40a6e38162c" });
            // A range with prefix DS and no technical key should get the support document name.
            // The range that has a key should get the electronic invoice name.
            var soporte = await FaceFuncs.GetTipoDocFromRango(new NumberRangeResponse
                { Prefix = "DS", FromNumber = 1, ToNumber = 1000, TechnicalKey = null });

            Assert.Equal("SETP", factura.StrPrefijoDocumento);
            Assert.Equal(990000000m, factura.NumConsecutivoInicial);
            // The current number is expected one below the first: 990000000 − 1 = 989999999.
            Assert.Equal(989999999m, factura.NumConsecutivoActual);
            Assert.Equal(995000000m, factura.NumConsecutivoMaximo);
            Assert.True(factura.BitRequiereResolucion);
            Assert.Equal(Labels.FACE_FacturaDeVentaElectronica, factura.StrNombreDocumento);
            Assert.Equal(Labels.FACE_DocumentoSoporte, soporte.StrNombreDocumento);
        }
    }
}
