using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Sends the adjustments of a payroll test set (FaceFuncs.HabilitacionNomina): each employee's support document, already sent,
        /// is replaced by its adjustment; the employees whose identity number is in dontSendIds are skipped.
        /// </summary>
        public static async Task SendNominaIndividualDeAjusteAsync(IValidable validable, List<FACENominaInfo> nominaTotal, List<string> dontSendIds, DapperContext context, Ambiente ambiente)
        {
            dontSendIds = dontSendIds ?? new List<string>();
            foreach (var nomina in nominaTotal)
            {
                if (!dontSendIds.Contains(nomina.Tercero.NumeroDocumentoIdentidad.Trim()))
                    await SendNominaIndividualDeAjusteAsync(nomina, TipoNotaAjusteNomina.Reemplazar, nomina.Doc.StrIdDocumento, context, ambiente);
            }
        }

        /// <summary>
        /// A payroll document may be sent when it can be generated, or when its only inconsistency is that DIAN
        /// already has it; otherwise its notification shows the inconsistencies and turns to error.
        /// </summary>
        static async Task<bool> EnviarNominaIndividual_ValidacionesAsync(FACENominaInfo info, NotificationInfo notification, DapperContext dpCx)
        {
            if (await info.SePuedeGenerarDocumento() || await ManageIfAlreadySendedError(info, notification))
                return true;
            await LocalNotificationFuncs.SaveChangesAsync(notification.AddInconsistences(info.EstadoValidar).ChangeToError());
            return false;
        }

        /// <summary>
        /// Internal tests (FACE_InternalTestsEvvaRex): the payroll document is built, signed and sent to DIAN's
        /// test environment instead of the production one, through the same queue row.
        /// </summary>
        static async Task<string> EvvaRex_TestQueueAsync(FACENominaInfo info, NotificationInfo notification, TimeCounter timer, EvvaRex_FACE_SendQueue docInfo, DapperContext dpCx)
        {
            docInfo = await ProcessNominaAsync(info, dpCx, Ambiente.Pruebas, TipoNotaAjusteNomina.NoAplica, dpCx, timer, notification) ?? docInfo;
            return await _SendNominaIndividualAsync(info, dpCx, Ambiente.Pruebas, docInfo, timer, notification);
        }
    }
}
