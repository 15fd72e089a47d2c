/*
 * Keeps each user's preferences in the EvvaRex_PreferenciasUsuario table and mirrors them in the
 * shared Preferencias list, which GetParmsList fills once on first use. SetMenuValue counts how
 * often each menu option is used. The typed SetValue overloads all pass through one private worker
 * that stores the value in exactly one of five typed columns, first in the cache and then in the
 * database. The file also loads or creates per-module company parameters, which can save
 * themselves on every property change. It lists sedes with their module parameters and works out
 * the next sede id.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace EvvaRex.BussinessObjects
{
    public static partial class Funcs
    {
        /// <summary>
        /// Counts one more use of a menu option for the current user. The row is found by
        /// MenuOption and user, inserted with IntValue 1 on first use and incremented afterwards,
        /// and the cached copy is then brought into line.
        /// </summary>
        public static async Task SetMenuValue(int idMenu, DapperContext context)
        {

            using (var dpCx = Cx.Clone(context))
            {
                // Both sides are trimmed and lowercased before they are compared, so a stored user
                // "User1 " matches the current name "user1".
                string query = "select * from EvvaRex_PreferenciasUsuario " +
                   "   where MenuOption = @MenuOption and LOWER(LTRIM(RTRIM(Usuario))) = @Usuario ";
                var menuPreference = (await dpCx.QueryAsync<EvvaRex_PreferenciasUsuario>(query,
                    new { MenuOption = idMenu, Usuario = dpCx.UserName.ToLower().Trim() })).FirstOrDefault();
                if (menuPreference == null)
                {
                    menuPreference = new EvvaRex_PreferenciasUsuario
                    {
                        Usuario = dpCx.UserName,
                        IdPreferencia = 1,
                        TipoDatoPreferencia = "I",
                        NumValue = null,
                        StringValue = null,
                        BitValue = null,
                        DateValue = null,
                        IntValue = 1,
                        MenuOption = idMenu
                    };
                    await dpCx.InsertAsync(menuPreference);
                }
                else
                {
                    // A null count stays null; otherwise it goes up by one (3 becomes 4). Only the
                    // IntValue column is written back.
                    menuPreference.IntValue = menuPreference.IntValue == null ? null : menuPreference.IntValue += 1;
                    await context.UpdateAsync(menuPreference, menuPreference.GetMemberNames(x => x.IntValue));
                }
                // Loads the cache if it is still empty. The cached entry is then matched by
                // MenuOption alone, so GetMenuPreferencesAsync returns the new count without
                // querying again.
                await GetParmsList(context);
                var preferenciaLocal = Preferencias.Where(x => x.MenuOption == idMenu).FirstOrDefault();
                if (preferenciaLocal == null)
                {
                    Preferencias.Add(menuPreference);
                }
                else
                {
                    preferenciaLocal.IntValue = menuPreference.IntValue;
                }
            }

        }
        public static async Task SetValue(PreferenciasUsuarioEnum idPreferencia, int value, DapperContext context)
        {
            await SetValue(idPreferencia, value, "I", context);
        }
        public static async Task SetValue(PreferenciasUsuarioEnum idPreferencia, decimal value, DapperContext context)
        {
            await SetValue(idPreferencia, value, "N", context);
        }
        public static async Task SetValue(PreferenciasUsuarioEnum idPreferencia, string value, DapperContext context)
        {
            await SetValue(idPreferencia, value, "S", context);
        }
        public static async Task SetValue(PreferenciasUsuarioEnum idPreferencia, bool value, DapperContext context)
        {
            await SetValue(idPreferencia, value, "B", context);
        }
        public static async Task SetValue(PreferenciasUsuarioEnum idPreferencia, DateTime value, DapperContext context)
        {
            await SetValue(idPreferencia, value, "D", context);
        }
        /// <summary>
        /// Finds the cached preference by IdPreferencia. If none exists, it builds a row, adds it
        /// to the cache and inserts it. Otherwise it reads the stored row again, sets all five
        /// value columns and updates only those columns. Any exception is turned into a
        /// notification and is not rethrown, so callers never see a failure.
        /// </summary>
        private async static Task SetValue(PreferenciasUsuarioEnum idPreferencia, object value, string constanteTipoDato, DapperContext context)
        {
            await GetParmsList(context);
            using (var dpCx = Cx.Clone(context))
            {
                try
                {
                    var preferencia = Preferencias.Where(x => x.IdPreferencia == (int)idPreferencia).FirstOrDefault();
                    if (preferencia == null)
                    {
                        preferencia = new EvvaRex_PreferenciasUsuario
                        {
                            Usuario = context.UserName,
                            IdPreferencia = (int)idPreferencia,
                            TipoDatoPreferencia = constanteTipoDato,
                            NumValue = constanteTipoDato == "N" ? decimal.Parse(value.ToString()) : null,
                            StringValue = constanteTipoDato == "S" ? (string)value : null,
                            BitValue = constanteTipoDato == "B" ? (bool?)value : null,
                            DateValue = constanteTipoDato == "D" ? (DateTime?)value : null,
                            IntValue = constanteTipoDato == "I" ? (int?)value : null
                        };
                        Preferencias.Add(preferencia);
                        await dpCx.InsertAsync(preferencia);
                    }
                    else
                    {
                        // The enum is copied into a plain int local so the query expression
                        // compares against an int.
                        int intIdPreferencia = (int)idPreferencia;
                        var PreferenciaAlmacenada = await dpCx.Select<EvvaRex_PreferenciasUsuario>().WithNoLock().Where(x =>
                        x.Usuario == dpCx.UserName && x.IdPreferencia == intIdPreferencia).FirstOrDefaultAsync();
                        // Every column except the one named by the type code is set to null, so
                        // only one typed column is filled after each write.
                        preferencia.NumValue = constanteTipoDato == "N" ? (decimal?)value : null;
                        preferencia.StringValue = constanteTipoDato == "S" ? (string)value : null;
                        preferencia.BitValue = constanteTipoDato == "B" ? (bool?)value : null;
                        preferencia.DateValue = constanteTipoDato == "D" ? (DateTime?)value : null;
                        preferencia.IntValue = constanteTipoDato == "I" ? (int?)value : null;

                        // The new values are copied onto the freshly read row, and that row is the
                        // one sent to UpdateAsync. The cache entry already holds the same values.
                        PreferenciaAlmacenada.NumValue = preferencia.NumValue;
                        PreferenciaAlmacenada.StringValue = preferencia.StringValue;
                        PreferenciaAlmacenada.BitValue = preferencia.BitValue;
                        PreferenciaAlmacenada.DateValue = preferencia.DateValue;
                        PreferenciaAlmacenada.IntValue = preferencia.IntValue;
                        // The member list limits the UPDATE to the five value columns, so the
                        // user, the id and the type code are left as stored.
                        await dpCx.UpdateAsync(PreferenciaAlmacenada, PreferenciaAlmacenada.GetMemberNames(g => new { g.NumValue, g.StringValue, g.BitValue, g.DateValue, g.IntValue }));
                    }
                }
                catch (Exception ex)
                {

                    // The notification is keyed by "user.preference". Its description is replaced
                    // with the exception message, and two lines are added: the preference name,
                    // then the user name. It is then set to an error state and marked for deletion
                    // with the argument 5 before being saved.
                    await LocalNotificationFuncs.SaveChangesAsync(
                        LocalNotificationFuncs.ChangeToErrorAndMarkToDelete(
                            LocalNotificationFuncs.AddNewLineToDescription(
                                LocalNotificationFuncs.AddNewLineToDescription(
                                    LocalNotificationFuncs.ChangeDescriptionTo(
                                        LocalNotificationFuncs.Get(Notification.ChangeSettingsFailedDueToInvalidOperation, context.UserName + "." + idPreferencia.ToString(), context), ex.Message),
                                    idPreferencia.ToString()), context.UserName), 5), null);
                }

            }
        }
        /// <summary>
        /// Fills the list only while it is null. After that, every later call returns at once and
        /// reuses the list as loaded, with rows whose Usuario equals the connection's UserName
        /// exactly.
        /// </summary>
        private async static Task GetParmsList(DapperContext context)
        {
            if (Preferencias == null)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    Preferencias = (await dpCx.Select<EvvaRex_PreferenciasUsuario>().WithNoLock()
                        .Where(x => x.Usuario == dpCx.UserName).ToListAsync<EvvaRex_PreferenciasUsuario>());
                }
            }
        }

        /// <summary>
        /// Rows with MenuOption greater than zero are the menu-usage counters written by
        /// SetMenuValue. Other preferences are filtered out.
        /// </summary>
        public static async Task<List<EvvaRex_PreferenciasUsuario>> GetMenuPreferencesAsync(DapperContext context)
        {
            await GetParmsList(context);
            List<EvvaRex_PreferenciasUsuario> preferenciasUsuarios = Preferencias.Where(x => x.MenuOption > 0).ToList();
            return preferenciasUsuarios;
        }

        /// <summary>
        /// Gets the company parameters for a module from the cache. If there are none, it inserts a
        /// default row whose company id comes from the cached "IntIdEmpresa" parameter. Only Normal
        /// mode attaches the module record and the handlers that save changes. Other modes return a
        /// plain object whose edits are never written back.
        /// </summary>
        public async static Task<Merlin_ParametrosEmpresa_x_Modulo> GetParametroEmpresaxModuloAsync(Modules modulo, ModoProcesamiento modo, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            var existe = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)modulo, dpCx, true);

            if (existe == null)
            {
                var intIdEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", dpCx, false);
                existe = new Merlin_ParametrosEmpresa_x_Modulo()
                {
                    IntIdEmpresa = intIdEmpresa,
                    IntIdModulo = (int)modulo,
                    StrUsuarioCrea = dpCx.UserName,
                    DatFechaCrea = DateTime.Now,
                    BitCapturarMoneda = false,
                    IntNumeroCopias = 1,
                    StrNombreCopias = String.Empty,
                    BitBrowseFormat = false,
                    BitImprimirComplemento = false,
                    StrDocumentoComplemento = String.Empty,
                    TxtConsolidationScript = String.Empty,
                    BitCapturaCentrosDeCostos = false,
                    ImprimirAlConfirmar = true
                };

                await dpCx.InsertAsync(existe);
            }
            if (modo == ModoProcesamiento.Normal)
            {
                existe.Merlin_Modulos = await Cache.GetAsync<Merlin_Modulos>(existe.IntIdModulo, context, false);

                // Each property change on the module checks Update permission in NoThrow mode and
                // returns quietly when it is denied. Otherwise it writes only the changed column
                // through a new clone of the connection.
                existe.Merlin_Modulos.PropertyChanged += async (sender, e) =>
                {
                    if (sender is Merlin_Modulos m)
                    {
                        if (!await SeguFuncs.AuthorizeAsync(m, SecurityFlags.Update, AuthorizeMode.NoThrow, context)) return;
                        using var dpCx2 = Cx.Clone(context);
                        await dpCx2.UpdateAsync(m, e.PropertyName);
                    }
                };

                existe.PropertyChanged += async (sender, e) =>
                {
                    if (sender is Merlin_ParametrosEmpresa_x_Modulo m)
                    {
                        // The flags Agregar and Update are combined into one mask for this check.
                        // The changed property is then written alone.
                        if (!await SeguFuncs.AuthorizeAsync(m, SecurityFlags.Agregar | SecurityFlags.Update, AuthorizeMode.NoThrow, context)) return;
                        using var dpCx2 = Cx.Clone(context);
                        // The captured existe is written here; it is the same object as the sender
                        // that the handler tested.
                        await dpCx2.UpdateAsync(existe, e.PropertyName);
                    }
                };
            }
            return existe;
        }

        /// <summary>
        /// Obtiene una preferencia que tenga un tipo de preferencia
        /// específico y que además tenga el
        /// Pref Key especificado
        /// </summary>
        /// <param name="tipoPref">
        /// Tipo de la preferencia a Obtener
        /// </param>
        /// <param name="prefKey">
        /// Pref key de la preferencia
        /// </param>
        /// <param name="context"></param>
        /// <returns></returns>
        private async static Task<EvvaRex_PreferenciasUsuario> GetPreferenceByPrefKeyAsync(
            PreferenciasUsuarioEnum tipoPref, string prefKey, DapperContext context)
        {
            // Matches on preference type, PrefKey and the exact user name, and returns null when
            // no row fits.
            using var dpCx = Cx.Clone(context);
            int prefMod = (int)tipoPref;
            return await
                dpCx.Select<EvvaRex_PreferenciasUsuario>()
                .Where(x => x.IdPreferencia == prefMod
                && x.PrefKey == prefKey
                && x.Usuario == context.UserName)
                .FirstOrDefaultAsync<EvvaRex_PreferenciasUsuario>();
        }

        /// <summary>
        /// Returns every sede with its module parameters attached. Each parameter also gets its
        /// module and document type, which come from the cache rather than a join. An empty table
        /// returns an empty list at once. Each sede adds one query plus two cache lookups per
        /// parameter.
        /// </summary>
        public async static Task<List<EvvaRex_Sedes>> GetAllSedesAsync(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var sedesCount = await dpCx.Select<EvvaRex_Sedes>().ToListAsync();
            if (sedesCount.Count() == 0) return [];

            var sedes = await dpCx.Select<EvvaRex_Sedes>().ToListAsync();

            foreach (var sede in sedes)
            {
                var parametros = await dpCx.Select<EvvaRex_Sedes_Parametros_x_Modulo>().Where(x => x.IdSede == sede.Id).ToListAsync();
                // The spread expression copies the query results into the sede's collection
                // property.
                sede.EvvaRex_Sedes_Parametros_x_Modulo = [.. parametros];
                foreach (var parametro in sede.EvvaRex_Sedes_Parametros_x_Modulo)
                {
                    parametro.Merlin_Modulos = await Cache.GetAsync<Merlin_Modulos>(parametro.IntIdmodulo, dpCx);
                    parametro.Merlin_TiposDocumentos = await Cache.GetAsync<Merlin_TiposDocumentos>(parametro.IntIdDocumento, dpCx);
                }
            }
            return sedes;
        }

        public async static Task<EvvaRex_Sedes> GetSedeAsync(int id, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // Returns null when no sede has the given id.
            return await context.Select<EvvaRex_Sedes>().Where(x => x.Id == id).FirstOrDefaultAsync();
        }

        /// <summary>
        /// The new id is the highest existing id plus one, or 1 when the table is empty. For
        /// example, ids 1, 2 and 5 give 6.
        /// </summary>
        public async static Task<int> GetNewId(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // The count is read synchronously. When it is zero the method returns 1 and skips the
            // MAX query.
            var counter = dpCx.SelectCount<EvvaRex_Sedes>().FirstOrDefault<int>();
            if (counter == 0) return 1;

            var idMax = await dpCx.SelectMax<EvvaRex_Sedes>(s => s.Id).FirstOrDefaultAsync<int>();

            return idMax + 1;
        }
    }
}
