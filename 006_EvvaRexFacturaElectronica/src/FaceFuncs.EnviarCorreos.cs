using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Mails an approved document (SendDocByMail): its PDF, kept in the cloud drive by GeneraPDFAsync, and its
        /// attached document go to the third party's mailboxes, less those FACE_BuzonesQueNoSeNotificanPorCorreo
        /// excludes, with the subject and body of FaceFuncs.Scopes. The queue row is marked mailed and to be synchronised;
        /// the caller saves it. Returns the mailboxes written to (none when every one was excluded or the mail failed).
        /// </summary>
        public static async Task<List<string>> EnviarCorreosElectronicos(EstadoProceso estado, Merlin_Contratos tercero, EvvaRex_FACE_SendQueue infoDoc, DapperContext dpCx)
        {
            var idDoc = infoDoc.StrIdDocumento.Trim();
            var validable = new Validable { EstadoValidar = estado };
            var pdf = File.ReadAllBytes(Path.Combine(await GetCloudDrivePath(dpCx), idDoc + ".pdf"));
            var sender = new MailDocumentSender
            {
                infoDoc = infoDoc,
                tercero = tercero,
                pdfBytes = pdf,
                infoE = await Cache.GetAsync<InfoEmpresa>(1, dpCx, false),
                connection = new MailDocumentConnection { dpCx = dpCx, scope = new MailDocumentScope { idDoc = idDoc, validable = validable, context = dpCx } }
            };
            var excluidos = (await Cache.GetParmAsync<string>("FACE_BuzonesQueNoSeNotificanPorCorreo", dpCx, false)) ?? string.Empty;
            var buzones = SanificationCellContentForExcel(tercero.StrEmail, excluidos) ?? string.Empty;
            var mailList = buzones.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
            if (mailList.Count == 0)
                return mailList;

            var erroresAntes = estado.CantidadInconsistencias;
            var content = new MailDocumentContent { tmpDoc = await GetDocInfoForMailingAsync(idDoc, dpCx), sender = sender };
            var settings = await Cache.GetAsync<EmailSettings>(1, dpCx, false);
            settings.IsBodyHtml = true;
            await NotificationFuncs.SendMail(validable, settings, buzones, await content.BuildSubjectAsync(), content.BuildBody(),
                await GenerarAttachedDocument(idDoc, pdf, dpCx), dpCx);
            if (estado.CantidadInconsistencias > erroresAntes)
                return new List<string>();

            infoDoc.Enviado = true;
            infoDoc.CorreoEnviado = true;
            infoDoc.EstadoSincronizar = true;
            infoDoc.Sincronizado = false;
            return mailList;
        }
    }
}
