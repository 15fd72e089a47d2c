using System;
using System.Threading.Tasks;
using DianResponses;
using Dapper;
using FirmaXadesNet.Signature;
using FirmaXadesNet.Signature.Parameters;
using EvvaRex.BussinessObjects.DataRepository.Clases;
using EvvaRex.BussinessObjects.DataRepository.Repositorios;
using EvvaRex.BussinessObjects.Engine.Comun;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.FacturaElectronica.Nomina;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.FacturaElectronica.Nomina.Types.ExtensionMethods;
using EvvaRex.FacturaElectronica.StandardBusinessDocumentHeader;
using EvvaRex.FacturaElectronica.UnitCode;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Comun;
using EvvaRex.Modelos.Shared.Documento;
using EvvaRex.Modelos.Shared.Documento.ColeccionElectronica;
using EvvaRex.Modelos.Shared.Documento.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.FACE.Enums;
using EvvaRex.Modelos.Shared.Comun.Enums;
using EvvaRex.Modelos.Shared.Login;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Nomina.Enums;
using EvvaRex.Modelos.Shared.Validation;
using EvvaRex.Modelos.Shared.FACE.RespuestasDian;
using EvvaRex.Modelos.Shared.ReglasNegocio;
using EvvaRex.Modelos.Shared.Tercero;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using EvvaRex.Tools.Extensions;
using EvvaRex.Tools.Dapper;
using PdfToImageSharp.ExtensionMethods;
using PdfToImageSharp.Options;
using PdfToImageSharp.Renders;
using UblSharp;
using UblSharp.ABAEspañaUBL21Aggregates;
using UblSharp.ABAEspañaUBL21Basic;
using UblSharp.ABAEspañaUBL21Extensions;
using UblSharp.BDTUBL20Aggregates;
using UblSharp.BDTUBL20Basic;
using UblSharp.BDTUBL20Extensions;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonBasicComponents;
using UblSharp.CommonExtensionComponents;
using UblSharp.CUN;
using UblSharp.DIAN;
using UblSharp.EXT;
using UblSharp.UBLExtensions2;
using UblSharp.UBLExtensions2.ExtensionMethod;
using UblSharp.XAdES;
using UblSharp.XAdES.ExtensionMethods;
using xmlCOL = EvvaRex.Modelos.Shared.Documento.ColeccionXml;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.FacturaElectronica.QrCodeika;
namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Looks up the event of the given type recorded for a document, runs validation on it with
        /// the caller's input and tag data, then returns the stored event. The returned record
        /// comes from a second lookup through Get with the caller's context, not from the query in
        /// this method.
        /// </summary>
        public static async Task<EvvaRex_FACE_EventosPorDocumento> GetEvento(this IValidable vld, string idDoc, EventoFacturaElectronica evento, CapturarEtiquetaInfo etiquetaInfo, DapperContext context)
        {
            var existe = default(EvvaRex_FACE_EventosPorDocumento);
            // The query runs on a clone of the caller's context, which is disposed when the block
            // ends.
            using (var dpCx = Cx.Clone(context))
            {
                // Only the first row matching both the document id and the event type is used.
                // When none exists, existe stays null and is still passed on to validation.
                existe = await dpCx.Select<EvvaRex_FACE_EventosPorDocumento>().Where(x => x.StrIdDocumentoBase == idDoc && x.IdEvento == (int)evento).FirstOrDefaultAsync();
                // Validation must finish before the stored event is fetched. If it throws, nothing
                // is returned.
                await ValidateAsync(existe, evento, vld, etiquetaInfo);
                return await Get(idDoc, evento, context);
            }
        }
        public static async Task<NominaIndividualTypeNovedad> GetNovedad(this IFaceDoc doc, string idDocNovedad)
        {
            var n = default(NominaIndividualTypeNovedad);
            return n;
        }
    }
}
