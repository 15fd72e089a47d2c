/*
 * Server-side time and date helpers built as extensions on DapperContext. Each opens a cloned
 * connection, runs its query and disposes the clone, leaving the caller's context as it was.
 * NowOnServer feeds UtcNowOnServer, and IsDateClosed reads, and when missing creates, the
 * company's per-day closing record.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public static class SrvFuncs
    {
        public static DateTime NowOnServer(this Tools.Dapper.DapperContext context)
        {
            using (var dpCx = Tools.Dapper.Cx.Clone(context))
            {
                // GETDATE returns the database server's local clock, not the application
                // machine's.
                return dpCx.Query<DateTime>("SELECT GETDATE()").First();
            }
        }

        public static async Task<DateTime> NowOnServerAsync(this Tools.Dapper.DapperContext context)
        {
            using (var dpCx = Tools.Dapper.Cx.Clone(context))
            {
                return (await dpCx.QueryAsync<DateTime>("SELECT GETDATE()")).First();
            }
        }

        /// <summary>
        /// Truncated to the start of the day, so any time on the same day finds the same record.
        /// </summary>
        public static async Task<bool> IsDateClosed(this DateTime date, Tools.Dapper.DapperContext context)
        {
            using (var tmpContext = Tools.Dapper.Cx.CloneOrDefault(context))
            {
                DateTime inicioDia = date.TruncTime();
                var Fecha = await tmpContext.Select<Merlin_parametrosempresa_Fechas>().Where(x => x.DatFecha == inicioDia).FirstOrDefaultAsync<Merlin_parametrosempresa_Fechas>();
                // The first lookup of a day creates its record as open, so an unknown date is
                // reported as not closed and stored for later closing.
                if (Fecha == null)
                {
                    Merlin_parametrosempresa_Fechas Nueva = new Merlin_parametrosempresa_Fechas()
                    {
                        BitCerrado = false,
                        DatFecha = inicioDia,
                        DatFechaCierre = null,
                        StrUsuarioCierra = null
                    };
                    await tmpContext.InsertAsync(Nueva);

                    Fecha = Nueva;
                }

                return Fecha.BitCerrado;
            }
        }

        public static DateTime UtcNowOnServer(this Tools.Dapper.DapperContext context , string idZona)
        {
            // FindSystemTimeZoneById throws when the id is not known on this machine.
            TimeZoneInfo tzSrv = TimeZoneInfo.FindSystemTimeZoneById(idZona);
            var dateSrv = NowOnServer(context);

            // The server time is read as a time in the zone given by idZona and converted to UTC.
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(dateSrv, DateTimeKind.Unspecified), tzSrv);
        }

        /// <summary>
        /// Converts dateTime into the zone idZona; its Kind decides the source zone, Utc as UTC and
        /// Local or Unspecified as the local time of this machine.
        /// </summary>
        public static DateTime UtfDate(DateTime dateTime, string idZona)
        {
            TimeZoneInfo tzSrv = TimeZoneInfo.FindSystemTimeZoneById(idZona);
            return TimeZoneInfo.ConvertTime(dateTime, tzSrv);
        }
    }
}
