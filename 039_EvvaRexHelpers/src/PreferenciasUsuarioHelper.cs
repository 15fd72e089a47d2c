/*
 * Keeps the current user's preference rows in a shared static list and reads and writes them, one
 * typed value per preference id. The list is loaded without change tracking the first time the
 * class is used. Reads come from that list, and the typed GetValue overloads write the default
 * back when nothing is stored. Writes go through a fresh context: they either insert a new row and
 * add it to the list, or update the stored row and its cached copy. SetMenuValue keeps a per-menu
 * usage counter in the same table.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Helpers
{
    public static class PreferenciasUsuarioHelper
    {
        /// <summary>
        /// Runs once, on first use of the class, so the list holds only the rows for whatever
        /// Credentials.usuario is at that moment.
        /// </summary>
        static PreferenciasUsuarioHelper()
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                // AsNoTracking means the cached entities are detached, so the write methods must
                // attach or re-query them in their own context.
                Preferencias = context.EvvaRex_PreferenciasUsuario.AsNoTracking()
                    .Where(x => x.Usuario == Credentials.usuario)
                    .ToList();
            }
        }

        /// <summary>
        /// This is the shared cache read by every method here, and it is publicly settable.
        /// GetParmsList reloads it only when it is null.
        /// </summary>
        public static List<EvvaRex_PreferenciasUsuario> Preferencias { get; set; }

        /// <summary>
        /// Returns the column chosen by the row's type code, boxed, or null when the id has no
        /// cached row or the code is not one of N, I, S, B, D.
        /// </summary>
        public static object GetValue(PreferenciasUsuarioEnum idPreferencia)
        {
            var Preferencia = Preferencias.Where(x => x.IdPreferencia == (int)idPreferencia).FirstOrDefault();
            if (Preferencia != null)
            {
                switch (Preferencia.TipoDatoPreferencia)
                {
                    case "N": return Preferencia.NumValue;
                    case "I": return Preferencia.IntValue;
                    case "S": return Preferencia.StringValue;
                    case "B": return Preferencia.BitValue;
                    case "D": return Preferencia.DateValue;
                    default: return null;
                }
            }
            return null;
        }

        /// <summary>
        /// The stored row must hold a bool. If it holds another boxed type, the unboxing cast
        /// throws InvalidCastException. A null result, such as a missing row or an empty column,
        /// causes the default to be persisted before it is returned.
        /// </summary>
        public static async Task<bool> GetValue(PreferenciasUsuarioEnum idPreferencia, bool defValue)
        {
            var tmpVal = (bool?)GetValue(idPreferencia);
            if (tmpVal == null)
            {
                await SetValue(idPreferencia, defValue);
                return defValue;
            }
            return (bool)tmpVal;
        }

        /// <summary>
        /// Same pattern as the bool overload. For example, with no row and defValue 10, a row with
        /// type "I" and IntValue 10 is inserted and 10 is returned.
        /// </summary>
        public static async Task<int> GetValue(PreferenciasUsuarioEnum idPreferencia, int defValue)
        {
            var tmpVal = (int?)GetValue(idPreferencia);
            if (tmpVal == null)
            {
                await SetValue(idPreferencia, defValue);
                return defValue;
            }
            return (int)tmpVal;
        }

        public static async Task<System.DateTime> GetValue(PreferenciasUsuarioEnum idPreferencia, System.DateTime defValue)
        {
            var tmpVal = (System.DateTime?)GetValue(idPreferencia);
            if (tmpVal == null)
            {
                await SetValue(idPreferencia, defValue);
                return defValue;
            }
            return (System.DateTime)tmpVal;
        }

        public static async Task<decimal> GetValue(PreferenciasUsuarioEnum idPreferencia, decimal defValue)
        {
            var tmpVal = (decimal?)GetValue(idPreferencia);
            if (tmpVal == null)
            {
                await SetValue(idPreferencia, defValue);
                return defValue;
            }
            return (decimal)tmpVal;
        }

        public static async Task SetMenuValue(int idMenu)
        {
            // The context comes from Credentials.Db and is disposed at the end of this block, so
            // the saved entity is detached afterwards.
            using (var context = Credentials.Db)
            {
                // The user is matched case-insensitively and with whitespace trimmed here, unlike
                // the exact match used by the other queries.
                var preferenciasUsuario = await context.EvvaRex_PreferenciasUsuario.Where(x => x.MenuOption == idMenu
                    && x.Usuario.ToLower().Trim() == Credentials.usuario.ToLower().Trim()).FirstOrDefaultAsync();
                if (preferenciasUsuario == null)
                {
                    // The first visit to a menu creates a row whose counter starts at 1.
                    preferenciasUsuario = new EvvaRex_PreferenciasUsuario
                    {
                        Usuario = Credentials.usuario,
                        IdPreferencia = 1,
                        TipoDatoPreferencia = "I",
                        NumValue = null,
                        StringValue = null,
                        BitValue = null,
                        DateValue = null,
                        IntValue = 1,
                        MenuOption = idMenu
                    };
                    context.Entry(preferenciasUsuario).State = System.Data.Entity.EntityState.Added;
                }
                else
                {
                    // An existing row counts one more visit. For example, IntValue 4 is saved as
                    // 5.
                    preferenciasUsuario.IntValue = preferenciasUsuario.IntValue + 1;
                    // Only IntValue is marked modified, so the UPDATE writes just that column.
                    context.Entry(preferenciasUsuario).Property(p => p.IntValue).IsModified= true;
                }
                await context.SaveChangesAsync();
                // This guarantees the list is non-null before the local copy is synced.
                await GetParmsList();

                // The cache is kept in line with the database without reloading it. A missing
                // cached row gets the saved entity, and an existing one gets the new count.
                var preferenciaLocal = Preferencias.Where(x => x.MenuOption == idMenu).FirstOrDefault();
                if (preferenciaLocal == null)
                {
                    Preferencias.Add(preferenciasUsuario);
                }
                else preferenciaLocal.IntValue = preferenciasUsuario.IntValue;

            }
        }

        /// <summary>
        /// The typed overloads pick the type code that the general SetValue uses to decide which
        /// column to fill.
        /// </summary>
        public static async Task SetValue(PreferenciasUsuarioEnum idPreferencia, int value)
        {
            await SetValue(idPreferencia, value, "I");
        }
        public static async Task SetValue(PreferenciasUsuarioEnum idPreferencia, decimal value)
        {
            await SetValue(idPreferencia, value, "N");
        }
        public static async Task SetValue(PreferenciasUsuarioEnum idPreferencia, bool value)
        {
            await SetValue(idPreferencia, value, "B");
        }
        public static async Task SetValue(PreferenciasUsuarioEnum idPreferencia, System.DateTime value)
        {
            await SetValue(idPreferencia, value, "D");
        }

        /// <summary>
        /// The value must match constanteTipoDato. The casts below throw if, for example, "I" is
        /// passed with a non-int value.
        /// </summary>
        public static async Task SetValue(PreferenciasUsuarioEnum idPreferencia, object value, string constanteTipoDato)
        {
            // This makes sure the list is loaded before it is searched.
            await GetParmsList();
            using (var context = Credentials.Db)
            {
                var preferencia = Preferencias.Where(x => x.IdPreferencia == (int)idPreferencia).FirstOrDefault();
                // Rows are found in the cache, not the database, so a row missing from the cache
                // is inserted as new.
                if (preferencia == null)
                {
                    preferencia = new EvvaRex_PreferenciasUsuario()
                    {
                        Usuario = Credentials.usuario,
                        IdPreferencia = (int)idPreferencia,
                        TipoDatoPreferencia = constanteTipoDato,
                        NumValue = constanteTipoDato == "N" ? (decimal?)decimal.Parse(value.ToString()) : null,
                        StringValue = constanteTipoDato == "S" ? (string)value : null,
                        BitValue = constanteTipoDato == "B" ? (bool?)value : null,
                        DateValue = constanteTipoDato == "D" ? (System.DateTime?)value : null,
                        IntValue = constanteTipoDato == "I" ? (int?)value : null
                    };

                    // The new row enters the cache before the save, so it stays cached even if
                    // SaveChanges throws.
                    Preferencias.Add(preferencia);

                    context.Entry(preferencia).State = System.Data.Entity.EntityState.Added;
                    context.SaveChanges();
                }
                else
                {
                    // The stored row is re-queried because the cached copy is not tracked by this
                    // context.
                    EvvaRex_PreferenciasUsuario PreferenciaAlmacenada = await context.EvvaRex_PreferenciasUsuario.Where(
                           x => x.Usuario == Credentials.usuario
                            && x.IdPreferencia == (int)idPreferencia).FirstOrDefaultAsync();

                    // Every value column other than the one for the type code is cleared. For
                    // example, setting bool true leaves BitValue true and the other four columns
                    // null.
                    preferencia.NumValue = constanteTipoDato == "N" ? (decimal?)value : null;
                    preferencia.StringValue = constanteTipoDato == "S" ? (string)value : null;
                    preferencia.BitValue = constanteTipoDato == "B" ? (bool?)value : null;
                    preferencia.DateValue = constanteTipoDato == "D" ? (System.DateTime?)value : null;
                    preferencia.IntValue = constanteTipoDato == "I" ? (int?)value : null;

                    // Only the five value columns are copied. TipoDatoPreferencia keeps its stored
                    // code.
                    PreferenciaAlmacenada.NumValue = preferencia.NumValue;
                    PreferenciaAlmacenada.StringValue = preferencia.StringValue;
                    PreferenciaAlmacenada.BitValue = preferencia.BitValue;
                    PreferenciaAlmacenada.DateValue = preferencia.DateValue;
                    PreferenciaAlmacenada.IntValue = preferencia.IntValue;
                    context.Entry(PreferenciaAlmacenada).State = System.Data.Entity.EntityState.Modified;
                    await context.SaveChangesAsync();
                }
            }
        }

        private static async Task GetParmsList()
        {
            // This reloads only when the list has been set to null. Otherwise the existing cache,
            // including rows added locally, is kept.
            if (Preferencias == null)
            {
                using (var context = Credentials.Db)
                {
                    Preferencias = await context.EvvaRex_PreferenciasUsuario.Where(x => x.Usuario == Credentials.usuario).ToListAsync();
                }
            }
        }

        public static async Task<List<EvvaRex_PreferenciasUsuario>> GetMenuPreferencesAsync()
        {
            await GetParmsList();
            // Menu-counter rows are those with MenuOption above zero. ToList returns a new list,
            // but it holds the same cached entity objects.
            var preferenciasUsuarios = Preferencias.Where(x => x.MenuOption > 0).ToList();
            return preferenciasUsuarios;
        }
    }
}
