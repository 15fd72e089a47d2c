using System.Collections.Concurrent;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// The outcome of the sends that run in the background (FaceFuncs.GetSendBillSyncTask), under the
    /// guid of the client that asked for each one, for that client to collect.
    /// </summary>
    public static class EquisServer
    {
        public static ConcurrentDictionary<string, EstadoProceso> Responses { get; } = new ConcurrentDictionary<string, EstadoProceso>();
    }
}
