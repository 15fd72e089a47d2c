using System;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public static class AcopioRepository
    {
        /// <summary>
        /// Recupera los datos de recogida (Acopio_Recogidas) para una Transacción.
        /// Si mapTo es proporcionado, aplica los campos requeridos a la instancia suministrada.
        /// Devuelve la recogida encontrada o null si no existe recogida.
        /// </summary>
        public static async Task<Acopio_Recogidas> Recogida(decimal IdTransaccion, DapperContext Context, Acopio_Recogidas mapTo)
        {
            // When no row matches the transaction this yields null, and if several match only the
            // first is taken.
            Acopio_Recogidas result = await Context.Select<Acopio_Recogidas>()
                .Where(x => x.NumIdTransaccion == IdTransaccion)
                .FirstOrDefaultAsync();

            // When no record is found, mapTo is left untouched, so the caller cannot tell a miss
            // from mapTo alone and must check the return value.
            if (mapTo is not null && result is not null)
            {
                // Only these eleven fields are copied. The key and any other members of mapTo keep
                // their current values.
                mapTo.QRecibida                = result.QRecibida;
                mapTo.QDescontada              = result.QDescontada;
                mapTo.QProductor1              = result.QProductor1;
                mapTo.QProductor2              = result.QProductor2;
                mapTo.QProductor3              = result.QProductor3;
                mapTo.QProductor4              = result.QProductor4;
                mapTo.QProductor5              = result.QProductor5;
                mapTo.RecogidaConfirmada       = result.RecogidaConfirmada;
                mapTo.RecogidaLiquidada        = result.RecogidaLiquidada;
                mapTo.StrIdDocumentoLiquida    = result.StrIdDocumentoLiquida;
                mapTo.StrIdDocumentoRemision   = result.StrIdDocumentoRemision;
            }

            // The fetched instance is returned, not mapTo, even when mapTo was filled.
            return result;
        }
    }
}
