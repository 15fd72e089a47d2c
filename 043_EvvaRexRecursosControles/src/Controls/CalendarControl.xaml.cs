/*
 * Wraps a WPF Calendar (CalendarObj) and exposes its selection, marked days and shown date range
 * as bindable dependency properties. Bound SelectedDates or SelectedDate values are pushed into
 * the Calendar, and the user's selection in the Calendar is copied back out. The private
 * SelectedDatesSource flag marks which direction is in progress, so each side ignores the echo of
 * its own write. Every day button registers itself on Loaded. HighlightDay gives dates found in
 * MarkedDates a bottom border, and Check reapplies this to all registered buttons when the marked
 * list or the displayed month changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace EvvaRex.Recursos.Controles.Controls
{
    public partial class CalendarControl : UserControl
    {
        #region Properties
        /// <summary>
        /// Filled by CalendarDayButton_Loaded in load order and never emptied; SetDisplayedDates
        /// reads its first and last entries.
        /// </summary>
        public List<CalendarDayButton> CalendarButtons { get; set; } = new List<CalendarDayButton>();
        /// <summary>
        /// The default list is a single instance held by the metadata and shared by every control
        /// that has no value of its own. Only assigning a new list runs OnMarkedDatesChanged;
        /// adding to the current list does not re-highlight anything.
        /// </summary>
        public static readonly DependencyProperty MarkedDatesProperty =
                DependencyProperty.Register("MarkedDates", typeof(List<DateTime>), typeof(CalendarControl), new PropertyMetadata(new List<DateTime>(), OnMarkedDatesChanged));
        public List<DateTime> MarkedDates
        {
            get { return (List<DateTime>)GetValue(MarkedDatesProperty); }
            set { SetValue(MarkedDatesProperty, value); }
        }
        private static void OnMarkedDatesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CalendarControl control = (CalendarControl)d;
            control?.Check();
        }
        public static readonly DependencyProperty FirstDisplayedDateProperty =
                DependencyProperty.Register("FirstDisplayedDate", typeof(DateTime), typeof(CalendarControl), new PropertyMetadata(null));
        public DateTime FirstDisplayedDate
        {
            get { return (DateTime)GetValue(FirstDisplayedDateProperty); }
            set { SetValue(FirstDisplayedDateProperty, value); }
        }
        public static readonly DependencyProperty LastDisplayedDateProperty =
                       DependencyProperty.Register("LastDisplayedDate", typeof(DateTime), typeof(CalendarControl), new PropertyMetadata(null));
        public DateTime LastDisplayedDate
        {
            get { return (DateTime)GetValue(LastDisplayedDateProperty); }
            set { SetValue(LastDisplayedDateProperty, value); }
        }
        public static readonly DependencyProperty SelectedDatesProperty =
                        DependencyProperty.Register("SelectedDates", typeof(ObservableCollection<DateTime>), typeof(CalendarControl), new PropertyMetadata(new ObservableCollection<DateTime>(), OnSelectedDatesChanged));
        public ObservableCollection<DateTime> SelectedDates
        {
            get { return (ObservableCollection<DateTime>)GetValue(SelectedDatesProperty); }
            set { SetValue(SelectedDatesProperty, value); }
        }
        private static void OnSelectedDatesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CalendarControl control = (CalendarControl)d;
            if (control != null)
            {
                // Skipped while the Calendar itself is writing SelectedDates, so the copy made in
                // Calendar_SelectedDatesChanged is not pushed back.
                if (control.SelectedDatesSource == SelectedDatesSourceChange.None)
                {
                    // Min throws on an empty sequence, hence the Any check; for bound dates {5
                    // Mar, 2 Mar} the Calendar moves to show 2 Mar.
                    if (control.SelectedDates.Any())
                        control.CalendarObj.DisplayDate = control.SelectedDates.Min();
                    // FromBinding makes Calendar_SelectedDatesChanged ignore the events raised by
                    // the Clear and Add calls below.
                    control.SelectedDatesSource = SelectedDatesSourceChange.FromBinding;
                    control.CalendarObj.SelectedDates.Clear();
                    foreach (var date in control.SelectedDates)
                    {
                        control.CalendarObj.SelectedDates.Add(date);
                    }
                    control.SelectedDatesSource = SelectedDatesSourceChange.None;
                }
            }
        }
        /// <summary>
        /// DateTime.Now is evaluated once, when the property is registered, so every control
        /// defaults to that same moment.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty =
               DependencyProperty.Register("SelectedDate", typeof(DateTime), typeof(CalendarControl), new PropertyMetadata(DateTime.Now, OnSelectedDateChanged));
        public DateTime SelectedDate
        {
            get { return (DateTime)GetValue(SelectedDateProperty); }
            set { SetValue(SelectedDateProperty, value); }
        }
        private static void OnSelectedDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CalendarControl control = (CalendarControl)d;
            if (control != null)
            {
                if (control.SelectedDatesSource == SelectedDatesSourceChange.None)
                {
                    control.CalendarObj.DisplayDate = control.SelectedDate;
                    control.SelectedDatesSource = SelectedDatesSourceChange.FromBinding;
                    control.CalendarObj.SelectedDates.Clear();
                    control.CalendarObj.SelectedDates.Add(control.SelectedDate);
                    control.SelectedDatesSource = SelectedDatesSourceChange.None;
                }
            }
        }
        /// <summary>
        /// Stays 0 until Calendar_DisplayDateChanged assigns it, unless it is set from outside.
        /// </summary>
        public static readonly DependencyProperty YearProperty =
            DependencyProperty.Register("Year", typeof(int), typeof(CalendarControl), new PropertyMetadata(0));
        /// <summary>
        /// Año del calendario enlazado
        /// </summary>
        public int Year
        {
            get { return (int)GetValue(YearProperty); }
            set { SetValue(YearProperty, value); }
        }
        public static readonly DependencyProperty MonthProperty =
                        DependencyProperty.Register("Month", typeof(int), typeof(CalendarControl), new PropertyMetadata(0));
        /// <summary>
        /// Mes del calendario enlazado
        /// </summary>
        public int Month
        {
            get { return (int)GetValue(MonthProperty); }
            set { SetValue(MonthProperty, value); }
        }
        #endregion
        public CalendarControl()
        {
            InitializeComponent();

        }

        #region Events
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Assumes AddedDate has a value. Check runs after Year and Month are updated, so the
        /// highlight of every registered button is re-evaluated.
        /// </summary>
        private void Calendar_DisplayDateChanged(object sender, CalendarDateChangedEventArgs e)
        {
            Year = e.AddedDate.Value.Year;
            Month = e.AddedDate.Value.Month;
            Check();
        }
        private void CalendarDayButton_Loaded(object sender, RoutedEventArgs e)
        {
            CalendarDayButton button = (CalendarDayButton)sender;
            // Each day button's DataContext holds the date it shows.
            DateTime date = (DateTime)button.DataContext;
            HighlightDay(button, date);

            // Si la CalendarDayButton aún no está en la lista, la agrego
            if (!CalendarButtons.Contains(button)) CalendarButtons.Add(button);

            SetDisplayedDates(date);
            // When the Calendar gives this button a different date, the handler below
            // re-highlights it and refreshes the displayed range.
            button.DataContextChanged += CalendarButton_DataContextChanged;
        }

        private void CalendarButton_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            CalendarDayButton button = (CalendarDayButton)sender;
            DateTime date = (DateTime)button.DataContext;
            HighlightDay(button, date);
            SetDisplayedDates(date);
        }

        /// <summary>
        /// FromEvent marks a copy from the Calendar into SelectedDates, FromBinding marks a copy
        /// from the properties into the Calendar, and None lets either handler act.
        /// </summary>
        enum SelectedDatesSourceChange { None, FromEvent, FromBinding }
        private SelectedDatesSourceChange SelectedDatesSource { get; set; }
        private void Calendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SelectedDatesSource == SelectedDatesSourceChange.None)
            {
                SelectedDatesSource = SelectedDatesSourceChange.FromEvent;
                // A new collection is assigned so the property change fires;
                // OnSelectedDatesChanged then sees FromEvent and does nothing.
                SelectedDates = new ObservableCollection<DateTime>(CalendarObj.SelectedDates);
                SelectedDatesSource = SelectedDatesSourceChange.None;
                // Runs after the flag is back to None, so a changed SelectedDate goes through
                // OnSelectedDateChanged, which reselects that same date in the Calendar under
                // FromBinding.
                if (SelectedDates.Count() == 1)
                    SelectedDate = SelectedDates.First();
            }
        }
        private void HighlightDay(CalendarDayButton button, DateTime date)
        {
            // With MarkedDates null, the button keeps whatever border it already had.
            if (MarkedDates != null && button != null)
            {
                // Contains compares whole DateTime values, so a marked date matches a button date
                // only when their time parts are also identical.
                if (MarkedDates.Contains(date))
                {
                    button.BorderBrush = Brushes.OrangeRed;
                    button.BorderThickness = new Thickness(0, 0, 0, 2);
                }
                else
                {
                    button.BorderBrush = null;
                    button.BorderThickness = new Thickness(0);
                }
            }
        }
        private void Check()
        {
            foreach (CalendarDayButton calendarDate in CalendarButtons)
            {
                HighlightDay(calendarDate, (DateTime)calendarDate.DataContext);
            }
        }
        public void SetDisplayedDates(DateTime date)
        {
            // FirstDisplayedDate comes from the first registered button, which is the first one
            // that loaded.
            FirstDisplayedDate = (DateTime)CalendarButtons.First().DataContext;
            // LastDisplayedDate is only set once all 42 buttons of the month grid (6 weeks of 7
            // days) are registered; with, say, 20 loaded, it keeps its previous value.
            if (CalendarButtons.Count() == 42)
                LastDisplayedDate = (DateTime)CalendarButtons.Last().DataContext;
        }
        private void UserControl_MouseUp(object sender, MouseButtonEventArgs e)
        {

        }
        private void CalendarObj_MouseUp(object sender, MouseButtonEventArgs e)
        {

        }
        #endregion
    }
}
