/*
 * Exercises the static login state of Credentials, plus the security, search and inconsistency
 * logic of the transactional base classes, through small test subclasses. A static constructor
 * logs in once with a trusted connection to an unreachable address. Permisos then overwrites the
 * cached permission list by reflection, so each test sets exactly the grants it checks. The
 * security tests rely on attributes: on a class marked IsSecured, a method carrying
 * SecurityOptions is denied unless an allowed permission row has the same module and name, while a
 * class without IsSecured allows it.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using SecurityFlags = EvvaRex.Modelos.Shared.Security.SecurityFlags;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Tests;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using Xunit;

namespace EvvaRex.Tests.Transaccional
{
    /// <summary>
    /// Module "Caja" is the value that permission rows must carry in ObpNombre for this class's
    /// option and flag to be granted.
    /// </summary>
    [IsSecured("Caja", SecurityModules.Tesoreria, "Caja*Movimientos de caja")]
    [SecurityFlag("Caja", "Sedes*Administrar sedes", SecurityFlags.AdministrarSedes)]
    public class CajaBindable : EvvaRexBindable
    {
        /// <summary>
        /// Permission lookups match ObjNombre against the name given here, "Anular", which is why
        /// the tests grant rows with that name.
        /// </summary>
        [SecurityOptions("Caja", "Anular*Anula un movimiento", nameof(Anular), true)]
        public bool Anular() => IsAllowed();

        /// <summary>
        /// Carries no SecurityOptions, so it is allowed even when the permission list is empty.
        /// </summary>
        public bool Consultar() => IsAllowed();
    }

    /// <summary>
    /// Has the same option as CajaBindable.Anular but sits on a class without IsSecured, to show
    /// that the check passes without any grant.
    /// </summary>
    public class SinSeguridadVM : EvvaRexViewModelBase
    {
        [SecurityOptions("Caja", "Anular*Anula un movimiento", nameof(Anular), true)]
        public bool Anular() => IsAllowed();
    }

    /// <summary>
    /// These empty subclasses expose base class behaviour for the search-predicate and
    /// inconsistency tests.
    /// </summary>
    public class BusquedaPrueba : EvvaRex.Modelos.Transaccional.Busquedas.BusquedaBase { }

    public class PantallaPrueba : EvvaRexBase { }

    /// <summary>
    /// Credentials is static: every test that sets its state runs in this one class.
    /// </summary>
    public class CredentialsTests
    {
        // No server listens there, and the short timeout makes a connection attempt fail at once.
        private const string Servidor = "127.0.0.1,1;Connect Timeout=1";

        /// <summary>
        /// Runs once before the first test of the class, so every test finds the user "cajero"
        /// logged in whether or not it logs in itself.
        /// </summary>
        static CredentialsTests()
        {
            // The trusted login grants an empty permission list without querying any server.
            Credentials.PerformTrustedConnection(Servidor, "EvvaRex", "EvvaRexArch", "cajero", null);
        }

        /// <summary>
        /// Replaces the whole private static list rather than adding to it; calling it with no
        /// arguments leaves no grant at all.
        /// </summary>
        private static void Permisos(params segu_vw_permisos_net[] permisos)
        {
            typeof(Credentials).GetField("_PermissionsList", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new List<segu_vw_permisos_net>(permisos));
        }

        [Fact]
        public void A_debug_connection_fills_every_mask_of_the_entity_string()
        {
            // The arguments go name, user, password, server, database, archive database, as the
            // assertions below show.
            var cs = Credentials.BuildConnectionString(new DebugConnection("n", "usr", "pw", "srv", "db1", "arch"));
            Assert.Contains("data source=srv;initial catalog=db1;", cs);
            Assert.Contains("user id=usr;password=pw;", cs);
            // Every masked placeholder in the template must have been replaced.
            Assert.DoesNotContain("****", cs);
        }

        [Fact]
        public void A_trusted_login_uses_integrated_security_and_a_password_login_does_not()
        {
            // Logs in again so the assertions do not depend on what an earlier test left in the
            // static state.
            Credentials.PerformTrustedConnection(Servidor, "EvvaRex", "EvvaRexArch", "cajero", null);
            Assert.True(Credentials.TrustedConnection);
            Assert.Contains("data source=" + Servidor + ";initial catalog=EvvaRex;Integrated Security=True", Credentials.connectionString);
            Assert.Contains("initial catalog=EvvaRexArch;Integrated Security=True", Credentials.connectionStringArchivos);

            // Switches the archive string to a SQL login with the given user and password.
            Credentials.SetContextArchivos("srv", "arch", "usr", "pw");
            Assert.Contains("Integrated Security=False;persist security info=True;user id=usr;password=pw;", Credentials.connectionStringArchivos);
        }

        [Fact]
        public void Contexts_come_configured_as_asked()
        {
            // DbNoDetectChanges turns off automatic change detection, and DbTimeout sets a command
            // timeout of 0, which in ADO.NET means no limit.
            using (var db = Credentials.DbNoDetectChanges)
                Assert.False(db.Configuration.AutoDetectChangesEnabled);
            using (var db = Credentials.DbTimeout())
                Assert.Equal(0, db.Database.CommandTimeout);
        }

        [Fact]
        public async Task A_login_that_cannot_open_a_connection_is_reported()
        {
            // Servidor cannot be reached, so the check returns a state with inconsistencies
            // instead of throwing.
            var estado = await Credentials.CheckCredentials("cajero", "clave");
            Assert.True(estado.TieneInconsistencias);
        }

        [Fact]
        public void Secured_methods_and_flags_need_an_allowed_permission_of_their_module()
        {
            var caja = new CajaBindable();
            // With no grants, the secured option and the flag are denied while the unmarked
            // Consultar is allowed.
            Permisos();
            Assert.False(caja.Anular());
            Assert.False(caja.IsAllowed(SecurityFlags.AdministrarSedes));
            Assert.True(caja.Consultar());

            // The second row names the flag but under module "Otro", so only Anular becomes
            // allowed.
            Permisos(new segu_vw_permisos_net { ObpNombre = "Caja", ObjNombre = "Anular", oGrAllowed = true },
                     new segu_vw_permisos_net { ObpNombre = "Otro", ObjNombre = nameof(SecurityFlags.AdministrarSedes), oGrAllowed = true });
            Assert.True(caja.Anular());
            Assert.False(caja.IsAllowed(SecurityFlags.AdministrarSedes));

            // A matching row with oGrAllowed false denies the method again.
            Permisos(new segu_vw_permisos_net { ObpNombre = "Caja", ObjNombre = "Anular", oGrAllowed = false });
            Assert.False(caja.Anular());
        }

        [Fact]
        public void A_search_key_becomes_a_where_clause_by_its_type()
        {
            var busqueda = new BusquedaPrueba { KeyField = "StrCodigo" };
            // Strings are quoted with inner single quotes doubled, decimal and short values go
            // unquoted, and a long is rejected with InvalidCastException.
            Assert.Equal("StrCodigo='O''Neil'", busqueda.ConstruirPredicado("O'Neil"));
            Assert.Equal("StrCodigo=12", busqueda.ConstruirPredicado(12m));
            Assert.Equal("StrCodigo=7", busqueda.ConstruirPredicado((short)7));
            Assert.Throws<System.InvalidCastException>(() => busqueda.ConstruirPredicado(7L));
        }

        [Fact]
        public void Inconsistencies_wait_until_one_is_shown_and_a_critical_one_is_always_shown()
        {
            var pantalla = new PantallaPrueba();
            // A warning marked NoProcesar is only queued and does not set Alertar.
            pantalla.ReportarInconsistencia("Caja", "sin saldo", TipoInconsistencia.Advertencia, NoProcesar: true);
            Assert.False(pantalla.Alertar);

            // A critical one sets Alertar, and the report then holds both queued messages, while
            // Estado is still expected to show no inconsistencies.
            pantalla.ReportarInconsistencia("Caja", "caja cerrada", TipoInconsistencia.Critica, NoProcesar: true);
            Assert.True(pantalla.Alertar);
            Assert.Contains("sin saldo", pantalla.ReporteInconsistencias);
            Assert.Contains("caja cerrada", pantalla.ReporteInconsistencias);
            Assert.False(pantalla.Estado.TieneInconsistencias);
        }

        [Fact]
        public void A_class_not_marked_secured_allows_its_methods()
        {
            // The list is emptied on purpose, so any allow here can only come from the missing
            // IsSecured attribute.
            Permisos();
            Assert.True(new SinSeguridadVM().Anular());
        }
    }
}
