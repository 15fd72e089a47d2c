/*
 * Calls the non-public ImpuestoValorFijo through reflection with a plastic-bag tax line and checks
 * that the document stays valid.
 */
using System.Reflection;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.FacturaElectronica
{
    public class FaceTaxHelperTests
    {
        [Fact]
        public void A_fixed_amount_tax_line_leaves_the_document_valid()
        {
            var doc = new FaceTestDoc();
            // The values agree: 2 units at 66 give ValorImpuesto 132.
            var bolsas = new RubroImpuesto { RubroCUFE = "22", Porcentaje = 66m, Cantidad = 2m, ValorImpuesto = 132m, Tag = new TagInfo { TagName = "INC Bolsas" }, TagUnidadMedida = new EvvaRex_Tags { Codigo = "94" } };
            var fijo = typeof(FACE_TaxHelper).GetMethod("ImpuestoValorFijo", BindingFlags.NonPublic | BindingFlags.Instance);

            fijo.Invoke(new FACE_TaxHelper(doc), new object[] { bolsas });

            Assert.True(doc.EstadoValidar.IsValid);
        }
    }
}
