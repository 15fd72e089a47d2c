using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.Helpers
{
    /// <summary>
    /// Fechas: the date rules of DateExtensions (005) and the server clock of SrvFuncs (008) under the
    /// names their callers use.
    /// </summary>
    public static class FechasHelper
    {
        /// <summary>
        /// Fecha y hora del servidor de base de datos (select getdate()); sin context usa el de por defecto.
        /// </summary>
        public static DateTime SrvDate(DapperContext context = null)
        {
            using var cx = Cx.CloneOrDefault(context);
            return cx.NowOnServer();
        }

        public static async Task<DateTime> SrvDateAsync(DapperContext context = null)
        {
            using var cx = Cx.CloneOrDefault(context);
            return await cx.NowOnServerAsync();
        }

        public static Task<bool> IsDateClosed(DateTime date, DapperContext context) => SrvFuncs.IsDateClosed(date, context);

        public static string ToANSI(DateTime Fecha, bool JustDate = false, string separator = "") => Fecha.ToANSI(JustDate, separator);
        public static string ToANSI(DateTime? Fecha, bool JustDate = false, string separator = "") => Fecha.ToANSI(JustDate, separator);

        /// <summary>
        /// Fecha británica dd/MM/yyyy sin hora
        /// </summary>
        public static string ToBritish(DateTime Fecha) => ((DateTime?)Fecha).ToBritish();

        /// <summary>
        /// Obtiene las 00:00:00 del día
        /// </summary>
        public static DateTime IncioDelDia(this DateTime Fecha) => Fecha.TruncTime();

        /// <summary>
        /// Fija la fecha a las 23:59:59 y los milisegundos dados (997: último valor de un datetime de SQL Server)
        /// </summary>
        public static DateTime FinDelDia(this DateTime Fecha, int Milisegundos = 997)
            => Fecha.TruncTime().Add(new TimeSpan(0, 23, 59, 59, Milisegundos));

        /// <summary>
        /// Una fecha sin hora llevada a fecha y hora: el día dado con la hora actual
        /// </summary>
        public static DateTime DateToDateTime(DateTime Fecha) => Fecha.AsignarHora(DateTime.Now);

        public static DateTime UtfDate(DateTime Fecha, string idZona) => Fecha.GetUtfDate(idZona);

        /// <summary>
        /// Días de calendario entre dos fechas (cambios de día, sin contar horas), negativo si Hasta es anterior
        /// </summary>
        public static int DateDiffDays(DateTime Desde, DateTime Hasta) => (Hasta.TruncTime() - Desde.TruncTime()).Days;

#pragma warning disable CS0618
        public static decimal DiasEntreDosFechas(DateTime Fecha1, DateTime Fecha2) => DateExtensions.DiasEntreDosFechas(Fecha1, Fecha2);
#pragma warning restore CS0618

        public static TimeSpan TimeBetweenDates(DateTime BeginDate, DateTime EndDate) => BeginDate.TimeBetweenDates(EndDate);
    }
}
