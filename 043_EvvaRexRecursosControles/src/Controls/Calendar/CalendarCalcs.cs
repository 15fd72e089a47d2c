using System;

namespace EvvaRex.Recursos.Controles.Controls.Calendar
{
    /// <summary>
    /// The day view's vertical scale: a day is DayHeigth units tall, HourHeigth per hour, so a time of day and a
    /// height map to each other in proportion.
    /// </summary>
    public static class CalendarCalcs
    {
        public const int HourHeigth = 60;
        public const int DayHeigth = 24 * HourHeigth;
        private const double MinutesPerDay = 24 * 60;

        public static double HourToYPosition(DateTime time) => time.TimeOfDay.TotalMinutes * DayHeigth / MinutesPerDay;

        public static double ObjectHeight(DateTime start, DateTime end) => (end - start).TotalMinutes * DayHeigth / MinutesPerDay;

        /// <summary>
        /// The time of day at height y on the given date; an appointment of durationMinutes starting there is kept
        /// inside the day.
        /// </summary>
        public static DateTime YPosToHour(DateTime date, double y, double durationMinutes)
        {
            double minutes = Math.Max(0, Math.Min(y * MinutesPerDay / DayHeigth, MinutesPerDay - durationMinutes));
            return date.Date.AddMinutes(minutes);
        }
    }
}
