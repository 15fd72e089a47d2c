/*
 * Wraps locking and unlocking of a Merlin_BR_Mesas location as extension methods. Each runs on a
 * cloned Dapper context and publishes the location on the "OnUbicacionChanged" topic only when the
 * operation succeeds, so subscribers hear about real state changes only.
 */
using HotChocolate.Subscriptions;
using EvvaRex.BussinessObjects.BloqueoDeObjetos;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;

namespace EvvaRex.WebApi.LocalHost.Resolvers.Abh
{
    public static class AbhLockHelper
    {
        /// <summary>
        /// Returns what GetLockAsync reports. When no validable is passed, the location itself
        /// collects the validation state.
        /// </summary>
        public static async Task<bool> BloquearUbicacionAsync(
            this Merlin_BR_Mesas ubicacion,
            ITopicEventSender eventSender,
            DapperContext context,
            IValidable? validable = null)
        {
            // Clone gives this call its own context, which is disposed when the method returns.
            using var dpCx = Clone(context);
            var bloqueada = await ubicacion.GetLockAsync(validable ?? ubicacion, dpCx);
            if (bloqueada)
            {
                await eventSender.SendAsync("OnUbicacionChanged", ubicacion);
            }

            return bloqueada;
        }

        public static async Task<bool> DesbloquearUbicacionAsync(
            this Merlin_BR_Mesas ubicacion,
            ITopicEventSender eventSender,
            DapperContext context)
        {
            // A fresh Validable receives the outcome of ReleaseLock. Its IsValid then decides both
            // whether the event is sent and what the method returns.
            var validable = new Validable();
            using var dpCx = Clone(context);
            await LockManagerExtensions.ReleaseLock(validable, ubicacion, dpCx);
            if (validable.IsValid)
            {
                await eventSender.SendAsync("OnUbicacionChanged", ubicacion);
            }

            return validable.IsValid;
        }
    }
}
