/*
 * Finds the collection record for a transaction id and, when a target object is given, copies its
 * quantities, confirmation and settlement flags and document ids into it. The overload without a
 * context opens one from Credentials.Db and hands it to the overload that takes a context.
 */
using EvvaRex.Modelos.Transaccional;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;


namespace EvvaRex.Modelos.DataRepository
{
    public static class AcopioRepository
    {




        /// <summary>
        /// Método que retorna la recogida asociada a una transacción
        /// </summary>
        public async static Task<Acopio_Recogidas> Recogida(decimal IdTransaccion, Acopio_Recogidas mapTo)
            {
            // Awaiting inside the using keeps the context open until the query finishes.
            using (var context = Credentials.Db)
                return await Recogida(IdTransaccion, context,mapTo);
        }

        public static async Task<Acopio_Recogidas> Recogida(decimal IdTransaccion, EvvaRexEntities Context, Acopio_Recogidas mapTo)
        {
            // No ordering is applied, so if several rows match, which one comes back is not fixed;
            // with no match the result is null.
            var result =await Context.Acopio_Recogidas.Where(x => x.NumIdTransaccion == IdTransaccion).FirstOrDefaultAsync();

            // With no match, mapTo keeps its current values.
            if (mapTo!=null && result!=null) {
                mapTo.QRecibida = result.QRecibida;
                mapTo.QDescontada = result.QDescontada;
                mapTo.QProductor1 = result.QProductor1;
                mapTo.QProductor2 = result.QProductor2;
                mapTo.QProductor3 = result.QProductor3;
                mapTo.QProductor4 = result.QProductor4;
                mapTo.QProductor5 = result.QProductor5;
                mapTo.RecogidaConfirmada = result.RecogidaConfirmada;
                mapTo.RecogidaLiquidada = result.RecogidaLiquidada;
                mapTo.StrIdDocumentoLiquida = result.StrIdDocumentoLiquida;
                mapTo.StrIdDocumentoRemision = result.StrIdDocumentoRemision;
            }

            // Returns the loaded entity, not mapTo.
            return result;
        }





    }
}
