/*
 * Covers building cache keys, a cached lookup whose query fails, and reading flex company
 * parameters by their type letter.
 */
using System.Threading.Tasks;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Microsoft.Data.Sqlite;
using Xunit;

namespace EvvaRex.Tests.Helpers
{
    public class CacheHelpersTests
    {
        /// <summary>
        /// Each key is trimmed, nulls are skipped and the rest are joined with underscores: " A ",
        /// 5, null, "x" gives "A_5_x".
        /// </summary>
        [Fact]
        public void CacheKey_JoinsTrimmedKeysAndSkipsNulls()
            => Assert.Equal("A_5_x", new CacheHelperParms(" A ", 5, null, "x").GetKey());

        [Fact]
        public async Task Lookup_WhoseQueryFails_ReportsTheError()
        {
            var cloneOrDefault = Cx.CloneOrDefault;
            // A database without the warehouses table.
            Cx.CloneOrDefault = _ => new DapperContext(new SqliteConnection("Data Source=:memory:"));
            try
            {
                // The lookup finds no warehouse table, and the SQLite error is expected to reach
                // the caller.
                await Assert.ThrowsAsync<SqliteException>(() => CacheHelper.Get<Merlin_INV_Bodegas>(7, (DapperContext)null));
            }
            finally { Cx.CloneOrDefault = cloneOrDefault; }
        }

        [Fact]
        public void FlexParameter_ReadsTheColumnOfItsType()
        {
            // Type C reads StrValue. Type A yields null from GetVal, even though
            // ColumnToUpdateInFlex maps A to StrValue.
            Assert.Equal("v", new Merlin_parametrosEmpresa_Flex { StrTipo = "C", StrValue = "v" }.Value<string>());
            Assert.Null(new Merlin_parametrosEmpresa_Flex { StrTipo = "A", StrValue = "v" }.GetVal());
            Assert.Equal("StrValue", CacheHelperExtensions.ColumnToUpdateInFlex("A"));
        }

        [Fact]
        public void FlexParameter_NumberAsNullableInt()
        {
            // Type N reads NumValue: 12.0 converts to 12 as int? and long?, and the Value overload
            // in CacheInfo gives the same.
            var flex = new Merlin_parametrosEmpresa_Flex { StrTipo = "N", NumValue = 12.0m };
            Assert.Equal(12, flex.Value<int?>());
            Assert.Equal(12L, flex.Value<long?>());
            Assert.Equal(12L, EvvaRex.BussinessObjects.CacheInfo.CacheHelperExtensions.Value<long?>(flex));
        }
    }
}
