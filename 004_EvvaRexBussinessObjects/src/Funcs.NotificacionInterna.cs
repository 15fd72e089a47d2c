/*
 * An internal-notification check plus two small helpers on the shared Funcs class.
 * CheckInternalNotify first awaits CreateNotificationProfile. It then loads the Merlin_Tasks rows
 * whose Maquina is "InternalNotify", rewrites any Usuario that fails IsOnlyNumbers, clears the
 * shared cache and returns a profile list. A private helper writes a generic value into the typed
 * slot of a user preference, and an enum lists install kinds.
 */
using Dapper;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    public static partial class Funcs
	{
        public static async System.Threading.Tasks.Task<System.Collections.Generic.List<EvvaRex.Modelos.Shared.CentroDeNotificaciones.NotificationProfile>> CheckInternalNotify(EvvaRex.Tools.Dapper.DapperContext dpCx)
        {
            // The returned list always holds just the InternalNotify profile, whatever the tasks
            // contain.
            System.Collections.Generic.List<EvvaRex.Modelos.Shared.CentroDeNotificaciones.NotificationProfile> lst = new System.Collections.Generic.List<EvvaRex.Modelos.Shared.CentroDeNotificaciones.NotificationProfile>()
            {
                EvvaRex.Modelos.Shared.CentroDeNotificaciones.NotificationProfile.InternalNotify
            };
            await EvvaRex.BussinessObjects.Funcs.CreateNotificationProfile(dpCx);

            System.Collections.Generic.List<Merlin_Tasks> tareas = await dpCx
                .Select<Merlin_Tasks>()
                .Where(x => x.Maquina == "InternalNotify")
                .ToListAsync();

            foreach (var tarea in tareas) {
                // A non-numeric Usuario is replaced by "1", and only the Usuario column is passed
                // to UpdateAsync, so the rest of the row is not written back.
                if (!tarea.Usuario.IsOnlyNumbers()) {
                    tarea.Usuario = "1";
                    await dpCx.UpdateAsync(tarea, "Usuario");
                }
            }

            // Runs only after every task update has been awaited.
            EvvaRex.BussinessObjects.CacheInfo.Cache.CleanCache(dpCx);
            return lst;
        }

        private static void AsignarValorPreferencia<T>(EvvaRex_PreferenciasUsuario pref, T value)
        {
            // Only the field matching the TipoDatoPreferencia code (N, S, B, D or I) gets the
            // converted value and the other four are set to null, so an unknown code leaves all
            // five null. A value that Convert cannot turn into the target type throws here.
            pref.NumValue = pref.TipoDatoPreferencia == "N" ? Convert.ToDecimal((object)value) : (decimal?)null;
            pref.StringValue = pref.TipoDatoPreferencia == "S" ? Convert.ToString((object)value) : null;
            pref.BitValue = pref.TipoDatoPreferencia == "B" ? Convert.ToBoolean((object)value) : (bool?)null;
            pref.DateValue = pref.TipoDatoPreferencia == "D" ? Convert.ToDateTime((object)value) : (DateTime?)null;
            pref.IntValue = pref.TipoDatoPreferencia == "I" ? Convert.ToInt32((object)value) : (int?)null;
        }

		public enum InstallType
		{
			WebView2,
			EdgeChromiumBeta,
			EdgeChromiumCanary,
			EdgeChromiumDev,
			NotInstalled
		}
	}
}
