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
        public static Task<string> GetCloudDrivePath(DapperContext context)
            => Cache.GetParmAsync<string>("RutaFisicaCloudDrive", context);
    }
}
