/*
 * Looks up a document's event record, runs validation on it, then fetches the event again for the
 * caller. The lookup runs on a cloned connection context, while the final fetch gets the caller's
 * own context.
 */
using System;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.FacturaElectronica.Nomina;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Validation;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonExtensionComponents;
using EvvaRex.BussinessObjects.Notifications;
namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// The validator and the label info are only passed on to the validation step.
        /// </summary>
        public static async Task<EvvaRex_FACE_EventosPorDocumento> GetEvento(this IValidable vld, string idDoc, EventoFacturaElectronica evento, CapturarEtiquetaInfo etiquetaInfo, DapperContext context)
        {
            var existe = default(EvvaRex_FACE_EventosPorDocumento);
            using (var dpCx = Cx.Clone(context))
            {
                // The query matches on both the document id and the event id cast to int. If no
                // row matches, it yields the default value, and that value still goes to
                // validation.
                existe = await dpCx.Select<EvvaRex_FACE_EventosPorDocumento>().Where(x => x.StrIdDocumentoBase == idDoc && x.IdEvento == (int)evento).FirstOrDefaultAsync();
                await ValidateAsync(existe, evento, vld, etiquetaInfo);
                // The row queried above is not what this returns. The result comes from Get,
                // called with the original context rather than the clone.
                return await Get(idDoc, evento, context);
            }
        }
    }
}
