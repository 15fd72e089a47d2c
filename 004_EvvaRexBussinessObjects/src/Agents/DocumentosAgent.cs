/*
 * Registers three diagnose tasks. One checks billing resolutions that are close to expiring, using
 * document usage statistics. One checks the digital signature certificate. One clears outgoing
 * notifications and resends electronic documents. Each task uses its own clone of the agent's
 * Dapper context.
 */
namespace EvvaRex.BussinessObjects.Agents
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Tools.Dapper;
    using Modelos.Shared.Admin;
    using CacheInfo;
    using Notifications;
    using Seguridad;

    public class DocumentosAgent : BaseAgent
    {
        public DocumentosAgent() : base()
        {
            DiagnoseTasks = new List<Func<Task>>
            {
                DiagnosticarResolucionesFacturacion,
                DiagnosticarEstadoFirmaDigital,
                MantenimientoTareas
            };
        }

        /// <summary>
        /// Deletes outgoing notifications, then resends electronic documents from
        /// AgentInfo.StartReferenceDate onward. Any exception is swallowed, so a failure here
        /// raises no notification.
        /// </summary>
        async Task MantenimientoTareas()
        {
            try
            {
                using (var dpCx = Cx.Clone((DapperContext)Context))
                {
                    await Tasks.TaskFuncs.EliminarNotificacionesSalidaAsync(dpCx);
                    await Tasks.TaskFuncs.ReenviarDocsElectronicosAsync(AgentInfo.StartReferenceDate, dpCx);
                }
            }
            catch (Exception)
            {
            }
        }

        async Task DiagnosticarEstadoFirmaDigital()
        {
            using (var dpCx = Cx.Clone((DapperContext)Context))
            {
                // The same EstadoProceso is passed to both the certificate load and the
                // validation, so both calls record into one status object.
                var estado = new Modelos.Shared.Base.EstadoProceso();
                var cert = await Seguridad.SeguFuncs.FirmaDigital.Get509Certificate2Async(estado, dpCx);
                await Seguridad.SeguFuncs.FirmaDigital.ValidarFirmaAsync(cert, dpCx, estado);
            }
        }


        async Task DiagnosticarResolucionesFacturacion()
        {
            using (var dpCx = Cx.Clone((DapperContext)Context))
            {
                var fechaBase = DateTime.Now;
                // The look-back window uses AgentInfo.TamLote as a number of days. A TamLote of 30
                // gives statistics from 30 days before now.
                var fecha = fechaBase.AddDays((double)(-1 * AgentInfo.TamLote));
                var estadistica = await TipoDocFuncs.GetEstadistica(fecha, dpCx);
                var model = new EstadisticasUsoDocumentosModel()
                {
                    EstadisiticasUso = estadistica,
                };
                await TipoDocFuncs.RevisarResolucionesProximasAVencer(model, dpCx);
            }
        }
    }
}
