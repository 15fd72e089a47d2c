/*
 * Holds a start and end date and measures the span between them in a chosen unit.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Demanda {
    public class DurationBase:BaseModel, IDuration {
        DateTime _StartDate;
        public DateTime StartDate {
            get => _StartDate;
            set => SetProperty(ref _StartDate, value);
        }

        DateTime _EndDate;
        public DateTime EndDate {
            get => _EndDate;
            set => SetProperty(ref _EndDate, value);
        }

        /// <summary>
        /// Takes the absolute value of StartDate minus EndDate, so date order never matters.
        /// Second, minute and hour totals truncate toward zero, and Days or any unlisted unit uses
        /// the whole-days part. For example, 1 h 30 min gives 90 minutes or 1 hour, and 1 day 23 h
        /// gives 1 day.
        /// </summary>
        public int GetDuration(DurationUnit durationUnit) {
            switch (durationUnit) {
                case DurationUnit.Seconds:
                    return Math.Abs((int)StartDate.Subtract(EndDate).TotalSeconds);
                case DurationUnit.Minutes:
                    return Math.Abs((int)StartDate.Subtract(EndDate).TotalMinutes);
                case DurationUnit.Days:
                    return Math.Abs(StartDate.Subtract(EndDate).Days);
                case DurationUnit.Hours:
                    return Math.Abs((int)StartDate.Subtract(EndDate).TotalHours);
                default:
                    return Math.Abs(StartDate.Subtract(EndDate).Days);
            }
        }
    }
}
