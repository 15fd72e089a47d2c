/*
 * Keeps a static in-memory copy of the settings table, loaded on the first lookup, and returns
 * each setting's value from the column its type code selects.
 */
using EvvaRex.Soa.Models.Server;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization.Formatters;
using System.Threading.Tasks;

namespace EvvaRex.Soa.Licencing
{
    public static class SettingsHandler
    {
        /// <summary>
        /// Stays null until LoadSettings finishes; GetSettingValue never reloads it once filled.
        /// </summary>
        private static List<EvvaRex_SoaSettings> SettingsCache { get; set; }

        public static async Task<object> GetSettingValue(string settingName)
        {
            object returnObj = null;
            if (SettingsCache == null)
            {
                await LoadSettings();
            }
            if(SettingsCache!=null)
            {
                // An absent name yields null, and duplicate names resolve to the first loaded row.
                var setting = SettingsCache.Where(x => x.IdParametro == settingName).FirstOrDefault();
                if (setting != null)
                {
                    // A row with Tipo "B" returns BitValue; an unrecognised code leaves the result
                    // null.
                    switch(setting.Tipo)
                    {
                        case "N":
                            returnObj = setting.NumValue;
                            break;
                        case "B":
                            returnObj = setting.BitValue;
                            break;
                        case "D":
                            returnObj = setting.DatValue;
                            break;
                        case "T":
                            returnObj = setting.TextValue;
                            break;
                    }
                }
            }
            return returnObj;
        }

        public static async Task LoadSettings()
        {
            using (var context = new EvvaRex_SOA_CustomersEntities())
            {
                 // Replaces the whole cache with every settings row, so calling again refreshes
                 // it.
                 SettingsCache = await context.EvvaRex_SoaSettings.ToListAsync();
            }
        }

    }
}
