/*
 * Manages two kinds of per-user data held in database tables. The first is a message queue: this
 * instance subscribes under MessengerGuid, keeps its subscription row renewed, drains its queued
 * messages into the in-process Messenger, and CleanMessenger purges stale rows. The second is user
 * preferences, stored as EvvaRex_PreferenciasUsuario rows that carry one typed column chosen by a
 * one-letter code. Reads go through the static Preferencias list, most of them after awaiting
 * GetParmsList, and writes go to the database first and then to that list or through
 * Cache.CleanCache. Print settings are kept as JSON preferences and notification profiles as
 * comma-separated enum numbers; most methods work on a Cx.Clone of the given DapperContext that is
 * disposed when done.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Security;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data;
using System.Drawing.Imaging;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;
using Enums = EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Linq;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Seguridad;
using static EvvaRex.Modelos.Shared.Base.Messaging.Messenger;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.BussinessObjects
{
    public static partial class Funcs
    {

        /// <summary>
        /// Removes the queued messages of one subscriber, and only when a
        /// Messenger_SuscriptoresActivos row with that GUID exists; an unknown GUID does nothing.
        /// The subscriber row itself stays until CleanMessenger expires it.
        /// </summary>
        public static async Task DarDeBajaSuscriptor(string suscriptorID, DapperContext context)
        {

            using (var dpCx = Cx.Clone(context))
            {
                Messenger_SuscriptoresActivos s = new Messenger_SuscriptoresActivos();
                var tmpUsuario = await dpCx.Select<Messenger_SuscriptoresActivos>().Where(s.WhereClause(x => x.GuidSuscriptor == (suscriptorID))).FirstOrDefaultAsync();
                if (tmpUsuario != null)
                {
                    var cmd = "delete from Messenger_ColaDeMensajes where GuidSuscriptor = @GuidSuscriptor";
                    await dpCx.ExecuteAsync(cmd, new { GuidSuscriptor = suscriptorID });
                }
            }
        }

        /// <summary>
        /// Keeps this instance's subscription alive. It finds the row for MessengerGuid, registers
        /// it first through RegistrarSuscriptor when missing, then stamps FechaRenovacion.
        /// CleanMessenger drops rows not renewed within 120 seconds, so this has to be called more
        /// often than that.
        /// </summary>
        public static async Task<Messenger_SuscriptoresActivos> RenewSuscription(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var miSuscripcion = await dpCx.Select<Messenger_SuscriptoresActivos>().Where(p => p.GuidSuscriptor == MessengerGuid).FirstOrDefaultAsync();
                if (miSuscripcion == null)
                {
                    await RegistrarSuscriptor(dpCx);
                    // Re-reads after registering, so the returned object is the stored row.
                    miSuscripcion = await dpCx.Select<Messenger_SuscriptoresActivos>().Where(p => p.GuidSuscriptor == MessengerGuid).FirstOrDefaultAsync();
                }
                
                // The timestamp comes from SrvFuncs.NowOnServerAsync on the same connection, and
                // CleanMessenger compares it against GETDATE().
                miSuscripcion.FechaRenovacion = await DataRepository.SrvFuncs.NowOnServerAsync(dpCx);
                try
                {
                    // Only FechaRenovacion is written. A failed update is swallowed, and the row
                    // is still returned with the new time set in memory.
                    await dpCx.UpdateAsync(miSuscripcion, miSuscripcion.GetMemberNames(p => p.FechaRenovacion));
                }
                catch (Exception)
                {
                }
               
                return miSuscripcion;
            }
        }

        /// <summary>
        /// Drains this instance's queue. Each stored JSON FullMessage is rebroadcast through
        /// Messenger.Default, by token when it carries one and by event type otherwise, and then
        /// its row is deleted. Returns false when reading or dispatching throws; messages handled
        /// before the failure are already sent and deleted, and the rest stay queued for the next
        /// call or for CleanMessenger's 30-second purge.
        /// </summary>
        public static async Task<bool> ListenMyMessages(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                try
                {
                    var MyMessages = await dpCx.Select<Messenger_ColaDeMensajes>().WithNoLock().Where(x => x.GuidSuscriptor == MessengerGuid).ToListAsync();
                    foreach (Messenger_ColaDeMensajes message in MyMessages)
                    {
                        FullMessage tmpMessage = JsonConvert.DeserializeObject<FullMessage>(message.Message);
                        if (tmpMessage.Token.IsNullOrEmptyOrWhiteSpace()) Default.Send(tmpMessage.Message, tmpMessage.EventType);
                        else Default.Send(tmpMessage.Message, tmpMessage.Token);
                        // A failed delete is ignored, so that message stays queued and is
                        // dispatched again on the next call if it is still there.
                        try
                        {
                            await dpCx.DeleteAsync(message);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
                catch (System.Exception)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Purges in one SQL batch: queued messages whose FechaProgramado is more than 30 seconds
        /// old, and subscribers whose FechaRenovacion is more than 120 seconds old or was never
        /// set. For example, a subscriber renewed 121 seconds ago is removed, while one renewed 120
        /// seconds ago stays. Returns true whenever the batch runs; a SQL error propagates instead.
        /// </summary>
        public static async Task<bool> CleanMessenger(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                await dpCx.ExecuteAsync("delete from Messenger_ColaDeMensajes where DATEDIFF(SECOND,FechaProgramado , GETDATE())> 30 delete from Messenger_SuscriptoresActivos where DATEDIFF(SECOND,FechaRenovacion,GETDATE() ) > 120 or FechaRenovacion is null");
            }
            return true;
        }

        /// <summary>
        /// In-memory preference rows shared by every caller of these static methods. Lookups filter
        /// it by IdPreferencia and PrefKey, and UpdatePreferenceByKeyAsync adds or replaces entries
        /// after each database write. It must already hold a list before GetPreferenceByKeyAsync
        /// runs, because that method reads it without awaiting GetParmsList.
        /// </summary>
        public static List<EvvaRex_PreferenciasUsuario> Preferencias { get; set; }

        /// <summary>
        /// True when the global print entry (type RPT, key PreferenciaGlobal) holds a non-blank
        /// string.
        /// </summary>
        public static async Task<bool> IsGlobalPrintPreferenceSet(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                string existe = await GetPreferenceByKeyAsync<string>(PreferenciasUsuarioEnum.RPT, "PreferenciaGlobal", context);
                return !existe.IsNullOrEmptyOrWhiteSpace();
            }
        }

        /// <summary>
        /// Resolution order is the format's own RPT entry, then the PreferenciaGlobal entry, then a
        /// fresh PrintSettings. Only a null result moves on to the next step.
        /// </summary>
        public static async Task<PrintSettings> GetPrintPreferencesAsync(string formatId, DapperContext context)
        {
            // A null formatId means the global entry; a non-null one is trimmed, so " F1 " looks
            // up "F1".
            formatId = formatId?.Trim() ?? "PreferenciaGlobal";
            string actual = await GetPreferenceByKeyAsync<string>(PreferenciasUsuarioEnum.RPT, formatId, context) ??
                            await GetPreferenceByKeyAsync<string>(PreferenciasUsuarioEnum.RPT, "PreferenciaGlobal", context);

            PrintSettings preferences = actual == null
                ? new PrintSettings()
                : JsonConvert.DeserializeObject<PrintSettings>(actual);
            return preferences;
        }

        /// <summary>
        /// When no global entry exists yet, the first save of any format also seeds
        /// PreferenciaGlobal with the same settings, so later formats without their own entry fall
        /// back to it. Both values are stored as JSON text.
        /// </summary>
        public static async Task SavePrintPreferencesAsync(string formatId, PrintSettings preferences, DapperContext context)
        {
            string prefGlobal = await GetPreferenceByKeyAsync<string>(PreferenciasUsuarioEnum.RPT, "PreferenciaGlobal", context);
            if (prefGlobal == null) await UpdatePreferenceByKeyAsync(PreferenciasUsuarioEnum.RPT, "PreferenciaGlobal", JsonConvert.SerializeObject(preferences), context);
            await UpdatePreferenceByKeyAsync(PreferenciasUsuarioEnum.RPT, formatId, JsonConvert.SerializeObject(preferences), context);
        }

        /// <summary>
        /// Looks in Preferencias first and asks GetPreferenceByPrefKeyAsync only on a miss. A found
        /// row is converted with Value&lt;T&gt;; defaultValue is returned when neither source
        /// yields a row.
        /// </summary>
        private static async Task<T> GetPreferenceByKeyAsync<T>(PreferenciasUsuarioEnum tipoPref, string prefKey, DapperContext context, T defaultValue = default)
        {
            using (var dpCx = Cx.Clone(context))
            {
                int prefMod = (int)tipoPref;
                EvvaRex_PreferenciasUsuario preferencia = Preferencias.Where(x => x.IdPreferencia == prefMod && x.PrefKey == prefKey).FirstOrDefault();
                if (preferencia == null) preferencia = await GetPreferenceByPrefKeyAsync(tipoPref, prefKey, context);
                return preferencia != null ? preferencia.Value<T>() : defaultValue;
            }
        }

        /// <summary>
        /// Upserts one keyed preference. A row flagged Nuevo gets its type code from T and is
        /// inserted. An existing row keeps its stored type code, so value is converted to that
        /// type: for example, the string "12" becomes IntValue 12 on an "I" row. The database write
        /// comes first, so a failing insert or update leaves Preferencias unchanged.
        /// </summary>
        public static async Task UpdatePreferenceByKeyAsync<T>(PreferenciasUsuarioEnum tipoPref, string prefKey, T value, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var myPref = await GetPreferenceRowAsync(tipoPref, prefKey, context);
                if (myPref.Nuevo)
                {
                    myPref.TipoDatoPreferencia = ObtenerNotacionTipo<T>();
                    SavePreferenceValue(myPref, value);
                    await dpCx.InsertAsync(myPref);
                    Preferencias.Add(myPref);
                }
                else
                {
                    SavePreferenceValue(myPref, value);
                    await dpCx.UpdateAsync(myPref);
                    // Replaces the cached entry rather than editing it. When no cached entry
                    // matches, Remove(null) does nothing and the row is simply added.
                    var old = Preferencias.FirstOrDefault(x => x.IdPreferencia == (int)myPref.IdPreferencia && x.PrefKey == prefKey);
                    Preferencias.Remove(old);
                    Preferencias.Add(myPref);
                }
            }
        }

        /// <summary>
        /// Writes value into the column the row's type code names (I, N, S or C, B, D) and clears
        /// the others, as SetValue does.
        /// </summary>
        private static void SavePreferenceValue<T>(EvvaRex_PreferenciasUsuario pref, T value)
        {
            string tipo = pref.TipoDatoPreferencia;
            // An unknown or null code leaves all five columns null. A value that cannot be
            // converted, such as "abc" on an "I" row, makes the Convert call throw before anything
            // is stored.
            pref.IntValue = tipo == "I" ? Convert.ToInt32(value) : null;
            pref.NumValue = tipo == "N" ? Convert.ToDecimal(value) : null;
            pref.StringValue = tipo == "S" || tipo == "C" ? Convert.ToString(value) : null;
            pref.BitValue = tipo == "B" ? Convert.ToBoolean(value) : null;
            pref.DateValue = tipo == "D" ? Convert.ToDateTime(value) : null;
        }

        /// <summary>
        /// A user with no profiles gets the default one (on screen), stored as CreateNotificationProfile does.
        /// </summary>
        private static async Task<List<Modelos.Shared.CentroDeNotificaciones.NotificationProfile>> GetDefaultNotificationProfiles(DapperContext context)
        {
            // Persists OnScreen first, so the next read finds a stored setting instead of taking
            // this path again.
            await CreateNotificationProfile(context);
            return new List<Modelos.Shared.CentroDeNotificaciones.NotificationProfile> { Modelos.Shared.CentroDeNotificaciones.NotificationProfile.OnScreen };
        }

        /// <summary>
        /// Reads the PerfilesNotificacion setting as comma-separated numbers and casts each one to
        /// NotificationProfile; for example, "1,3" gives profiles 1 and 3, and numbers outside the
        /// enum are cast unchecked. A blank or missing setting yields the OnScreen default, which
        /// is also stored.
        /// </summary>
        public static async Task<List<Modelos.Shared.CentroDeNotificaciones.NotificationProfile>> GetNotificationProfiles(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                string profiles = await GetUserSettingByType<string>(PreferenciasUsuarioEnum.PerfilesNotificacion, context);
                if (profiles.IsNullOrEmptyOrWhiteSpace())
                {
                    // El usuario no ha configurado nada, asigno el por defecto.
                    return await GetDefaultNotificationProfiles(dpCx);
                }

                var lstProfiles = new List<Modelos.Shared.CentroDeNotificaciones.NotificationProfile>();
                List<int> intProfiles = profiles.ComaSepToNumList<int>();
                foreach (int item in intProfiles)
                {
                    lstProfiles.Add((Modelos.Shared.CentroDeNotificaciones.NotificationProfile)item);
                }
                return lstProfiles;
            }
        }

        /// <summary>
        /// Stores the number of OnScreen, as text, as the user's only notification profile, then
        /// calls Cache.CleanCache on the same context.
        /// </summary>
        public static async Task CreateNotificationProfile(DapperContext context)
        {
            await SetValue(PreferenciasUsuarioEnum.PerfilesNotificacion, ((int)Modelos.Shared.CentroDeNotificaciones.NotificationProfile.OnScreen).ToString(), context);
            Cache.CleanCache(context);
        }

        /// <summary>
        /// Saves the chosen profiles once authorization with Ver, Insertar and Modificar under
        /// AuthorizeMode.Or succeeds. When it fails, nothing is saved and no error is added here.
        /// An empty list records NOTIFICACIONES_PerfilRequerido in vld.EstadoValidar and stops.
        /// </summary>
        public static async Task SaveNotificationProfiles(IValidable vld, List<Modelos.Shared.CentroDeNotificaciones.NotificationProfile> profiles, DapperContext context)
        {
            bool isAuthorized = await Seguridad.SeguFuncs.AuthorizeAsync(vld,
                                                                         SecurityFlags.Ver |
                                                                         SecurityFlags.Insertar |
                                                                         SecurityFlags.Modificar, AuthorizeMode.Or, context);
            if (isAuthorized)
            {
                vld.EstadoValidar.HandleError(profiles.Count == 0, Errors.NOTIFICACIONES_PerfilRequerido);
                if (profiles.Count == 0) return;

                // Each profile is stored as its enum number, and StringListToString joins them
                // into the text that GetNotificationProfiles later splits with ComaSepToNumList.
                var strProfiles = new List<string>();
                foreach (var profile in profiles)
                {
                    strProfiles.Add(((int)profile).ToString());
                }
                await SetValue(PreferenciasUsuarioEnum.PerfilesNotificacion, strProfiles.StringListToString(), context);
                Cache.CleanCache(context);                
            }
        }

        /// <summary>
        /// Awaits GetParmsList first. A non-blank key is trimmed and handed to
        /// GetPreferenceByPrefKeyAsync. A null or blank key picks the first cached row of that type
        /// whose PrefKey is null or empty, or returns null when there is none.
        /// </summary>
        public static async Task<EvvaRex_PreferenciasUsuario> GetPreferenceRowAsync(PreferenciasUsuarioEnum tipo, string prefKey, DapperContext context)
        {
            await GetParmsList(context);
            int prefMod = (int)tipo;
            string key = string.IsNullOrWhiteSpace(prefKey) ? null : prefKey.Trim();
            if (key != null)
            {
                return await GetPreferenceByPrefKeyAsync(tipo, key, context);
            }
            return Preferencias.Where(x => x.IdPreferencia == prefMod && string.IsNullOrEmpty(x.PrefKey)).FirstOrDefault();
        }

        /// <summary>
        /// Builds an unsaved row for a type and key, choosing the type code from the runtime type
        /// of value. Any other type falls to "S" as text: a long 5 becomes "5", and a double is
        /// formatted in the current culture. No "C" code is produced here.
        /// </summary>
        public static EvvaRex_PreferenciasUsuario BuildPreferenceSnapshot(PreferenciasUsuarioEnum tipo, string prefKey, object value)
        {
            EvvaRex_PreferenciasUsuario p = new EvvaRex_PreferenciasUsuario
            {
                IdPreferencia = (int)tipo,
                PrefKey = prefKey
            };

            switch (value)
            {
                case int intValue:
                    p.TipoDatoPreferencia = "I";
                    p.IntValue = intValue;
                    break;
                case bool booleanValue:
                    p.TipoDatoPreferencia = "B";
                    p.BitValue = booleanValue;
                    break;
                case decimal decimalValue:
                    p.TipoDatoPreferencia = "N";
                    p.NumValue = decimalValue;
                    break;
                case DateTime dateValue:
                    p.TipoDatoPreferencia = "D";
                    p.DateValue = dateValue;
                    break;
                default:
                    p.TipoDatoPreferencia = "S";
                    p.StringValue = Convert.ToString(value);
                    break;
            }

            return p;
        }

        /// <summary>
        /// Returns the first cached row with that IdPreferencia, whatever its PrefKey, converted
        /// via Value&lt;T&gt;, or default(T) when there is none.
        /// </summary>
        public static async Task<T> GetUserSettingByType<T>(PreferenciasUsuarioEnum idPreferencia, DapperContext context)
        {
            await GetParmsList(context);
            EvvaRex_PreferenciasUsuario preferencia = Preferencias.Where(x => x.IdPreferencia == (int)idPreferencia).FirstOrDefault();
            return preferencia == null ? default : preferencia.Value<T>();
        }

        /// <summary>
        /// When the stored value is already a T, it is returned directly; otherwise
        /// Convert.ChangeType is tried, so an IntValue of 5 read as string gives "5". Only
        /// InvalidCastException is caught, giving default(T), as when the column is null and T is a
        /// value type. A FormatException, such as "abc" read as int, propagates.
        /// </summary>
        public static T Value<T>(this EvvaRex_PreferenciasUsuario parametro)
        {
            object valueAux = parametro.GetVal();

            if (valueAux is T)
            {
                return (T)valueAux;
            }
            else
            {
                try
                {
                    return (T)Convert.ChangeType(valueAux, typeof(T));
                }
                catch (InvalidCastException)
                {
                    return default(T);
                }
            }
        }

        /// <summary>
        /// Returns the column named by the type code. "C" and "S" both read StringValue, and an
        /// unknown or null code gives null.
        /// </summary>
        public static object GetVal(this EvvaRex_PreferenciasUsuario parametro)
        {

            switch ((string)parametro.TipoDatoPreferencia)
            {
                case "N":
                    {
                        return parametro.NumValue;
                    }

                case "I":
                    {
                        return parametro.IntValue;
                    }

                case "C":
                    {
                        return parametro.StringValue;
                    }

                case "S":
                    {
                        return parametro.StringValue;
                    }

                case "B":
                    {
                        return parametro.BitValue;
                    }

                case "D":
                    {
                        return parametro.DateValue;
                    }

                default:
                    {
                        return null;
                    }

            }



        }

        /// <summary>
        /// Does the same lookup as GetUserSettingByType but returns the boxed column without
        /// conversion. This switch has no "C" case, so a "C" row yields null here, whereas GetVal
        /// returns its StringValue.
        /// </summary>
        public static async Task<object> GetPreferenceValue(PreferenciasUsuarioEnum idPreferencia, DapperContext context)
        {
            await GetParmsList(context);
            EvvaRex_PreferenciasUsuario preferencia = Preferencias.Where(x => x.IdPreferencia == (int)idPreferencia).FirstOrDefault();
            if (preferencia != null)
            {
                switch (preferencia.TipoDatoPreferencia)
                {
                    case "N":
                        {
                            return preferencia.NumValue;
                        }

                    case "I":
                        {
                            return preferencia.IntValue;
                        }

                    case "S":
                        {
                            return preferencia.StringValue;
                        }

                    case "B":
                        {
                            return preferencia.BitValue;
                        }

                    case "D":
                        {
                            return preferencia.DateValue;
                        }
                }
            }

            return null;
        }

        #region primitivos

        /// <summary>
        /// Returns the stored bool. When there is no row or its column is null, it stores defValue
        /// through SetValue and returns it. The cast unboxes exactly, so a row holding another
        /// type, such as an int, throws InvalidCastException.
        /// </summary>
        public static async Task<bool> GetPreferenceValue(PreferenciasUsuarioEnum idPreferencia, bool defValue, DapperContext context)
        {
            object val = await GetPreferenceValue(idPreferencia, context);
            bool? tmpVal = (bool?)val;
            if (!tmpVal.HasValue)
            {
                await SetValue(idPreferencia, defValue, context);
                return defValue;
            }
            return tmpVal.Value;
        }


        /// <summary>
        /// Follows the same pattern for int: the stored value must be a boxed int, and a missing
        /// value writes and returns defValue.
        /// </summary>
        public static async Task<int> GetPreferenceValue(PreferenciasUsuarioEnum idPreferencia, int defValue, DapperContext context)
        {
            object val = await GetPreferenceValue(idPreferencia, context);
            int? tmpVal = (int?)val;
            if (!tmpVal.HasValue)
            {
                await SetValue(idPreferencia, defValue, context);
                return defValue;
            }

            return tmpVal.Value;
        }


        /// <summary>
        /// The DateTime version, named GetValue: it needs a DateValue row, and writes defValue when
        /// the value is absent.
        /// </summary>
        public static async Task<DateTime> GetValue(PreferenciasUsuarioEnum idPreferencia, DateTime defValue, DapperContext context)
        {
            object val = await GetPreferenceValue(idPreferencia, context);
            DateTime? tmpVal = (DateTime?)val;
            if (!tmpVal.HasValue)
            {
                await SetValue(idPreferencia, defValue, context);
                return defValue;
            }

            return tmpVal.Value;
        }


        /// <summary>
        /// The decimal version: an "I" row's int is not widened to decimal, and the unbox throws
        /// instead.
        /// </summary>
        public static async Task<decimal> GetValue(PreferenciasUsuarioEnum idPreferencia, decimal defValue, DapperContext context)
        {
            object val = await GetPreferenceValue(idPreferencia, context);
            decimal? tmpVal = (decimal?)val;
            if (!tmpVal.HasValue)
            {
                await SetValue(idPreferencia, defValue, context);
                return defValue;
            }
            return tmpVal.Value;
        }
        #endregion
    }
}
