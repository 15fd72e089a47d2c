using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects
{
    public static partial class Funcs
    {
        /// <summary>
        /// The company logo (the file named by the StrLogoEmpresaIdArchivo parameter) as stored: zipped, in Base64.
        /// Null when no logo file is found.
        /// </summary>
        public static async Task<string> GetLogoEmpresaB64Async(DapperContext context)
            => (await ArchivoFuncs.GetInfoArchivoAsync(await Cache.GetParmAsync<string>("StrLogoEmpresaIdArchivo", context), context))?.Base64File;
    }
}
