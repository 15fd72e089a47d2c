using System;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.ABH
{
	public static partial class UbicacionFuncs
	{
		/// <summary>
		/// Hotel occupancy from the start date to the end date: the rooms, and among them the ones with a guest
		/// registration that overlaps the range (a registration not checked out yet runs to its expected check-out).
		/// </summary>
		private static async Task<DetalleOcupacion> GetOcupacionHotelAsync(DateTime desde, DateTime hasta, DapperContext context)
		{
			const string cmd = @"select
 (select count(*) from Merlin_BR_Mesas where IntTipoUbicacion = @TipoHabitacion) as CantidadMaxima,
 (select count(distinct r.IntIdHabitacion) from EvvaRex_Hotel_RegistroHuesped r
    inner join Merlin_BR_Mesas m on m.IntIdUbicacion = r.IntIdHabitacion and m.IntTipoUbicacion = @TipoHabitacion
  where r.CheckInFecha <= @Hasta and coalesce(r.CheckOutFecha, r.CheckOutFechaEsperada) >= @Desde) as CantidadOcupada";
			var ocupacion = (await context.QueryAsync<DetalleOcupacion>(cmd,
				new { TipoHabitacion = (int)TipoUbicacion.Habitacion, Desde = desde, Hasta = hasta })).FirstOrDefault() ?? new DetalleOcupacion();
			ocupacion.TipoUbicacion = ConstantesABH.TipoUbicacionHabitacion;
			ocupacion.Fecha = desde;
			ocupacion.CantidadDisponible = ocupacion.CantidadMaxima - ocupacion.CantidadOcupada;
			return ocupacion;
		}
	}
}
