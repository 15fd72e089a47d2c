using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace EvvaRex.Modelos.Shared.Extensions
{
    /// <summary>
    /// Date helpers shared by the model library; the nullable overloads call .Value, so a null
    /// argument throws InvalidOperationException instead of being treated as empty.
    /// </summary>
    public static class DateExtensions
    {
        /// <summary>
        /// Windows time-zone id; FindSystemTimeZoneById resolves it only where the host knows
        /// Windows ids, otherwise it throws TimeZoneNotFoundException.
        /// </summary>
        public const string COLOMBIA_TIMEZONE_ID = "SA Pacific Standard Time";

        public static bool Between(this DateTime? date, DateTime startDate, DateTime endDate)
        {
            return date.Value.Between(startDate, endDate);
        }
        /// <summary>
        /// Both bounds are inclusive, so a date equal to startDate or endDate counts as inside.
        /// </summary>
        public static bool Between(this DateTime date, DateTime startDate, DateTime endDate)
        {
            if (date < startDate || date > endDate)
                return false;
            else return true;
        }
        /// <summary>
        /// Return a day trunc datetime
        /// </summary>
        /// <param name="date">DateTime</param>
        /// <returns>DateTime sin horas</returns>
        public static DateTime TruncTime(this DateTime? date)
        {
            return date.Value.TruncTime();
        }

        /// <summary>
        /// Obtiene las 00:00:00 del día
        /// </summary>
        public static DateTime InicioDelDia(this DateTime? date)
        {
            return date.Value.TruncTime();
        }
        /// <summary>
        /// Obtiene las 00:00:00 del día
        /// </summary>
        public static DateTime InicioDelDia(this DateTime date)
        {
            return date.TruncTime();
        }
        /// <summary>
        /// Return a day trunc datetime
        /// </summary>
        /// <param name="date">DateTime</param>
        /// <returns>DateTime sin horas</returns>
        public static DateTime TruncTime(this DateTime date)
        {
            // Uses the year, month and day constructor, so the result has DateTimeKind.Unspecified
            // whatever kind the input had.
            return new DateTime(date.Year, date.Month, date.Day);
        }
        /// <summary>
        /// Fija al final del dia
        /// </summary>
        public static DateTime FinDelDia(this DateTime? date)
        {
            return date.Value.JustBeforeNextDay();
        }
        /// <summary>
        /// Fija al final del dia
        /// </summary>
        public static DateTime JustBeforeNextDay(this DateTime date)
        {
            // The day is truncated first so that the added offsets always land on 23:59:59.997 of
            // the same day.
            var dto = date.TruncTime();
            dto = dto.AddHours(23);
            dto = dto.AddMinutes(59);
            dto = dto.AddSeconds(59);
            // Ends at .997 ms, so a value at 23:59:59.998 or later on that day falls after this
            // bound.
            return dto.AddMilliseconds(997);
        }

        /// <summary>
        /// Obtiene el primer día de el mes y año suministrados o el actual en caso de enviar 0 en el año
        /// </summary>
        /// <param name="month">Número de el mes</param>
        /// <param name="year">Año del mes a obtener el primer día</param>
        /// <returns>DateTime en forma de 1/month/year</returns>
        public static DateTime FirstMonthDay(this int month, int year = 0)
        {
            // A year of 0 means the current local year; any other year or a month outside 1 to 12
            // makes the DateTime constructor throw ArgumentOutOfRangeException.
            var fechaYear = (year == 0) ? DateTime.Now.Year : year;
            return new DateTime(fechaYear, month, 1);
        }
        /// <summary>
        /// Obtiene el primer día de el mes y año del date suministrado
        /// </summary>
        /// <param name="month">Número de el mes</param>
        /// <param name="year">Año del mes a obtener el primer día</param>
        /// <returns>DateTime en forma de 1/month/year</returns>
        public static DateTime FirstMonthDay(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }
        /// <summary>
        /// Obtiene el último día de el mes y año suministrados o el actual en caso de enviar 0 en el año
        /// </summary>
        /// <param name="month">Número de el mes</param>
        /// <param name="year">Año del mes a obtener el primer día</param>
        /// <returns>DateTime en forma de month/daysInMonth/year</returns>
        public static DateTime LastMonthDay(this int month, int year = 0)
        {
            var fechaYear = (year == 0) ? DateTime.Now.Year : year;
            // DaysInMonth handles leap years, for example month 2 of 2024 gives 29 and of 2023
            // gives 28.
            return new DateTime(fechaYear, month, DateTime.DaysInMonth(fechaYear, month));
        }
        /// <summary>
        /// Obtiene el último día de el mes y año suministrados o el actual en caso de enviar 0 en el año
        /// </summary>
        /// <param name="month">Número de el mes</param>
        /// <param name="year">Año del mes a obtener el primer día</param>
        /// <returns>DateTime en forma de month/daysInMonth/year</returns>
        public static DateTime LastMonthDay(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        /// <summary>
        /// Yields one midnight per day from start's day up to end, both ends included; end's time
        /// of day only matters against midnight, so end at 00:00 still includes that day. An end
        /// before start gives an empty list.
        /// </summary>
        public static List<DateTime> DateList(this DateTime start, DateTime end)
        {
            var firstDate = new DateTime(start.Year, start.Month, start.Day);
            var lstFechas = new List<DateTime>();
            for (var date = firstDate; date <= end; date = date.AddDays(1))
            {
                lstFechas.Add(new DateTime(date.Year, date.Month, date.Day));
            }

            return lstFechas;
        }

        /// <summary>
        /// Convierte la fecha a un días específico para fechas UTC
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="idZona">Id de la zona a la que se converitá: "SA Pacific Standard Time"</param>
        /// <returns></returns>
        public static DateTime GetUtfDate(this DateTime? dateTime, string idZona)
        {
            return dateTime.Value.GetUtfDate(idZona);
        }

        /// <summary>
        /// Convierte la fecha a un días específico para fechas UTC
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="idZona">Id de la zona a la que se converitá: "SA Pacific Standard Time"</param>
        /// <returns></returns>
        public static DateTime GetUtfDate(this DateTime dateTime, string idZona)
        {
            // ConvertTime treats a Local or Unspecified value as local time of the host and a Utc
            // value as UTC, so the result depends on the input's Kind.
            var zonaHor = TimeZoneInfo.FindSystemTimeZoneById(idZona);
            return TimeZoneInfo.ConvertTime(dateTime, zonaHor);
        }

        /// <summary>
        /// Obtiene los dias en el rango de fechas
        /// </summary>
        /// <param name="Fecha1"></param>
        /// <param name="Fecha2"></param>
        public static double DaysBetweenDates(this DateTime BeginDate, DateTime EndDate, bool includeFirstDay = false)
        {
            double Dias;

            TimeSpan ts;
            ts = EndDate.Subtract(BeginDate);
            // Fractional days are kept, e.g. 1 Jan 18:00 to 2 Jan 06:00 gives 0.5, or 1.5 with
            // includeFirstDay. A reversed range gives a negative value.
            Dias = ts.TotalDays + (includeFirstDay ? 1 : 0);
            return Dias;
        }
        /// <summary>
        /// Obtiene los días en el rango de fechas
        /// </summary>
        [Obsolete()]
        public static decimal DiasEntreDosFechas(DateTime Fecha1, DateTime Fecha2)
        {
            decimal Retorno;

            TimeSpan ts;
            // Subtracts Fecha2 from Fecha1, the reverse order of DaysBetweenDates, so the sign is
            // the opposite for the same pair.
            ts = (Fecha1 - Fecha2);
            Retorno = Convert.ToDecimal(ts.TotalDays);
            return Retorno;
        }
        /// <summary>
        /// Obtiene los días en el rango de fechas
        /// </summary>
        /// <param name="Fecha1"></param>
        /// <param name="Fecha2"></param>
        public static TimeSpan TimeBetweenDates(this DateTime BeginDate, DateTime EndDate)
        {
            return EndDate.Subtract(BeginDate);
        }

        /// <summary>
        /// Asigna una hora en especial a la fecha demandada
        /// </summary>
        /// <param name="fecha">Fecha con hora normal</param>
        /// <param name="hora">Hora a asignar</param>
        /// <returns><code>DateTime</code> con la fecha original y la hora pasada por parámetro</returns>
        public static DateTime AsignarHora(this DateTime? fecha, DateTime hora)
        {
            return fecha.Value.AsignarHora(hora);
        }
        /// <summary>
        /// Asigna una hora en especial a la fecha demandada
        /// </summary>
        /// <param name="fecha">Fecha con hora normal</param>
        /// <param name="hora">Hora a asignar</param>
        /// <returns><code>DateTime</code> con la fecha original y la hora pasada por parámetro</returns>
        public static DateTime AsignarHora(this DateTime fecha, DateTime hora)
        {
            // Only the calendar day comes from fecha; hour through millisecond come from hora, and
            // the result's Kind is Unspecified.
            return new DateTime(fecha.Year, fecha.Month, fecha.Day, hora.Hour, hora.Minute, hora.Second, hora.Millisecond);
        }
        /// <summary>
        /// The day of fecha at the time of day hora.
        /// </summary>
        public static DateTime AsignarHora(this DateTime fecha, TimeSpan hora)
        {
            return fecha.Date + hora;
        }
        /// <summary>
        /// Asigna una fecha a una fecha con hora dada
        /// </summary>
        /// <param name="hora">Fecha a la que se le asignará una fecha dada</param>
        /// <param name="fecha">Fecha a asignar</param>
        /// <returns><code>DateTime</code> con la hora original y la fecha pasada por parámetro</returns>
        public static DateTime AsignarFecha(this DateTime hora, DateTime? fecha)
        {
            return hora.AsignarFecha(fecha.Value);
        }
        /// <summary>
        /// Asigna una fecha a una fecha con hora dada
        /// </summary>
        /// <param name="hora">Fecha a la que se le asignará una fecha dada</param>
        /// <param name="fecha">Fecha a asignar</param>
        /// <returns><code>DateTime</code> con la hora original y la fecha pasada por parámetro</returns>
        public static DateTime AsignarFecha(this DateTime hora, DateTime fecha)
        {
            return new DateTime(fecha.Year, fecha.Month, fecha.Day, hora.Hour, hora.Minute, hora.Second, hora.Millisecond);
        }

        /// <summary>
        /// The time of hora on the day of fecha; null when there is no time.
        /// </summary>
        public static DateTime? ToDate(this DateTime? hora, DateTime fecha)
        {
            return hora?.AsignarFecha(fecha);
        }

        /// <summary>
        /// Retorna el numero del dia de la semana para la nomina no el del framework
        /// 1=Lunes 7=Domingo
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static int DayOfWeekNomina(this DateTime? date)
        {
            return date.Value.DayOfWeekNomina();
        }

        /// <summary>
        /// Retorna el numero del dia de la semana para la nomina no el del framework
        /// 1=Lunes 7=Domingo
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static int DayOfWeekNomina(this DateTime date)
        {
            // Maps DayOfWeek, where Sunday is 0, to a numbering where Monday is 1 and Sunday is 7.
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
                case DayOfWeek.Sunday:
                    return 7;
                // Every DayOfWeek value is covered above, so 0 is reached only by an out-of-range
                // cast value.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Return a day trunc datetime pero solo a los segundos
        /// </summary>
        /// <param name="date">DateTime</param>
        /// <returns>DateTime sin milisegundos</returns>
        public static DateTime TruncSeconds(this DateTime? date)
        {
            return date.Value.TruncSeconds();
        }

        /// <summary>
        /// Return a day trunc datetime pero solo a los segundos
        /// </summary>
        /// <param name="date">DateTime</param>
        /// <returns>DateTime sin milisegundos</returns>
        public static DateTime TruncSeconds(this DateTime date)
        {
            // Seconds and milliseconds are both set to 0, so the value is truncated to the minute.
            return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0, 0);
        }

        /// <summary>
        /// Verifica si la fecha inicia en 0001/1/1 12:00:00 AM
        /// </summary>
        public static bool IsNullOrNew(this DateTime? date)
        {
            // True for null and for DateTime.MinValue, the default an unset non-nullable field
            // holds.
            return (date is null || (date == default(DateTime)));
        }

        public static int MinutesBetweenDates(this DateTime? date, DateTime? end)
        {
            return date.Value.MinutesBetweenDates(end.Value);
        }

        public static int MinutesBetweenDates(this DateTime date, DateTime end)
        {
            // Signed and rounded to whole minutes; Math.Round uses banker's rounding, so 2.5
            // minutes becomes 2.
            return Convert.ToInt32(Math.Round((end - date).TotalMinutes, 0));
        }

        /// <summary>
        /// Signed minutes from date to end, with the fraction of a minute kept.
        /// </summary>
        public static decimal MinutesBetweenDatesAsDecimal(this DateTime date, DateTime end)
        {
            return Convert.ToDecimal((end - date).TotalMinutes);
        }

        /// <summary>
        /// Obtiene la diferencia en minutos entre dos fechas
        /// </summary>
        /// <param name="date"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static int ABSMinutesBetweenDates(this DateTime? startDate, DateTime? endDate)
        {
            // Unlike the signed variant, a missing value on either side returns 0 instead of
            // throwing.
            if (!startDate.HasValue || !endDate.HasValue)
                return 0;
            return startDate.Value.ABSMinutesBetweenDates(endDate.Value);
        }

        /// <summary>
        /// Obtiene la diferencia en minutos entre dos fechas
        /// </summary>
        /// <param name="date"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static int ABSMinutesBetweenDates(this DateTime startDate, DateTime endDate)
        {
            var DateMayor = endDate > startDate ? endDate : startDate;
            var DateMenor = endDate > startDate ? startDate : endDate;
            // The later date is subtracted from the earlier one, so the result is never negative.
            return Convert.ToInt32(Math.Round((DateMayor - DateMenor).TotalMinutes, 0));
        }

        /// <summary>
        /// Obtiene la fecha ANSI sin separadores
        /// plain;format y sin separator concatenados
        /// </summary>
        /// <param name="sFecha"></param>
        /// <param name="datePart">Datos a Incluir a extraer de la fecha pasada</param>
        /// <param name="timeZone">Tiempo Zona por la que se va a convertir</param>
        public static string ToAnsiPlain(this string sFecha, DatePart datePart = DatePart.DateAndHour, string timeZone = COLOMBIA_TIMEZONE_ID, string dateSep = "", CultureInfo cultureInfo = null)
        {
            cultureInfo = cultureInfo ?? CultureInfo.CurrentCulture;
            // Parsing follows the given culture or the current one, so "03/04/2024" is read as a
            // different day depending on the culture.
            var date = DateTime.Parse(sFecha, cultureInfo);
            return date.ToAnsiPlain(datePart, timeZone, dateSep);
        }
        /// <summary>
        /// Obtiene la fecha ANSI sin separadores Format
        /// </summary>
        /// <param name="Fecha">Fecha a convertir</param>
        /// <param name="datePart">Datos a Incluir a extraer de la fecha pasada</param>
        /// <param name="timeZone">Tiempo Zona por la que se va a convertir</param>
        public static string ToAnsiPlain(this DateTime Fecha,
            DatePart datePart = DatePart.DateAndHour,
            string timeZone = COLOMBIA_TIMEZONE_ID, string dateSep = "")
        {
            int Dia = Fecha.Day;
            int Mes = Fecha.Month;
            int Año = Fecha.Year;
            int Hour = Fecha.Hour;
            int Minute = Fecha.Minute;
            int Second = Fecha.Second;
            double Millisecond = Fecha.Millisecond;

            var sDia = (Dia < 10 ? string.Format("0{0}", Dia.ToString().Trim()) : Dia.ToString().Trim());
            var sMes = (Mes < 10 ? string.Format("0{0}", Mes.ToString().Trim()) : Mes.ToString().Trim());
            var sHour = (Hour < 10 ? string.Format("0{0}", Hour.ToString().Trim()) : Hour.ToString().Trim());
            var sMinute = (Minute < 10 ? string.Format("0{0}", Minute.ToString().Trim()) : Minute.ToString().Trim());
            var sSecond = (Second < 10 ? string.Format("0{0}", Second.ToString().Trim()) : Second.ToString().Trim());
            // Milliseconds are always written with three digits, e.g. 5 ms gives "005".
            var sMillisecond = Millisecond.ToString("000").Trim();
            var sYear = Año.ToString().Trim();
            //—————————————————————
            string sFecha = string.Empty;

            switch (datePart)
            {
                case DatePart.DateAndHour:
                    // Date and time are run together with no space; dateSep goes only between
                    // year, month and day.
                    sFecha = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", sYear, dateSep, sMes, dateSep, sDia, sHour, sMinute, sSecond);
                    break;
                case DatePart.DateAndHourTSql:
                    sFecha = string.Format("{0}{1}{2}{3}{4} {5}:{6}:{7}", sYear, dateSep, sMes, dateSep, sDia, sHour, sMinute, sSecond);
                    break;

                case DatePart.JustDate:
                    sFecha = string.Format("{0}{1}{2}{3}{4}", sYear, dateSep, sMes, dateSep, sDia);
                    break;

                case DatePart.JustHour:
                    sFecha = string.Format("{0}:{1}:{2}", sHour, sMinute, sSecond);
                    break;

                case DatePart.DateAndHourGmt:
                    // Throws TimeZoneNotFoundException for an unknown id; the offset read here is
                    // never used in the output text.
                    var TimeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZone);
                    TimeSpan gmt = TimeZone.GetUtcOffset(Fecha);

                    sFecha = string.Format("{0}{1}{2}{3}{4}T{5}:{6}:{7}.{8}Z", sYear, dateSep, sMes, dateSep, sDia, sHour, sMinute, sSecond, sMillisecond);
                    break;

                case DatePart.JustHourGMT:
                    var sSignoHour = TimeZoneInfo.FindSystemTimeZoneById(timeZone);
                    TimeSpan Tzm = sSignoHour.GetUtcOffset(Fecha);

                    // The offset's hours and minutes are written straight after the seconds, e.g.
                    // "14:05:09-5:0" for an offset of minus five hours.
                    var Hours = Tzm.Hours.ToString("0:##").Replace("0:", "");
                    var Minutes = Tzm.Minutes.ToString("0:##").Replace("0:", "");
                    var Seconds = Tzm.Seconds.ToString("0:##").Replace("0:", "");
                    sFecha = string.Format("{0}:{1}:{2}{3}:{4}", sHour, sMinute, sSecond, Hours, Minutes);
                    break;
            }
            return sFecha;
        }

        /// <summary>
        /// Obtiene la fecha ANSI sin separadores, incluyendo el string final 'Z'
        /// plain;format y sin separator concatenados
        /// </summary>
        /// <param name="Fecha">Fecha a convertir</param>
        /// <param name="datePart">Datos a Incluir a extraer de la fecha pasada</param>
        /// <param name="timeZone">Tiempo Zona por la que se va a convertir</param>
        public static string ToZulu(this DateTime Fecha,
            DatePart datePart = DatePart.DateAndHour,
            string timeZone = COLOMBIA_TIMEZONE_ID, string dateSep = "")
        {
            int Dia = Fecha.Day;
            int Mes = Fecha.Month;
            int Año = Fecha.Year;
            int Hour = Fecha.Hour;
            int Minute = Fecha.Minute;
            int Second = Fecha.Second;
            double Millisecond = Fecha.Millisecond;

            var sDia = (Dia < 10 ? string.Format("0{0}", Dia.ToString().Trim()) : Dia.ToString().Trim());
            var sMes = (Mes < 10 ? string.Format("0{0}", Mes.ToString().Trim()) : Mes.ToString().Trim());
            var sHour = (Hour < 10 ? string.Format("0{0}", Hour.ToString().Trim()) : Hour.ToString().Trim());
            var sMinute = (Minute < 10 ? string.Format("0{0}", Minute.ToString().Trim()) : Minute.ToString().Trim());
            var sSecond = (Second < 10 ? string.Format("0{0}", Second.ToString().Trim()) : Second.ToString().Trim());
            var sMillisecond = (Second < 10 ? string.Format("0{0}", Millisecond.ToString().Trim()) : Millisecond.ToString().Trim());
            var sYear = Año.ToString().Trim();
            //—————————————————————
            string sFecha = string.Empty;

            switch (datePart)
            {
                case DatePart.DateAndHour:

                    // Unlike ToAnsiPlain, dateSep is ignored in every branch here, e.g. 2024-03-07
                    // 14:05:09 gives "20240307T140509Z".
                    sFecha = string.Format("{0}{1}{2}T{3}{4}{5}Z", sYear, sMes, sDia, sHour, sMinute, sSecond);
                    break;

                case DatePart.JustDate:
                    sFecha = string.Format("{0}{1}{2}", sYear, sMes, sDia);
                    break;

                case DatePart.JustHour:
                    sFecha = string.Format("{0}{1}{2}", sHour, sMinute, sSecond);
                    break;

                case DatePart.DateAndHourGmt:
                    var TimeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZone);
                    TimeSpan gmt = TimeZone.GetUtcOffset(Fecha);

                    // The value is written as given, without converting it to UTC, even though it
                    // ends in 'Z'.
                    sFecha = string.Format("{0}{1}{2}T{3}{4}{5}Z", sYear, sMes, sDia, sHour, sMinute, sSecond);
                    break;

                case DatePart.JustHourGMT:
                    var sSignoHour = TimeZoneInfo.FindSystemTimeZoneById(timeZone);
                    TimeSpan Tzm = sSignoHour.GetUtcOffset(Fecha);

                    var Hours = Tzm.Hours.ToString("0:##").Replace("0:", "");
                    var Minutes = Tzm.Minutes.ToString("0:##").Replace("0:", "");
                    var Seconds = Tzm.Seconds.ToString("0:##").Replace("0:", "");

                    sFecha = string.Format("{0}{1}{2}{3}:{4}", sHour, sMinute, sSecond, Hours, Minutes);
                    break;
            }

            return sFecha;
        }

        /// <summary>
        /// Obtiene los domingos entre dos fechas
        /// </summary>
        /// <param name="fechaIni"></param>
        /// <param name="fechaFin"></param>
        public static List<DateTime> GetDomingos(this DateTime fechaIni, DateTime fechaFin)
        {
            var dates = new List<DateTime>();
            // Builds every day of the range and keeps only Sundays, so both bounds are inclusive.
            var dateRange = fechaIni.DateList(fechaFin);
            foreach (var date in dateRange)
            {
                if (date.DayOfWeek == DayOfWeek.Sunday)
                    dates.Add(date);
            }
            return dates;
        }

        /// <summary>
        /// Obtiene la fecha de un string ANSI sin separadores
        /// </summary>
        /// <param name="ansiDate">Fecha en formato ANSI sin separadores</param>
        /// <returns></returns>
        public static DateTime AnsiToDate(this string ansiDate)
        {
            // Expects at least eight leading digits in yyyyMMdd order; anything after them is
            // ignored, and shorter or non-numeric text throws.
            return new DateTime(Int32.Parse(ansiDate.Substring(0, 4)), Int32.Parse(ansiDate.Substring(4, 2)), Int32.Parse(ansiDate.Substring(6, 2)));
        }

        /// <summary>
        /// Nombre del Mes Absoluto
        /// </summary>
        /// <param name="sNumeroMes">Nombre del mes como string</param>
        /// <param name="includeNumer">Inserta el número del mes como string dentro del paréntesis</param>
        /// <returns>Nombre del mes</returns>
        public static string NombreMes(this string sNumeroMes, bool includeNumber = true)
        {
            // Pads "3" to "03" so single-digit input matches the cases below.
            sNumeroMes = sNumeroMes.Trim().PadLeft(2, '0');
            string sRetorno;

            switch (sNumeroMes)
            {
                case "01":
                    sRetorno = "Enero";
                    break;
                case "02":
                    sRetorno = "Febrero";
                    break;
                case "03":
                    sRetorno = "Marzo";
                    break;
                case "04":
                    sRetorno = "Abril";
                    break;
                case "05":
                    sRetorno = "Mayo";
                    break;
                case "06":
                    sRetorno = "Junio";
                    break;
                case "07":
                    sRetorno = "Julio";
                    break;
                case "08":
                    sRetorno = "Agosto";
                    break;
                case "09":
                    sRetorno = "Septiembre";
                    break;
                case "10":
                    sRetorno = "Octubre";
                    break;
                case "11":
                    sRetorno = "Noviembre";
                    break;
                case "12":
                    sRetorno = "Diciembre";
                    break;

                default:
                    // Unknown month numbers return text instead of throwing.
                    sRetorno = "Error " + sNumeroMes;
                    break;
            }
            // With includeNumber the result is, e.g., "(03)Marzo" with no space.
            return includeNumber ? "(" + sNumeroMes + ")" + sRetorno : sRetorno;
        }

        /// <summary>
        /// Nombre del Mes Absoluto usando valores enteros
        /// </summary>
        /// <param name="iNumeroMes">Números del mes</param>
        /// <param name="includeNumer">Inserta el número del mes como string dentro del paréntesis</param>
        /// <returns>Nombre del mes</returns>
        public static string NombreMes(this int iNumeroMes, bool includeNumber = true)
        {
            return iNumeroMes.ToString().PadLeft(2, '0').NombreMes(includeNumber);
        }
        /// <summary>
        /// Duración del proceso en milisegundos
        /// </summary>
        /// <returns></returns>
        public static double MilliSecondsUntilNow(this DateTime startDate)
        {
            return (DateTime.Now - startDate).TotalMilliseconds;
        }

        /// <summary>
        /// Retorna un rango de fechas válido
        /// </summary>
        /// <param name="BeginDate">Fecha inicial</param>
        /// <param name="EndDate">Fecha final</param>
        /// <param name="AdjustBeginDate">En caso de necesitar Ajustar el rango cambiando la fecha inicial por la final. true o false. Por defecto "false"</param>
        /// <returns></returns>
        public static DateTime DateRange(DateTime BeginDate, DateTime EndDate, bool AdjustBeginDate = false)
        {
            // Returns only the begin date to use; with AdjustBeginDate a begin after the end is
            // replaced by the end instead of throwing.
            if (BeginDate > EndDate)
            {
                if (AdjustBeginDate)
                    return EndDate;
                else
                    throw new Exception(Base.Errors.FILTRODOCUMENTOS_Fechas.Descripcion);
            }

            return BeginDate;
        }

        /// <summary>
        /// Calcula un rango de fechas de comienzo y finalización según un rango específico
        /// que retornará un DateTart con las fechas de comienzo y finalización.
        /// El DateStart por defecto será <code>DateTime.Today</code>
        /// </summary>
        /// <param name="RangeType">Tipo de rango predeterminado de fechas</param>
        /// <returns></returns>
        public static DateRange CalcDateRange(this RangosPredeterminadosFechas RangeType)
        {
            var rangoFechasDefault = new DateRange();

            // Changes are locked before the dates are set.
            rangoFechasDefault.LockChanges();

            // All presets are measured from today's local date at midnight.
            var DateStart = DateTime.Today;


            switch (RangeType)
            {
                case RangosPredeterminadosFechas.Hoy:
                    rangoFechasDefault.StartDate = DateTime.Today;
                    rangoFechasDefault.EndDate = DateTime.Today;
                    break;
                case RangosPredeterminadosFechas.Ayer:
                    rangoFechasDefault.StartDate = DateTime.Today.AddDays(-1);
                    rangoFechasDefault.EndDate = rangoFechasDefault.StartDate;
                    break;
                case RangosPredeterminadosFechas.ElDiaProximo:
                    rangoFechasDefault.StartDate = DateStart.AddDays(1);
                    rangoFechasDefault.EndDate = rangoFechasDefault.StartDate;
                    break;
                case RangosPredeterminadosFechas.EstaSemana:
                    // The week start follows the current culture, so "this week" starts on Sunday
                    // or Monday depending on the thread culture.
                    rangoFechasDefault.StartDate = DateExtensions.GetFirstDayOfWeek(DateTime.Today);
                    rangoFechasDefault.EndDate = rangoFechasDefault.StartDate.AddDays(6);
                    break;
                case RangosPredeterminadosFechas.LaSemanaPasada:
                    // Last week ends the day before this week's first day and spans 7 days.
                    rangoFechasDefault.EndDate = DateExtensions.GetFirstDayOfWeek(DateTime.Today).AddDays(-1);
                    rangoFechasDefault.StartDate = rangoFechasDefault.EndDate.AddDays(-6);
                    break;
                case RangosPredeterminadosFechas.LaProximaSemana:
                    var sumDias = DateStart.AddDays(7);
                    rangoFechasDefault.StartDate = DateExtensions.GetFirstDayOfWeek(sumDias);
                    rangoFechasDefault.EndDate = rangoFechasDefault.StartDate.AddDays(6);
                    break;
                case RangosPredeterminadosFechas.EsteMes:
                    rangoFechasDefault.StartDate = new DateTime(DateStart.Year, DateStart.Month, 1);
                    // First day of next month minus one day gives the month's last day, e.g. 1 Feb
                    // 2024 gives 29 Feb 2024.
                    rangoFechasDefault.EndDate = rangoFechasDefault.StartDate.AddMonths(1).AddDays(-1);
                    break;
                case RangosPredeterminadosFechas.ElMesPasado:
                    var monthSubstract = DateStart.AddMonths(-1);
                    rangoFechasDefault.StartDate = new DateTime(monthSubstract.Year, monthSubstract.Month, 1);
                    rangoFechasDefault.EndDate = rangoFechasDefault.StartDate.AddMonths(1).AddDays(-1);
                    break;
                case RangosPredeterminadosFechas.ElMesProximo:
                    var monthAdd = DateStart.AddMonths(1);
                    rangoFechasDefault.StartDate = new DateTime(monthAdd.Year, monthAdd.Month, 1);
                    rangoFechasDefault.EndDate = rangoFechasDefault.StartDate.AddMonths(1).AddDays(-1);
                    break;
                case RangosPredeterminadosFechas.EsteAnio:
                    rangoFechasDefault.StartDate = new DateTime(DateStart.Year, 1, 1);
                    rangoFechasDefault.EndDate = new DateTime(DateStart.Year, 12, 31);
                    break;
                case RangosPredeterminadosFechas.ElAnioPasado:
                    rangoFechasDefault.StartDate = new DateTime(DateStart.AddYears(-1).Year, 1, 1);
                    rangoFechasDefault.EndDate = new DateTime(DateStart.AddYears(-1).Year, 12, 31);
                    break;
                case RangosPredeterminadosFechas.LosUltimos15Dias:
                    // Today counts as one of the days, so 15 days back is today minus 14, and
                    // likewise for the longer ranges.
                    rangoFechasDefault.StartDate = DateStart.AddDays(-14);
                    rangoFechasDefault.EndDate = DateStart;
                    break;
                case RangosPredeterminadosFechas.LosUltimos30Dias:
                    rangoFechasDefault.StartDate = DateStart.AddDays(-29);
                    rangoFechasDefault.EndDate = DateStart;
                    break;
                case RangosPredeterminadosFechas.LosUltimos60Dias:
                    rangoFechasDefault.StartDate = DateStart.AddDays(-59);
                    rangoFechasDefault.EndDate = DateStart;
                    break;
                case RangosPredeterminadosFechas.LosUltimos90Dias:
                    rangoFechasDefault.StartDate = DateStart.AddDays(-89);
                    rangoFechasDefault.EndDate = DateStart;
                    break;
                case RangosPredeterminadosFechas.LosUltimos180Dias:
                    rangoFechasDefault.StartDate = DateStart.AddDays(-179);
                    rangoFechasDefault.EndDate = DateStart;
                    break;
                case RangosPredeterminadosFechas.LosUltimos360Dias:
                    rangoFechasDefault.StartDate = DateStart.AddDays(-359);
                    rangoFechasDefault.EndDate = DateStart;
                    break;
                case RangosPredeterminadosFechas.Todas:
                    // Bounds kept inside the SQL Server datetime range so the range can be sent as
                    // query parameters.
                    rangoFechasDefault.StartDate = new DateTime(1753, 1, 1);//  primera fecha valida en SqlDateTime
                    rangoFechasDefault.EndDate = new DateTime(9999, 12, 31, 23, 59, 58, 0);//  última fecha valida en SqlDateTime
                    break;
                // An unknown range type returns the DateRange with no dates set.
                default:
                    break;
            }

            return rangoFechasDefault;

        }

        /// <summary>
        /// Obtiene la fecha del primeroDía de la semana para la fecha asignada,
        /// en caso de no enviar una Cultura específica, tomará la cultura del hilo actual
        /// </summary>
        /// <param name="dayInWeek"></param>
        /// <param name="cultureInfo"></param>
        public static DateTime GetFirstDayOfWeek(DateTime dayInWeek)
        {
            var ci = System.Globalization.CultureInfo.CurrentCulture;
            return GetFirstDayOfWeek(dayInWeek, ci);
        }

        /// <summary>
        /// Obtiene la fecha del primeroDía de la semana para la fecha asignada,
        /// en caso de no enviar una Cultura específica, tomará la cultura del hilo actual
        /// </summary>
        /// <param name="dayInWeek"></param>
        /// <param name="cultureInfo"></param>
        public static DateTime GetFirstDayOfWeek(DateTime dayInWeek, System.Globalization.CultureInfo cultureInfo)
        {
            var firstDayOfWeek = cultureInfo.DateTimeFormat.FirstDayOfWeek;
            var firstDayInWeek = dayInWeek.Date;
            // Walks back day by day at most six times to reach the culture's first weekday; the
            // time of day is dropped first.
            while (firstDayInWeek.DayOfWeek != firstDayOfWeek)
                firstDayInWeek = firstDayInWeek.AddDays(-1);

            return firstDayInWeek;
        }

        /// <summary>
        /// Convierte una fecha en un <code>TimeSpan</code>
        /// </summary>
        /// <param name="myDate"></param>
        /// <returns></returns>
        public static TimeSpan ToTimeSpan(this DateTime? date)
        {
            return date.Value.ToTimeSpan();
        }
        /// <summary>
        /// Convierte una fecha en un <code>TimeSpan</code>
        /// </summary>
        /// <param name="myDate"></param>
        /// <returns></returns>
        public static TimeSpan ToTimeSpan(this DateTime date)
        {
            // The ticks count from 1 Jan 0001, so the TimeSpan holds the whole date, not just the
            // time of day.
            return TimeSpan.FromTicks(date.Ticks);
        }

        #region Versiones Más antiguas posiblemente desactualizadas

        /// <summary>
        /// Obtiene la fecha ANSI sin separadores en timestamp
        /// </summary>
        /// <param name="Fecha"></param>
        public static string ToANSI(this DateTime? Fecha, bool JustDate = false, string separator = "")
        {
            if (!Fecha.HasValue)
                return string.Empty;
            else return Fecha.Value.ToANSI(JustDate, separator);
        }
        /// <summary>
        /// Obtiene la fecha ANSI sin separadores en timestamp
        /// </summary>
        /// <param name="Fecha"></param>
        public static string ToANSI(this DateTime Fecha, bool JustDate = false, string separator = "")
        {
            int Dia = Fecha.Day;
            int Mes = Fecha.Month;
            int Año = Fecha.Year;
            int Hour = Fecha.Hour;
            int Minute = Fecha.Minute;
            int Second = Fecha.Second;
            double Millisecond = Fecha.Millisecond;

            var sDia = (Dia < 10 ? string.Format("0{0}", Dia.ToString().Trim()) : Dia.ToString().Trim());
            var sMes = (Mes < 10 ? string.Format("0{0}", Mes.ToString().Trim()) : Mes.ToString().Trim());
            var sHour = (Hour < 10 ? string.Format("0{0}", Hour.ToString().Trim()) : Hour.ToString().Trim());
            var sMinute = (Minute < 10 ? string.Format("0{0}", Minute.ToString().Trim()) : Minute.ToString().Trim());
            var sSecond = (Second < 10 ? string.Format("0{0}", Second.ToString().Trim()) : Second.ToString().Trim());
            var sYear = Año.ToString().Trim();
            //—————————————————————


            if (string.IsNullOrEmpty(separator))
                return JustDate ?
                     string.Format("{2}{1}{0}", sDia, sMes, sYear) :
                     string.Format("{2}{1}{0} {3}:{4}:{5}.{6}", sDia, sMes, sYear, sHour, sMinute, sSecond, Millisecond);
            else
                return JustDate
                    ? (sYear + separator + sMes + separator + sDia).Trim()
                    : string.Format("{0}{1}{2}{3}{4} {5}:{6}:{7}.{8}", sYear, separator, sMes, separator, sDia, sHour, sMinute, sSecond, Millisecond).Trim();
        }

        /// <summary>
        /// Obtiene la fecha Británica dd/MM/yyyy
        /// </summary>
        /// <param name="Fecha">Fecha a convertir</param>
        public static string ToBritish(DateTime Fecha, bool IncludeTime, bool tics = true)
        {
            int Dia = Fecha.Day;
            int Mes = Fecha.Month;
            int Año = Fecha.Year;
            int Hour = Fecha.Hour;
            int Minute = Fecha.Minute;
            int Second = Fecha.Second;
            // Only the ticks within the current second are written, as a seven-digit fraction.
            long Tics = Fecha.Ticks;

            var sDia = (Dia < 10 ? string.Format("0{0}", Dia.ToString().Trim()) : Dia.ToString().Trim());
            var sMes = (Mes < 10 ? string.Format("0{0}", Mes.ToString().Trim()) : Mes.ToString().Trim());
            var sYear = Año.ToString().Trim();
            //—————————————————————

            return IncludeTime ?
                tics ? string.Format("{0}/{1}/{2} {3}:{4}:{5}.{6}", sDia, sMes, sYear, Hour, Minute, Second, (Tics % TimeSpan.TicksPerSecond).ToString("0000000")) :
                string.Format("{0}/{1}/{2} {3}:{4}:{5}", sDia, sMes, sYear, Hour, Minute, Second)
            :

            string.Format("{0}/{1}/{2} ", sDia, sMes, sYear);

        }

        /// <summary>
        /// Obtiene la fecha Británica dd/MM/yyyy sin hora
        /// </summary>
        /// <param name="Fecha">Fecha a convertir</param>
        public static string ToBritish(this DateTime? fecha)
        {
            if (!fecha.HasValue)
                return string.Empty;

            var Fecha = fecha.Value;
            int Dia = Fecha.Day;
            int Mes = Fecha.Month;
            int Año = Fecha.Year;

            var sDia = (Dia < 10 ? string.Format("0{0}", Dia.ToString().Trim()) : Dia.ToString().Trim());
            var sMes = (Mes < 10 ? string.Format("0{0}", Mes.ToString().Trim()) : Mes.ToString().Trim());
            var sYear = Año.ToString().Trim();
            //—————————————————————

            return string.Format("{0}/{1}/{2}", sDia, sMes, sYear);
        }

        #region Obtención de Edad

        public enum AgeMeassureUnit
        {
            Years = 1,
            Months = 2,
            Days = 3
        }

        /// <summary>
        /// Calculo de la edad de acuerdo a las fechas pasadas por parámetro.
        /// </summary>
        /// <param name="fechaNacimiento">Fecha de Nacimiento</param>
        /// <param name="FechaActual">Fecha sobre la cual se realizará el cálculo</param>
        /// <returns>Objeto Edad</returns>
        public static Edad CalcularEdad(this DateTime fechaNacimiento, DateTime FechaActual)
        {
            Edad objEdad = new Edad();

            int Year = FechaActual.Year;
            DateTime Cumpleaños = DateTime.Now;


            // Years are the calendar year difference, less one if this year's birthday has not yet
            // come.
            int Años = FechaActual.Year - fechaNacimiento.Year;
            var compara = fechaNacimiento.AddYears(Años);
            if ((FechaActual.CompareTo(compara) < 0)) { Años -= 1; }
            Cumpleaños = fechaNacimiento.AddYears(Años);


            // Months are the whole months completed since the last birthday, less one if the day
            // of the month has not yet come.
            int Meses = (FechaActual.Year - Cumpleaños.Year) * 12 + FechaActual.Month - Cumpleaños.Month;
            if (Cumpleaños.AddMonths(Meses) > FechaActual) { Meses -= 1; }
            var diasAnoAs = FechaActual.Subtract(Cumpleaños);

            objEdad.Years = Años;
            objEdad.Months = Meses;
            // Days holds the whole days since the last month mark.
            objEdad.Days = FechaActual.Subtract(Cumpleaños.AddMonths(Meses)).Days;

            // The unit is the largest one with a non-zero count: days under one month, months
            // under one year, otherwise years.
            if (Años == 0 & Meses == 0)
                objEdad.MeassureUnit = AgeMeassureUnit.Days;
            else
            {
                if (Años == 0)
                    objEdad.MeassureUnit = AgeMeassureUnit.Months;
                else
                    objEdad.MeassureUnit = AgeMeassureUnit.Years;
            }



            return objEdad;
        }

        /// <summary>
        /// Representación de una edad. de acuerdo a la fecha actual.
        /// </summary>
        public class Edad
        {
            /// <summary>
            /// Años cumplidos
            /// </summary>
            public int Years { get; set; }

            /// <summary>
            /// Meses cumplidos después de un año.
            /// </summary>
            public int Months { get; set; }

            /// <summary>
            /// Dias cumplidos después de meses
            /// </summary>
            public int Days { get; set; }

            public DateTime BornDate { get; set; }

            public DateTime AgeAtDate { get; set; }

            public AgeMeassureUnit MeassureUnit { get; set; }

            public bool EdadCalculada { get; set; }

            /// <summary>
            /// Inicialización del objeto edad.
            /// </summary>
            public Edad()
            {
                this.EdadCalculada = false;
            }

            /// <summary>
            /// Inicialización del objeto edad
            /// </summary>
            /// <param name="BornDate">Fecha de Nacimiento</param>
            /// <param name="AgeAtDate">Fecha sobre la cual se hará el cálculo. Por defecto, la fecha actual</param>
            public Edad(DateTime BornDate, DateTime AgeAtDate)
            {
                this.EdadCalculada = false;
                this.AgeCalc(BornDate, AgeAtDate);
            }

            /// <summary>
            /// Edad calculada en un texto amigable
            /// </summary>
            /// <returns>Edad calculada en string amigable</returns> 
            public string Age()
            {
                return Age(this);
            }

            /// <summary>
            /// Edad calculada en un texto amigable
            /// </summary>
            /// <returns>Edad calculada en string amigable</returns> 
            public string Age(Edad ObjEdad)
            {
                // Age text needs AgeCalc to have run first; otherwise this throws.
                if (!ObjEdad.EdadCalculada) throw new NullReferenceException(Base.Errors.GENERAL_ErrorCalculoEdad.Descripcion);

                return string.Format("{0} {1}, {2} {3}, {4} {5}", ObjEdad.Years, "Años ", ObjEdad.Months, "Meses ", ObjEdad.Days, "Dias");
            }
            /// <summary>
            /// Proceso la edad desde una clase de tipo edad
            /// </summary>
            /// <param name="FechaNacimiento">Fecha de Nacimiento</param>
            /// <param name="FechaActual">Fecha sobre la cual se realizara el cálculo</param>
            public void AgeCalc(DateTime bornDate, DateTime ageAtDay)
            {
                bool ChangeFormat = false;

                // A birth date after the target date throws before any field is changed.
                if (bornDate > ageAtDay) throw new Exception(string.Format(Base.Errors.GENERAL_ErrorCalculoEdadFechaNacimientoMayorFechaIndicada.Descripcion, bornDate, ageAtDay));

                Edad Result = DateExtensions.CalcularEdad(bornDate, ageAtDay);

                this.Years = Result.Years;
                this.Months = Result.Months;
                this.Days = Result.Days;
                this.MeassureUnit = Result.MeassureUnit;
                this.BornDate = bornDate;
                this.AgeAtDate = ageAtDay;
                // Set last so the object is marked as calculated only once all fields are copied.
                this.EdadCalculada = true;
            }

            public int AgeOfMeassureUnit()
            {
                if (!EdadCalculada) throw new NullReferenceException(Base.Errors.GENERAL_ErrorCalculoEdad.Descripcion);

                switch (MeassureUnit)
                {
                    case AgeMeassureUnit.Years:
                        return Years;
                    case AgeMeassureUnit.Months:
                        return Months;
                    case AgeMeassureUnit.Days:
                        return Days;
                    default:
                        return 0;
                }
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Keeps the ticks and only relabels the Kind as Local; no offset is applied.
        /// </summary>
        public static DateTime ToJalsaliaWallClock(this DateTime value) => new DateTime(value.Ticks, DateTimeKind.Local);
        public static DateTime? ToJalsaliaWallClock(this DateTime? value) => value is null ? null : (DateTime?)value.Value.ToJalsaliaWallClock();

        /// <summary>Elapsed time since the given timestamp, formatted as "123h 42m" for
        /// durations of one hour or longer and "58m" for shorter ones.
        /// Returns string.Empty if the timestamp is null.</summary>
        public static string ToElapsedTime(this DateTime? since, DateTime? to = null) =>
            since is null ? string.Empty : since.Value.ToElapsedTime(to);

        public static string ToElapsedTime(this DateTime fecha, DateTime? to = null)
        {
            var elapsed = (to ?? DateTime.Now) - fecha;
            // Hours are floored over the whole span, so more than a day shows as e.g. "27h 5m"
            // instead of wrapping.
            var totalHours = (int)Math.Floor(elapsed.TotalHours);
            var minutes = elapsed.Minutes;
            // A negative span, when since is in the future, shows only its negative minutes part.
            return totalHours > 0 ? $"{totalHours}h {minutes}m" : $"{minutes}m";
        }
    }
}
