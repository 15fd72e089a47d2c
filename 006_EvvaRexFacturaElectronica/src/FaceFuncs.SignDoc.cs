using System.IO;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Signs and packs one document of a batch (FaceFuncs.Scopes' SigningScope) and gives the path
        /// of its signed XML under the cloud drive folder; the queue entry keeps the file names.
        /// </summary>
        static async Task<string> SignDocAsync(EvvaRex_FACE_SendQueue docInfo, IFaceDoc doc, EstadoProceso estado, DapperContext context)
        {
            await SignAndPackDocAsync(docInfo, doc, estado, context);
            return Path.Combine(await GetCloudDrivePath(context ?? doc.Context) ?? string.Empty, docInfo.NombreArchivoXML ?? string.Empty);
        }
    }
}
