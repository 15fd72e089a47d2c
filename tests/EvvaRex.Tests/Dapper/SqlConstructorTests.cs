/*
 * Checks that the SQL builder writes a join with the alias on the joined table and the root
 * table's bare name on the other side, joins the two conditions with AND, and sends a literal in
 * the WHERE clause as a numbered parameter instead of putting it in the text.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Xunit;

namespace EvvaRex.Tests.Dapper
{
    public class SqlConstructorTests
    {
        [Fact]
        public void Contract_lookup_of_the_invoice_period_joins_by_alias_and_sends_the_value_as_parameter()
        {
            // The shape FaceFuncsGen.GetPeriodType reads the contract's document types with.
            var x = new SqlConstructor<Merlin_DefaultTipoDocumento>("c");
            x.Select().From(x.Inner.Join<Merlin_Contratos>("c", y => new object[]
            {
                y.Column(c => c.IntIdtipodocumento_Liquidar).Equal.Column(t => t.IntIdDocumento),
                y.Column(c => c.IntIdempresa).Equal.Column(t => t.IntIdEmpresa),
            }));
            // The literal 77m becomes @p0, the only parameter, so Parameters holds exactly one
            // entry.
            x.Where(x.Values.Equal(77m, x.Column<Merlin_Contratos>(q => q.NumIdContrato)));

            Assert.Equal("SELECT c.* FROM Merlin_DefaultTipoDocumento INNER JOIN Merlin_Contratos c"
                + " ON c.IntIdtipodocumento_Liquidar = Merlin_DefaultTipoDocumento.IntIdDocumento AND c.IntIdempresa = Merlin_DefaultTipoDocumento.IntIdEmpresa"
                + " WHERE @p0 = c.NumIdContrato", x.Sql);
            Assert.Equal(77m, Assert.Single(x.Parameters).Value);
        }
    }
}
