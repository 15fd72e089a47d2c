using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// What mailing one approved document works on (FaceFuncs.Scopes): the document, the caller's
        /// state and context, its notification (opened when null) and the mailboxes that replace
        /// the third party's e-mail when given.
        /// </summary>
        private sealed partial class MailDocumentScope
        {
            public string idDoc;
            public IValidable validable;
            public DapperContext context;
            public NotificationInfo notification;
            public string buzones;
        }

        private sealed partial class MailDocumentSender
        {
            /// <summary>
            /// Sales taken through WhatsApp Business print with the invoice format, as the printer
            /// does; every other document uses its own module's format (0: none forced).
            /// </summary>
            Modules GetForcedFormatModule()
                => infoDoc.IntIdModulo == Modules.WhatsAppBusiness ? Modules.Facturas : 0;
        }

        /// <summary>
        /// The document's number, prefix, date and type name for the mail body, and its QR text: the
        /// company's DIAN verification address (production or enablement) followed by the CUFE.
        /// </summary>
        static async Task<InfoDocForMail> GetDocInfoForMailingAsync(string idDoc, DapperContext dpCx)
        {
            var info = await dpCx.QueryFirstOrDefaultAsync<InfoDocForMail>(
                @"select enc.NumDocumentonumero, td.StrPrefijoDocumento, enc.DatFechaDocumento, td.StrNombreDocumento, enc.FaceUUID as QrCode
    from Merlin_MovimientoDocumentosFacturacion_Enc as enc with (nolock)
        inner join Merlin_TiposDocumentos as td with (nolock) on td.IntIdDocumento = enc.IntIdDocumento
    where enc.StrIdDocumento = @idDoc", new { idDoc });
            if (info != null)
            {
                var empresa = await Cache.GetAsync<FACE_InfoEmpresa>(0, dpCx);
                var urlBase = await GetAmbienteFacturacion(dpCx) == Ambiente.Produccion ? empresa.FACE_UrlBaseQrCode : empresa.FACE_UrlBaseQrCodeHabilitacion;
                info.QrCode = (urlBase + info.QrCode)?.Trim();
            }
            return info;
        }
    }
}
