using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Logging;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// What the business layer reads and raises through a DapperContext: company parameters (read
    /// as Cache.GetParm reads them) and the notifications for every profile of the notification
    /// centre.
    /// </summary>
    public static class ContextExtensions
    {
        /// <summary>
        /// The company parameter of that name (an enum member or a string gives the name); the
        /// default value when it cannot be read.
        /// </summary>
        public static T GetParm<T>(this DapperContext context, object nombreParm, T defaultValue)
        {
            try { return Cache.GetParm<T>(nombreParm.ToString(), context); }
            catch (Exception) { return defaultValue; }
        }

        public static GlobalNotifications GlobalLocalNotifications(this DapperContext context) => new(context);

        /// <summary>
        /// Clock number of the employee: the one a shift of the list already holds, else the one
        /// stored on the employee's shifts.
        /// </summary>
        public static decimal GetNumReloj(this List<Merlin_Terceros_TurnosxTercero> turnos, decimal idTercero, DapperContext context)
        {
            var reloj = turnos?.FirstOrDefault(t => t.NumIdTercero == idTercero && t.NumReloj != 0)?.NumReloj;
            return reloj ?? context.Query<decimal>(
                "select top 1 NumReloj from Merlin_Terceros_TurnosxTercero where NumIdTercero = @idTercero and NumReloj <> 0",
                new { idTercero }).FirstOrDefault();
        }

        /// <summary>
        /// Adds to the physical count's snapshot the stock that these items hold in the count's
        /// warehouse (every lot summed; 0 for an item without stock): each row is stored with the
        /// context's transaction and the progress moves on.
        /// </summary>
        public static async Task Include(this DapperContext context, EngineInventarioFisico inv, List<decimal> items)
        {
            var saldos = (await context.QueryAsync<Modelos.Shared.Transaccional.Merlin_INV_MaestroInventarios>(
                "select * from Merlin_INV_MaestroInventarios where IntIdBodega = @IntIdBodega and NumIdConcepto in @items",
                new { inv.Header.IntIdBodega, items })).ToList();
            foreach (var idItem in items)
            {
                var saldo = saldos.Where(s => s.NumIdConcepto == idItem).ToList();
                var cantidad = saldo.Sum(s => s.NumCantidad);
                var total = saldo.Sum(s => s.NumCostoPromedioTotal);
                var fila = new Merlin_Inv_InventarioFisico_Instantanea
                {
                    NumIdInventarioFisico = inv.Header.NumIdInventarioFisico,
                    NumIdConcepto = idItem,
                    NumCantidad = cantidad,
                    NumCostoUnitario = cantidad == 0 ? saldo.FirstOrDefault()?.NumCostoPromedioUnitario ?? 0 : total / cantidad,
                    NumCostoTotal = total
                };
                await context.InsertAsync(fila);
                inv.Instantanea.Add(fila);
                inv.Progreso.ActualizarProgreso();
            }
        }

        /// <summary>
        /// Adds what was done to the activities log rows of the authorizations that the model holds
        /// (its tickets), after the detail they were requested with.
        /// </summary>
        public static void LogTransaccion(this BaseModel model, DapperContext context, string detalle)
        {
            using var dpCx = Cx.Clone(context);
            foreach (var ticket in model.Tickets)
                dpCx.Execute("update EvvaRex_Log_Actividades set Detail = concat(Detail, ' ', @detalle) where RequestId = @RequestId",
                    new { detalle, ticket.RequestId });
        }

        /// <summary>
        /// Logs an exception caught in a process (where it happened, what was being done) and
        /// throws it again when rethrow is set.
        /// </summary>
        public static void Manage(this Exception ex, bool rethrow, string origen, string descripcion, DapperContext context)
        {
            Logger.Error($"{origen} {descripcion} ({context?.DatabaseName})".Trim());
            Logger.Error(ex);
            if (rethrow) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
        }
    }

    /// <summary>
    /// Generic messages of the notification centre, for every profile, raised with one context. Each
    /// message is loaded or created (and stored) as its task; the caller saves the changes.
    /// </summary>
    public class GlobalNotifications
    {
        readonly DapperContext context;

        public GlobalNotifications(DapperContext context) => this.context = context;

        NotificationInfo Message(string message) => Notification.GenericMessage.Get(message, context);

        public NotificationInfo Information(string message) => Message(message).ChangeToEnded();

        public NotificationInfo Warning(string message) => Message(message).AddCautionStamp();

        public NotificationInfo Error(string message, Exception ex = null)
        {
            var info = Message(message).ChangeToError();
            return ex == null ? info : info.AddInconsistences(ex);
        }
    }
}
