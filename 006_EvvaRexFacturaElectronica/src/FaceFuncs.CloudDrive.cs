using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// The folder where the signed XML and zip files of the electronic documents are written:
        /// the company parameter RutaFisicaCloudDrive.
        /// </summary>
        public static async Task<string> GetCloudDrivePath(DapperContext context)
            => (await Cache.GetParmAsync<string>("RutaFisicaCloudDrive", context))?.Trim();
    }
}
