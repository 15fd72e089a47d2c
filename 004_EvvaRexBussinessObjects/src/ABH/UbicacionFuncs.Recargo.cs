using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.ABH
{
    /// <summary>
    /// Steps of CalcularRecargo, the stay surcharge at check-out.
    /// </summary>
    public static partial class UbicacionFuncs
    {
        /// <summary>The stay's concept, which carries the surcharge settings.</summary>
        static Task<Merlin_ConceptosFacturacion> GetItemParaRecargo(EvvaRex_Hotel_RegistroHuesped registro, DapperContext context)
        {
            return ItemFuncs.GetItemAsync(registro.NumIdConcepto, context);
        }

        /// <summary>
        /// Minutes from the expected check-out to the actual one, less the courtesy minutes; zero
        /// or less means no surcharge.
        /// </summary>
        static Task<double> CalcularTiempoExcedido(EvvaRex_Hotel_RegistroHuesped registro, decimal? limiteCortesia, DapperContext context)
        {
            var salida = registro.CheckOutFecha ?? registro.CheckOutFechaEsperada;
            return Task.FromResult(registro.CheckOutFechaEsperada.TimeBetweenDates(salida).TotalMinutes - (double)limiteCortesia.GetValueOrDefault());
        }

        /// <summary>
        /// An hourly surcharge bills every started hour (61 minutes give 2); any other one bills
        /// one more unit of the stay.
        /// </summary>
        static decimal GetTiemposporItemRecargo(double tiempoRecargo, Merlin_ConceptosFacturacion itemParaRecargo)
        {
            return itemParaRecargo.RecargoPorHora == true ? Convert.ToDecimal(Math.Ceiling(tiempoRecargo / 60)) : 1;
        }

        /// <summary>
        /// The billed item: the check-out surcharge concept for hourly surcharges, else the stay's
        /// own concept.
        /// </summary>
        static async Task ObtenerItemHospedaje(Merlin_ConceptosFacturacion itemParaRecargo, RecargoHospedaje itemHospedaje, DapperContext context)
        {
            itemHospedaje.IdItem = itemParaRecargo.RecargoPorHora == true
                ? await CacheInfo.Cache.GetParmAsync<decimal>("NumIdConceptoRecargoCheckOut", context)
                : itemParaRecargo.NumIdConcepto;
        }
    }
}
