/*
 * Agent that looks for documents missing from the accounts-receivable ledger and applies them. Its
 * first diagnose step loads those documents from AgentInfo.StartReferenceDate onward, keeps them
 * in Documentos and, only if there are any, queues RepairDocumentosSinCartera. The repair applies
 * each stored document and adds its final id to the notification. The notification is saved at the
 * end with an explanation.
 */
using Dapper;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.Cartera;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Agents
{
    public class CarteraAgent : BaseAgent
    {
        public CarteraAgent()
        {
            // The steps run in this order through BaseAgent.DiagnoseAsync.
            DiagnoseTasks = new List<Func<Task>>()
            {
                DiagnosticarDocumentosSinCarteraAsync, // M1: Revisar si hay documentos sin cartera
                DiagnosticarRecibosDeCajaDescuadrados // M2: Revisar si hay recibos de caja descuadrados
            };
        }

        /// <summary>
        /// Filled by the diagnose step and read by the repair step; it stays null when no documents
        /// were found.
        /// </summary>
        List<AgentDocumentosSinCartera> Documentos { get; set; }

        private async Task DiagnosticarDocumentosSinCarteraAsync()
        {
            using (DapperContext dpCx = Cx.Clone((DapperContext)Context))
            {
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(AgentNotification, "Revisando el documento en la dian."));
                var docs = await CarteraFuncs.GetDocumentosSinCarterasAsync(AgentInfo.StartReferenceDate, Context as DapperContext);

                // The repair is queued only when at least one document was found, so Documentos is
                // set before the repair reads it.
                if (docs.Count >0)
                {
                    Documentos = docs;
                    this.RepairTasks.Add(RepairDocumentosSinCartera);
                }
            }
        }

        private async Task RepairDocumentosSinCartera()
        {
            // Returns early, saving a message that all is well, when RepairTasks is empty.
            if (RepairTasks.Count ==0)
            {
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(AgentNotification, "Todo bien por acá!!! Todos tus documentos están aplicados en cartera."));
                return;
            }

            foreach (var doc in Documentos)
            {
                try
                {
                    // The document's id is added to the description before it is applied; the
                    // description is saved only after the loop.
                    LocalNotificationFuncs.AddToDescription(AgentNotification, doc.StrIdDocumentoFinal);
                    var docHeader = await EngineFuncs.GetDocHeaderByIdAsync(doc.StrIdDocumento, Context as DapperContext);
                    // The module comes from the document header's IntIdModulo, cast to Modules.
                    await CarteraFuncs.AplicarDocumentoEnCarteraAsync(docHeader.StrIdDocumento, (Modules)docHeader.IntIdModulo, Context as DapperContext);
                }
                catch (Exception ex)
                {
                    // A failed document is recorded as an inconsistency and its id is added again,
                    // and the loop goes on with the next one.
                    LocalNotificationFuncs.AddToDescription(LocalNotificationFuncs.AddInconsistences(AgentNotification, ex), doc.StrIdDocumentoFinal);
                }
            }
            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddToDescription(AgentNotification, "Estos documentos no estaban en cartera. Pero note preocupes ya los incluimos por ti y estaremos revisando constatemente mientras nuestros desarrolladores trabajan para corregir el problema.\r\nPor que pasa esto?\r\n1. Reproceso que termina con errores. \r\n2. Reproceso de cartera interrumpido antes de finalizar.\r\n3. Fallos electricos mientras se confirma un documento. \r\n4. Fallos electricos mientras se anula un documento."));
        }

        public async Task DiagnosticarRecibosDeCajaDescuadrados()
        {
        }
    }
}
