using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {
        /// <summary>
        /// Loads the current company (its NIT and name) onto the third party, for a record that
        /// has no number of its own (ObtenerConsecutivoRecibo).
        /// </summary>
        public static async Task LoadEmpresaIdentificacionAsync(this Merlin_Contratos person, DapperContext dpCx)
        {
            person.Merlin_ParametrosEmpresa = await dpCx.Select<Merlin_ParametrosEmpresa>().Where(x => x.bitCurrent).FirstOrDefaultAsync();
        }
    }
}
