/*
 * Tests how the Dapper layer loads related rows: Include for a single parent and for a child
 * collection, on-demand Get through a navigation definition, and a join that filters rows. Nomina
 * builds four in-memory SQLite tables whose rows leave one contact and one novelty without a
 * matching parent, so each test checks both the matched and the unmatched case. It registers
 * single-column keys for the contract and cycle tables in the static key list, under a lock and an
 * existence check because other test classes fill the same list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Microsoft.Data.Sqlite;
using Xunit;

namespace EvvaRex.Tests.Dapper
{
    public class NavigationTests
    {
        static SqliteConnection Nomina()
        {
            var cx = new SqliteConnection("Data Source=:memory:");
            cx.Open();
            cx.Execute("create table Merlin_Contratos (NumIdContrato int, StrNombreUsuario text);" +
                       "create table Merlin_Terceros_OtrosContactos (NumIdTercero int, IntIdContacto int, StrNombreContacto text);" +
                       "create table Merlin_nm_CiclosDeNomina (NumClaveCiclo int, IntIdCiclo int);" +
                       "create table EvvaRex_NM_Novedades (Id int, NumClaveCiclo int, Descripcion text);" +
                       "insert into Merlin_Contratos values (7, 'Ana');" +
                       "insert into Merlin_Terceros_OtrosContactos values (7, 1, 'Luis'), (9, 2, 'Eva');" +
                       "insert into Merlin_nm_CiclosDeNomina values (1, 10);" +
                       "insert into EvvaRex_NM_Novedades values (1, 1, 'a'), (2, 1, 'b'), (3, 5, 'c');");
            lock (DapperModel._PrimaryKeys)
                foreach (var (table, key) in new[] { (nameof(Merlin_Contratos), "NumIdContrato"), (nameof(Merlin_nm_CiclosDeNomina), "NumClaveCiclo") })
                    if (!DapperModel._PrimaryKeys.Any(k => k.TableName == table))
                        DapperModel._PrimaryKeys.Add(new DapperEntityProperty(table, key));
            return cx;
        }

        [Fact]
        public async Task A_contact_reads_its_third_party_through_the_relation_its_schema_declares()
        {
            using var context = new DapperContext(Nomina());
            // With these rows, the contact with NumIdTercero 7 finds contract 7, 'Ana'. The
            // contact with 9 finds no contract, so its navigation stays null instead of failing.
            var contactos = await context.Select<Merlin_Terceros_OtrosContactos>().Include(x => x.Merlin_Contratos).OrderBy(x => x.IntIdContacto).ToListAsync();

            Assert.Equal("Ana", contactos[0].Merlin_Contratos.StrNombreUsuario);
            Assert.Null(contactos[1].Merlin_Contratos);
            var definicion = Merlin_Terceros_OtrosContactos.SchemaDef.NavigationProperties.First(x => x.PropertyName == nameof(Merlin_Terceros_OtrosContactos.Merlin_Contratos));
            // Loading the same relation on demand through its schema definition also gives null
            // for the unmatched contact.
            Assert.Null(await contactos[1].Get(x => x.Merlin_Contratos, definicion, context));
        }

        [Fact]
        public async Task A_collection_is_read_by_the_key_of_its_owner_and_a_join_keeps_the_rows_that_have_their_joined_row()
        {
            using var context = new DapperContext(Nomina());
            // Include reads the cycle's novelties by its key, NumClaveCiclo 1, so novelty 3, which
            // points at cycle 5, is not attached.
            var ciclo = await context.Select<Merlin_nm_CiclosDeNomina>().Include(x => x.EvvaRex_NM_Novedades).FirstOrDefaultAsync();
            // The join keeps only novelties whose NumClaveCiclo has a cycle row, which again drops
            // novelty 3.
            var conCiclo = await context.GetCommand<EvvaRex_NM_Novedades>().Select()
                .Join<Merlin_nm_CiclosDeNomina, DapperContext>(j => j.Where(x => x.NumClaveCiclo == j.Id)).ToListAsync();

            Assert.Equal(new decimal[] { 1, 2 }, ciclo.EvvaRex_NM_Novedades.Select(n => n.Id).OrderBy(i => i));
            Assert.Equal(new decimal[] { 1, 2 }, conCiclo.Select(n => n.Id).OrderBy(i => i));
        }
    }
}
