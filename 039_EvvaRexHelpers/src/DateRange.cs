namespace EvvaRex.Helpers
{
    using EvvaRex.Common.Enums;
    using EvvaRex.Modelos.Shared.Enums;
    using EvvaRex.Modelos.Shared.Base;
    using System;

    /// <summary>
    /// Evento cuando se cambia el rango
    /// </summary>
    public class RangeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Para constructores
        /// </summary>
        /// <param name="startDate">Fecha de inicio del rango</param>
        /// <param name="endDate">Fecha fin del rango</param>
        public RangeChangedEventArgs(DateTime startDate, DateTime endDate, DateRangeChanges changeType)
        {
            StartDate = startDate;
            EndDate = endDate;
            ChangeType = changeType;
        }
        /// <summary>
        /// Fecha de inicio del rango
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Fecha fin del rango termina a las 23:59
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Indica que propiedad se ha cambiado
        /// </summary>
        public DateRangeChanges ChangeType { get; set; }
    }
    /// <summary>
    /// Rango de fechas
    /// </summary>
    public class DateRange : BaseModel
    {
        /// <summary>
        /// Evento cuando se cambia el rango
        /// </summary>
        public event RangeChangedHandler RangeChanged;

        /// <summary>
        /// Raises RangeChanged for each setter separately, so a listener may see a half-updated
        /// range.
        /// </summary>
        protected virtual void OnRangeChanged(RangeChangedEventArgs e)
        {
            RangeChanged?.Invoke(this, e);
        }

        public DateRange()
        {
            StartDate = DateTime.Today;
            EndDate = DateTime.Today;
            PropertyChanged += DateRange_PropertyChanged;

        }

        /// <summary>
        /// Validates the range after each property change unless a preset is being applied. On
        /// failure the lock is released before the exception is rethrown, and the throw resets the
        /// stack trace.
        /// </summary>
        private void DateRange_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!LockPropertyChanged)
            {
                try
                {
                    FechasHelper.DateRange(StartDate, EndDate);
                }
                catch (Exception ex)
                {
                    UnLockChanges();
                    throw ex;
                }
            }
        }

        private DateTime _StartDate;
        public DateTime StartDate
        {
            get => _StartDate;
            set
            {
                // The start is always moved to the beginning of its day.
                SetProperty(ref _StartDate, value.IncioDelDia());
                // The event fires even if SetProperty found no change.
                RangeChangedEventArgs e = new RangeChangedEventArgs(StartDate, EndDate, DateRangeChanges.StartDate);
                OnRangeChanged(e);
            }
        }
        private DateTime _EndDate;
        public DateTime EndDate
        {
            get => _EndDate;
            set
            {
                // The end is moved to the end of its day with 999 ms, so IsInRange includes the
                // whole final day.
                SetProperty(ref _EndDate, value.FinDelDia(999));
                RangeChangedEventArgs e = new RangeChangedEventArgs(StartDate, EndDate, DateRangeChanges.EndDate);
                OnRangeChanged(e);
            }
        }

        private AsyncObservableCollection<EnumDetail<RangosPredeterminadosFechas>> _RangosPredeterminados;
        public AsyncObservableCollection<EnumDetail<RangosPredeterminadosFechas>> RangosPredeterminados
        {
            get
            {
                // The list is built from the resources on first read, after the constructor has
                // run.
                _RangosPredeterminados = _RangosPredeterminados
                    ?? new AsyncObservableCollection<EnumDetail<RangosPredeterminadosFechas>>(
                        EnumHelper.GetEnumDescriptionsFromResx<RangosPredeterminadosFechas>());
                return _RangosPredeterminados;
            }
            set { SetProperty(ref _RangosPredeterminados, value); }
        }

        private EnumDetail<RangosPredeterminadosFechas> _RangoPredeterminado;
        public EnumDetail<RangosPredeterminadosFechas> RangoPredeterminado
        {
            get => _RangoPredeterminado;
            set
            {
                // Validation is turned off while both dates change, because setting StartDate
                // first can briefly leave it after the old EndDate.
                LockChanges();
                try
                {
                    SetProperty(ref _RangoPredeterminado, value);
                    // A null preset throws here.
                    var Fechas = FechasHelper.CalcDateRange(RangoPredeterminado.IdEnum);
                    StartDate = Fechas.StartDate;
                    EndDate = Fechas.EndDate;
                }
                finally
                {
                    UnLockChanges();
                }
                // After the two per-date events, one combined event is raised for the whole
                // change.
                RangeChangedEventArgs e = new RangeChangedEventArgs(StartDate, EndDate, DateRangeChanges.StartDateAndEndDate);
                OnRangeChanged(e);
            }
        }
        /// <summary>
        /// Indica si la fecha indicada se encuentra entre las fechas del rango
        /// </summary>
        /// <param name="date">Fecha a evaluar si esta incluida en el rango</param>
        /// <returns>Indica si está</returns>
        public bool IsInRange(DateTime date)
        {
            // Both limits are inclusive.
            if (date >= StartDate && date <= EndDate)
                return true;
            else
                return false;
        }
    }
    /// <summary>
    /// Delegado para eventos de los cambios en el rango
    /// </summary>
    /// <param name="sender">DateRange</param>
    /// <param name="e">Info del rango cambiado</param>
    public delegate void RangeChangedHandler(object sender, RangeChangedEventArgs e);
}
