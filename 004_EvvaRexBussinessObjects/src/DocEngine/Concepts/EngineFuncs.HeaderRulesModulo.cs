using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Header rules of the generic concept (GenericDocConcept) that read the module's settings.
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>
        /// A header without a document type to confirm takes the one of the configuration, else the
        /// one the station, branch or module gives; a module without one is an error.
        /// </summary>
        public static async Task IdDocumento(EngineDocument doc)
        {
            if (doc.Header.IntIdDocumentoConfirmar != 0)
                return;
            int? idTipoDoc = doc.Config.IdTipoDocumento != 0 ? doc.Config.IdTipoDocumento
                : await DocumentTypeSelectorAsync((Modules)doc.Header.IntIdModulo, null, doc.Context);
            doc.Header.HandleError(NumberExtensions.IsZeroOrNull(idTipoDoc), Errors.DOCUMENTO_ModuloSinDocumentoAsignado,
                new object[] { doc.Header.Merlin_Modulos?.StrDescripcion }, removeByCode: true);
            if (!NumberExtensions.IsZeroOrNull(idTipoDoc))
            {
                doc.Header.IntIdDocumentoConfirmar = idTipoDoc.Value;
                doc.AddToUpdateHeaderList(nameof(doc.Header.IntIdDocumentoConfirmar));
            }
        }

        /// <summary>
        /// Inventory defaults of the module: its movement type and the company warehouse, each only
        /// when the header has none.
        /// </summary>
        public static async Task ValoresDefectoInventario(EngineDocument doc)
        {
            var idMovimiento = doc.Header.Merlin_Modulos?.IntIdMovimientoInv;
            if (idMovimiento == null)
                return;
            if (doc.Header.IntIdMovimientoInv == null)
            {
                doc.Header.IntIdMovimientoInv = idMovimiento;
                doc.AddToUpdateHeaderList(nameof(doc.Header.IntIdMovimientoInv));
            }
            if (NumberExtensions.IsZeroOrNull(doc.Header.IntIdBodega))
            {
                var idBodega = await Cache.GetParmAsync<int>("IntIdBodega", doc.Context);
                if (idBodega != 0)
                {
                    doc.Header.IntIdBodega = idBodega;
                    doc.AddToUpdateHeaderList(nameof(doc.Header.IntIdBodega));
                }
            }
        }
    }
}
