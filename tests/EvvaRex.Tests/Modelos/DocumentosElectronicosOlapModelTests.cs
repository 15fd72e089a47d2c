/*
 * Checks that every writable column of DocumentosElectronicosOlapModel is named in the query from
 * GetQuery(true). Read-only columns are skipped.
 */
using System.Linq;
using EvvaRex.Modelos.Shared.Admin;
using Xunit;

namespace EvvaRex.Tests.Modelos
{
    public class DocumentosElectronicosOlapModelTests
    {
        [Fact]
        public void Every_stored_pivot_column_is_named_by_the_query()
        {
            var model = new DocumentosElectronicosOlapModel();
            var query = model.GetQuery(true);
            var stored = model.GetColumns().Select(c => c.Name)
                .Where(n => typeof(DocumentosElectronicosOlapModel).GetProperty(n).CanWrite);

            // The word boundaries stop a name from matching inside a longer identifier.
            Assert.All(stored, n => Assert.Matches(@"\b" + n + @"\b", query));
        }
    }
}
