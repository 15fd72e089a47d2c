using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The POS third party set for this workstation (NumIdTercero_POS of its station parameters), or 0.
        /// </summary>
        public static async Task<decimal> GetIdTerceroEstacion(DapperContext context)
        {
            var estacion = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(context.MachineName, context, false);
            return estacion?.NumIdTercero_POS ?? 0;
        }

        /// <summary>
        /// The cached record with this id; a null id gives null.
        /// </summary>
        public static Task<T> GetAsync<T>(this int? id, DapperContext context) => Cache.GetAsync<T>(id, context);

        /// <summary>
        /// Every reservation row of every line of the detail.
        /// </summary>
        public static List<T> GetAll<T>(this IEnumerable<IDetalleMovimiento> detail) where T : Merlin_Movimientos_Pedidos_DetalleReserva
            => detail.Where(d => d.Merlin_Movimientos_Pedidos_DetalleReserva != null)
                     .SelectMany(d => d.Merlin_Movimientos_Pedidos_DetalleReserva).OfType<T>().ToList();

        /// <summary>
        /// An existing reservation takes the recalculated quantity.
        /// </summary>
        static void ActualizacionReserva(Merlin_Movimientos_Pedidos_DetalleReserva reserva, decimal cantidad)
        {
            reserva.Cantidad = cantidad;
        }

        /// <summary>
        /// Colour of an occupation box in the timeline: red when the asset should already have been returned,
        /// blue while it is within its rental.
        /// </summary>
        static string FormatDateOnBox(DateTime fechaDevolucion, DateTime ahora) => fechaDevolucion < ahora ? "red" : "blue";
    }
}
