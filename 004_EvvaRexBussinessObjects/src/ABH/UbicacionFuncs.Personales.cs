using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.ABH
{
    public static partial class UbicacionFuncs
    {
        /// <summary>
        /// Creates the location group of a personal location type (StrTipoubicacion = tipoTexto)
        /// with the next free id and, when a location id is given and it does not exist yet, the
        /// user's own location in it, held by the third party.
        /// </summary>
        private static async Task<Merlin_BR_Ubicaciones> CreateUbicacionesToUser(int idUbicacion, decimal idTercero, string tipoTexto, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                dpCx.BeginTransaction();
                var maxId = await dpCx.SelectMax<Merlin_BR_Ubicaciones>("IntIdUbicacion").FirstOrDefaultAsync<int>();
                var grupo = new Merlin_BR_Ubicaciones()
                {
                    IntIdUbicacion = maxId + 1,
                    StrDescripcionUbicacion = $"Ubicaciones personales ({tipoTexto})",
                    StrLinkImage = string.Empty,
                    StrRGB_Ubi = string.Empty,
                    BitMostrarEnVisorMesas = false,
                    StrTipoubicacion = tipoTexto,
                    StrLinkImage2 = string.Empty,
                    IntNumeroCopiasFactura = 1
                };
                await dpCx.InsertAsync(grupo);
                if (idUbicacion > 0 && await dpCx.Select<Merlin_BR_Mesas>().Where(x => x.IntIdMesa == idUbicacion).FirstOrDefaultAsync() == null)
                {
                    await dpCx.InsertAsync(new Merlin_BR_Mesas()
                    {
                        IntIdMesa = idUbicacion,
                        IntIdUbicacion = grupo.IntIdUbicacion,
                        IntIdMesaParent = idUbicacion,
                        StrNombreMesa = idTercero.ToString("G0"),
                        NumIdTercero = idTercero,
                        DatFechacrea = await dpCx.NowOnServerAsync(),
                        StrusuarioCrea = dpCx.UserName,
                    });
                }
                dpCx.Commit();
                return grupo;
            }
        }
    }
}
