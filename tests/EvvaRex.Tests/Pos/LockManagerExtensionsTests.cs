/*
 * Reproduces a race on locking location row 7, in which another user's lock lands in the middle of
 * Ana's request. Cloned contexts are redirected to connections whose GETDATE function performs
 * Luis's update, so the change happens exactly when her request asks for the time. The test
 * expects the lock call to report failure and Luis to remain the holder.
 */
using System;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.BussinessObjects.BloqueoDeObjetos;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Microsoft.Data.Sqlite;
using Xunit;

namespace EvvaRex.Tests.Pos
{
    public class LockManagerExtensionsTests
    {
        /// <summary>
        /// A named shared in-memory database, so every connection opened with this string sees the
        /// same tables.
        /// </summary>
        const string Db = "Data Source=GetLockRace;Mode=Memory;Cache=Shared";

        [Fact]
        public async Task A_location_taken_by_another_user_between_the_read_and_the_write_is_not_locked_twice()
        {
            // This connection stays open for the whole test; it keeps the in-memory database alive
            // and is the one that performs the competing update.
            using var keep = new SqliteConnection(Db);
            keep.Open();
            keep.Execute("create table Merlin_BR_Mesas (IntIdMesa integer, BitBloqueada integer, DatFechaBloquea text, StrEstacionBloquea text, StrUsuarioBloquea text, StrIdBloqueo text)");
            keep.Execute("insert into Merlin_BR_Mesas (IntIdMesa, BitBloqueada) values (7, 0)");
            // Luis locks the location while Ana's request asks the server clock, after it read the location free.
            DapperContext Open(DapperContext c)
            {
                var cx = new SqliteConnection(Db);
                cx.CreateFunction("GETDATE", () =>
                {
                    keep.Execute("update Merlin_BR_Mesas set BitBloqueada = 1, StrUsuarioBloquea = 'luis' where IntIdMesa = 7");
                    return DateTime.Now;
                });
                // Keeping the caller's connection string carries ana's user id into the clone.
                return new DapperContext(cx) { ConnectionString = c.ConnectionString };
            }
            // The static clone hooks are saved here and restored in finally so later tests get the
            // real ones back.
            var (clone, orDefault) = (Cx.Clone, Cx.CloneOrDefault);
            Cx.Clone = c => Open(c);
            Cx.CloneOrDefault = c => Open(c);
            try
            {
                var ana = new DapperContext(new SqliteConnection(Db)) { ConnectionString = "user id=ana" };

                Assert.False(await new Merlin_BR_Mesas { IntIdMesa = 7 }.GetLockAsync(new EstadoProceso(), ana));
                Assert.Equal("luis", keep.ExecuteScalar<string>("select StrUsuarioBloquea from Merlin_BR_Mesas"));
            }
            finally { (Cx.Clone, Cx.CloneOrDefault) = (clone, orDefault); }
        }
    }
}
