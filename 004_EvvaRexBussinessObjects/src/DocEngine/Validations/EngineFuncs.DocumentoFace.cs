using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// True when the saved document is electronic, or is a note of an electronic document (as
        /// EsDocumentoFace(EngineDocument) for a loaded one); the module does not change the answer.
        /// </summary>
        public static async Task<bool> EsDocumentoFace(string idDoc, Modules module, DapperContext context)
        {
            return await idDoc.EsDocElectronicoAsync(context) || await EsNotaVentaFace(idDoc, context);
        }
    }
}
