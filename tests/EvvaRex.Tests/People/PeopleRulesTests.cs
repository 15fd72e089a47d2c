/*
 * Checks validation and lookup rules over a RecordingConnection: species names, user names,
 * tickets, the default third party, user links and address normalization. Over makes Cx.Clone hand
 * back the connection's context for the length of one job. Most tests assert on the SQL and
 * parameters of the last recorded command, or on the error flags left on the entities.
 */
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Salud;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tests.DataRepos;
using EvvaRex.Tools.Dapper;
using Xunit;

namespace EvvaRex.Tests.People
{
    /// <summary>The rules of 004's Tercero, Salud and Seguridad over a recorded database: the jobs clone their context through Cx.Clone.</summary>
    public class PeopleRulesTests
    {
        /// <summary>
        /// Cx.Clone is static, so the previous delegate is saved and restored in finally even when
        /// the job throws. Otherwise later tests would keep hitting this recording.
        /// </summary>
        static async Task Over(RecordingConnection db, System.Func<Task> job)
        {
            var clone = Cx.Clone;
            Cx.Clone = _ => db.Context;
            try { await job(); }
            finally { Cx.Clone = clone; }
        }

        [Fact]
        public async Task A_species_name_already_used_by_another_species_is_refused()
        {
            // Another species, with id 8, is answered for the name lookup.
            var db = new RecordingConnection().Answer("IdEspecie", 8m);
            var repetida = new Merlin_vet_Especies { IdEspecie = 3, NombreEspecie = "Felino" };
            var unica = new Merlin_vet_Especies { IdEspecie = 4, NombreEspecie = "Ave" };

            await Over(db, () => SaludFuncs.Salud_ValidacionEspecie(repetida, db.Context));
            // The lookup leaves out the species' own id, 3, so a species is never matched against
            // itself.
            Assert.Contains("where (NombreEspecie=@T0) and (IdEspecie!=@T1)", db.Last.Sql);
            Assert.Equal(new object[] { "Felino", 3m }, new[] { db.Last.Parms["T0"], db.Last.Parms["T1"] });

            await Over(db, () => SaludFuncs.Salud_ValidacionEspecie(unica, db.Context));

            // Errors are checked on each entity after both calls, and only the repeated name must
            // carry the duplicate-name error.
            Assert.True(repetida.HasError(Errors.SALUD_Vete_NombreEspecieDuplicado));
            Assert.False(unica.HasError(Errors.SALUD_Vete_NombreEspecieDuplicado));
        }

        [Fact]
        public async Task A_user_name_that_is_taken_is_refused()
        {
            // The lookup is answered with the taken name, ANA.
            var db = new RecordingConnection().Answer("UgrnombreUsuario", "ANA");
            var tomado = new segu_usuarios_grupo { UgrnombreUsuario = "ANA" };
            var libre = new segu_usuarios_grupo { UgrnombreUsuario = "LUIS" };

            await Over(db, () => SeguFuncs.Permisos.ValidarNombreRepetido(tomado, db.Context));
            Assert.Contains("from segu_usuarios_grupo", db.Last.Sql);
            // The name being validated is passed as parameter T0.
            Assert.Equal("ANA", db.Last.Parms["T0"]);
            await Over(db, () => SeguFuncs.Permisos.ValidarNombreRepetido(libre, db.Context));

            Assert.True(tomado.HasError(Errors.SEGURIDAD_NombreUsuarioYaExiste));
            Assert.False(libre.HasError(Errors.SEGURIDAD_NombreUsuarioYaExiste));
        }

        [Fact]
        public async Task Checking_a_ticket_authorizes_it_and_an_unknown_ticket_is_refused()
        {
            // The primary-key list is static and shared by all tests, so the segu_Tickets key is
            // added under a lock and only if it is missing.
            lock (DapperModel._PrimaryKeys)
                if (!DapperModel._PrimaryKeys.Any(k => k.TableName == nameof(segu_Tickets)))
                    DapperModel._PrimaryKeys.Add(new DapperEntityProperty(nameof(segu_Tickets), nameof(segu_Tickets.TicketId)));
            var db = new RecordingConnection().Answer("TicketId", 5m);
            bool existe = false, desconocido = true;

            await Over(db, async () => existe = await SeguFuncs.CheckTicket(5, db.Context));
            // Last is captured here because the second check records commands of its own.
            var update = db.Last;
            await Over(db, async () => desconocido = await SeguFuncs.CheckTicket(6, db.Context));

            Assert.True(existe);
            Assert.Equal("update segu_Tickets set TicketState = @TicketState where TicketId = @TicketId", update.Sql);
            Assert.Equal((int)EvvaRex.Modelos.Shared.Enums.TicketState.Authorized, update.Parms["TicketState"]);
            Assert.False(desconocido);
            // For an unknown ticket, the last command recorded must not be an update.
            Assert.DoesNotContain("update", db.Last.Sql);
        }

        [Fact]
        public async Task The_default_third_party_is_the_one_numbered_zero_and_is_read_once()
        {
            var db = new RecordingConnection().Answer("NumIdContrato", 77m);

            var primero = await TerceroFuncs.GetTerceroPorDefectoAsync(db.Context);
            var segundo = await TerceroFuncs.GetTerceroPorDefectoAsync(db.Context);

            Assert.Equal(77m, primero.NumIdContrato);
            Assert.Same(primero, segundo);
            // Both calls return the same instance and only one command is logged, so the second
            // read comes from a cache.
            Assert.Single(db.Log);
            Assert.Contains("from Merlin_Contratos", db.Last.Sql);
            Assert.Contains("(NumContratoNumero=@T0)", db.Last.Sql);
            // The value is converted so the check holds whatever numeric type the parameter is
            // boxed as. The default third party is contract number 0.
            Assert.Equal(0m, System.Convert.ToDecimal(db.Last.Parms["T0"]));
        }

        [Fact]
        public async Task A_user_without_a_contract_is_not_looked_up_as_already_linked()
        {
            var db = new RecordingConnection();
            // The extended properties exist but hold no contract, so no lookup should run.
            var usuario = new segu_usuarios_grupo { Segu_Usuarios_PropiedadesExtendidas = new Segu_Usuarios_PropiedadesExtendidas() };
            var validar = typeof(SeguFuncs.Permisos).GetMethod("ValidarTerceroYaAsociado", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

            await Over(db, () => (Task)validar.Invoke(null, new object[] { usuario, db.Context }));

            // No command at all may be recorded, and the already-linked error must not be set.
            Assert.Empty(db.Log);
            Assert.False(usuario.HasError(Errors.SEGURIDAD_TerceroYaLigadoUsuarioOtra));
        }

        [Fact]
        public void A_stored_address_and_its_search_give_the_same_key()
        {
            var normalizador = new NormalizarDireccion();
            // Search and storage must produce the same structured address, or a stored address
            // could not be found by searching the same text.
            Assert.Equal(normalizador.TransformarDireccion("Calle 12A", PropositoNormalizarDireccion.Busqueda).DireccionEstructurada,
                normalizador.TransformarDireccion("Calle 12A", PropositoNormalizarDireccion.Almacenar).DireccionEstructurada);
        }
    }
}
