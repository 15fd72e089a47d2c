/*
 * Checks the extra SQL filter text that SearchFuncs builds into each search window's parameters,
 * comparing whole strings, spaces included, except for the labour item case.
 */
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared.Enums;
using Xunit;

namespace EvvaRex.Tests.BOItems
{
    /// <summary>
    /// The search parameters carry the SQL filter the search window adds; building them reads no
    /// database.
    /// </summary>
    public class SearchFuncsTests
    {
        [Fact]
        public void The_person_search_joins_the_roles_flag_columns_with_or()
        {
            // Each role with a flag column adds "Bit<role> = 1", and the conditions are joined
            // with "or" in the order the roles are given.
            var parms = SearchFuncs.GetSearchPersonParms(null, new[] { RolDelTercero.Cliente, RolDelTercero.Proveedor }, null, null);
            Assert.Equal("BitCliente = 1 or BitProveedor = 1", parms.WhereAdicional);
        }

        [Fact]
        public void Roles_without_a_flag_column_add_no_condition()
        {
            var parms = SearchFuncs.GetSearchPersonParms(null, new[] { RolDelTercero.RolNoDefinido, RolDelTercero.Asociado, RolDelTercero.Vendedor }, null, null);
            // RolNoDefinido and Asociado add nothing, so only Vendedor's condition remains, with
            // no stray "or".
            Assert.Equal("BitVendedor = 1", parms.WhereAdicional);
            // The single-role overload with RolNoDefinido gives an empty string, not null.
            Assert.Equal(string.Empty, SearchFuncs.GetSearchPersonParms(null, RolDelTercero.RolNoDefinido, null, null).WhereAdicional);
        }

        [Fact]
        public void The_price_list_search_filters_by_list_type_unless_none_is_asked()
        {
            Assert.Equal(string.Empty, SearchFuncs.GetSearchListaPreciosParms(null, null, null).WhereAdicional);
            // The filter text carries a leading and trailing space, so it can be concatenated with
            // other clauses.
            Assert.Equal(" IntIdTipoLista = 2 ", SearchFuncs.GetSearchListaPreciosParms(null, TiposListaPrecios.Compras, null, null).WhereAdicional);
        }

        [Fact]
        public void The_transaction_concept_filter_follows_the_concept_type()
        {
            Assert.Equal(" IntIdTipoTransaccion = 1 ", SearchFuncs.GetTipoTransFilter(TipoConceptoTransaccional.Venta));
            // ConveVntaContado keeps the sale-type condition of Venta and also requires non-credit
            // transactions.
            Assert.Equal(" IntIdTipoTransaccion = 1 and BitTransaccionCredito = 0 ", SearchFuncs.GetTipoTransFilter(TipoConceptoTransaccional.ConveVntaContado));
            Assert.Equal(string.Empty, SearchFuncs.GetTipoTransFilter(TipoConceptoTransaccional.Todos));
        }

        [Fact]
        public void The_labour_item_search_selects_labour_items()
        {
            // Only containment is checked here, because the labour item filter may hold other
            // conditions.
            Assert.Contains("BitEsManoDeObra=1", SearchFuncs.GetSearchItemParms(null, TipoDeItem.ManoDeObra, null, null, null).WhereAdicional);
        }
    }
}
