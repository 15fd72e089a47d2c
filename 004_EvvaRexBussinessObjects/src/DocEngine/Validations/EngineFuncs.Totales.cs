using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The totals of a saved document: it is loaded read-only (or taken from the document cache
        /// when desdeCache) and totalled as on screen. Loading stays set while totalling, so no cash
        /// line is built for it.
        /// </summary>
        public static async Task<EngineTotals> TotalizarDocumentoAsync(string idDoc, bool desdeCache, DapperContext context)
        {
            EngineDocument doc = desdeCache
                ? await Cache.GetDocFromCache(idDoc, context)
                : await LoadDocument(idDoc, ModoProcesamiento.SoloLectura, context);
            bool loading = doc.Loading;
            doc.Loading = true;
            try
            {
                await doc.TotalizarDocumentoInteractivo();
            }
            finally
            {
                doc.Loading = loading;
            }
            return doc.Totals;
        }
    }
}
