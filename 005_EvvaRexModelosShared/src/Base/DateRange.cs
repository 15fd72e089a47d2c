/*
 * Holds a start and an end date that are adjusted on assignment, can be set together from a
 * predefined range choice, and notify listeners through RangeChanged. Each date setter stores the
 * adjusted value and raises its own event. Choosing a predefined range sets both dates under
 * LockChanges, so the PropertyChanged check is skipped until both are in place, and then raises
 * one combined event.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.ComponentModel;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Event data carrying both dates as they stand after a change, plus which part of the range
    /// changed.
    /// </summary>
    public class RangeChangedEventArgs : EventArgs
    {
        public RangeChangedEventArgs(DateTime startDate,DateTime endDate, DateRangeChanges changeType)
        {
            StartDate = startDate;
            EndDate = endDate;
            ChangeType = changeType;
        }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public   DateRangeChanges ChangeType{ get; set; }
    }
    public class DateRange : BaseModel
    {
        private DateTime _StartDate;
        private DateTime _EndDate;
        private AsyncObservableCollection<EnumDetail<RangosPredeterminadosFechas>> _RangosPredeterminados;
        private EnumDetail<RangosPredeterminadosFechas> _RangoPredeterminado;

        public event RangeChangedHandler RangeChanged;
        protected virtual void OnRangeChanged(RangeChangedEventArgs e)
        {
            RangeChanged?.Invoke(this, e);
        }
        public DateRange()
        {
            // Both dates start as today; the PropertyChanged handler is attached only after these
            // assignments, so they do not run the range check.
            StartDate = DateTime.Today;
            EndDate = DateTime.Today;
            this.PropertyChanged += DateRange_PropertyChanged;
        }

        private void DateRange_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While changes are locked the check is skipped; otherwise DateExtensions.DateRange is
            // called for its exception, which is rethrown after UnLockChanges.
            if (!LockPropertyChanged)
            {
                try
                {
                    var x = DateExtensions.DateRange(StartDate, EndDate);
                }
                catch (Exception ex)
                {
                    UnLockChanges();
                    throw ex;
                }
            }
        }
        public DateTime StartDate
        {
            get
            {
                return this._StartDate;
            }
            set
            {
                // The value goes through TruncTime before storing, and RangeChanged is raised on
                // every assignment whether or not SetProperty saw a change.
                SetProperty(ref this._StartDate, value.TruncTime());
                RangeChangedEventArgs e = new RangeChangedEventArgs(StartDate, EndDate, DateRangeChanges.StartDate);
                OnRangeChanged(e);

            }
        }
        public DateTime EndDate
        {
            get
            {
                return this._EndDate;
            }
            set
            {
                // Stored through JustBeforeNextDay; as with StartDate, the event fires on every
                // assignment.
                SetProperty(ref this._EndDate, value.JustBeforeNextDay());
                RangeChangedEventArgs e = new RangeChangedEventArgs(StartDate, EndDate, DateRangeChanges.EndDate);
                OnRangeChanged(e);
            }
        }

       

        public AsyncObservableCollection<EnumDetail<RangosPredeterminadosFechas>> RangosPredeterminados
        {
            get
            {
                // Built on first read from the enum's resource descriptions.
                _RangosPredeterminados = _RangosPredeterminados ?? new AsyncObservableCollection<EnumDetail<RangosPredeterminadosFechas>>(EnumHelper.GetEnumDescriptionsFromResx<RangosPredeterminadosFechas>());
                return _RangosPredeterminados;
            }
            set
            {
                SetProperty(ref this._RangosPredeterminados, value);
            }
        }

        public EnumDetail<RangosPredeterminadosFechas> RangoPredeterminado
        {
            get
            {
                return this._RangoPredeterminado;
            }
            set
            {
                // A null value fails at IdEnum, but the finally block still unlocks. Listeners
                // receive the StartDate and EndDate events first, then this combined one.
                LockChanges();
                try
                {
                    var EnumChoosen = value.IdEnum;
                    DateRange TempDates = EnumChoosen.CalcDateRange();
                    StartDate = TempDates.StartDate;
                    EndDate = TempDates.EndDate;
                    SetPropertyNocheckChange(ref this._RangoPredeterminado, value);
                }
                finally
                {
                    UnLockChanges();
                }
                RangeChangedEventArgs e = new RangeChangedEventArgs(StartDate,EndDate, DateRangeChanges.StartDateAndEndDate);
                OnRangeChanged(e);
            }
        }

        public Boolean IsInRange(DateTime date)
        {
            // Inclusive at both ends, compared against the stored adjusted dates.
            if (date >= StartDate && date <= EndDate)
                return true;
            else
                return false;
        }
    }
}
