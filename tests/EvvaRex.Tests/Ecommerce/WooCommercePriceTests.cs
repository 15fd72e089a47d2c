/*
 * Checks how a billing concept and its price-list line become a store product: the SKU is the
 * concept id, and the regular and sale prices depend on whether a list price is set.
 */
using EvvaRex.BussinessObjects.Domilink;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.Ecommerce
{
    public class WooCommercePriceTests
    {
        [Fact]
        public void A_list_price_above_the_sale_price_publishes_the_item_on_sale()
        {
            var item = new Merlin_ConceptosFacturacion { NumIdConcepto = 1205, StrDescripcionConcepto = "Cafe 500 g" };

            // PrecioRegular 25000 is above the billing value 19990.5, so the product is published
            // with both a regular and a sale price.
            var oferta = WooCommerceIntegration.ToWooProduct(item, new Merlin_ListaPreciosdetalle { PrecioRegular = 25000m, NumValorFacturacion = 19990.5m });
            // With PrecioRegular 0 there is no list price, so the billing value alone becomes the
            // regular price.
            var normal = WooCommerceIntegration.ToWooProduct(item, new Merlin_ListaPreciosdetalle { PrecioRegular = 0m, NumValorFacturacion = 19990.5m });

            Assert.Equal("1205", oferta.sku);
            // Prices are written with a dot and no trailing zeros: 25000m gives "25000" and
            // 19990.5m gives "19990.5".
            Assert.Equal(("25000", "19990.5"), (oferta.regular_price, oferta.sale_price));
            // Without a list price, the sale price is an empty string rather than null.
            Assert.Equal(("19990.5", ""), (normal.regular_price, normal.sale_price));
        }
    }
}
