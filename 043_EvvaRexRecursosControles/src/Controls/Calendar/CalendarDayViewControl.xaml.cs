/*
 * Draws one day's appointments as sized, positioned controls and lets the user pick an hour with
 * the mouse or drag an appointment to a new time. Assigning DayToShow subscribes to its
 * Appointments collection, so any change reruns DrawAppointments. That method clears earlier
 * groups, sorts by start time, gathers overlapping appointments with GetParallels, and lays each
 * group side by side in a child grid. The passes share the PreProcessed and Drawed flags, the
 * InParalell list and the ColIndex and ZIndex counters, so grouping must finish for every
 * appointment before drawing begins.
 */
using EvvaRex.Recursos.Controles.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace EvvaRex.Recursos.Controles.Controls.Calendar
{
    /// <summary>
    /// Interaction logic for CalendarDayViewControl.
    /// </summary>
    public partial class CalendarDayViewControl : UserControl
    {
        /// <summary>
        /// Z order handed to the next group grid; it is decremented after each group, so groups
        /// drawn earlier (earlier start) sit above later ones where they overlap.
        /// </summary>
        public int ZIndex { get; set; } = 9999;
        /// <summary>
        /// Column for the next control inside the current group grid; DrawAppointment resets it to
        /// 0 and DrawAppointMentHelper advances it by one per control.
        /// </summary>
        public int ColIndex { get; set; } = 0;


        public CalendarDayViewControl()
        {
            InitializeComponent();

            // Fixes the day grid's height so that CalendarCalcs positions and heights map onto the
            // same scale.
            DayViewGrd.Height = (double)CalendarCalcs.DayHeigth;
        }

        #region Properties

        #region ShowHourHeaders

        public Visibility ShowHourHeaders
        {
            get { return (Visibility)GetValue(ShowHourHeadersProperty); }
            set { SetValue(ShowHourHeadersProperty, value); }
        }

        public static readonly DependencyProperty ShowHourHeadersProperty =
            DependencyProperty.Register("ShowHourHeaders", typeof(Visibility),
                typeof(CalendarDayViewControl), new PropertyMetadata(Visibility.Visible));

        #endregion

        #region DateToShow

        public DateTime DateToShow
        {
            get { return (DateTime)GetValue(DateToShowProperty); }
            set { SetValue(DateToShowProperty, value); }
        }

        // Using a DependencyProperty as the backing store for DateToShow.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DateToShowProperty =
            DependencyProperty.Register("DateToShow", typeof(DateTime),
                typeof(CalendarDayViewControl), new PropertyMetadata(null));

        #endregion

        #region DayToShow

        /// <summary>
        /// Assigning a Day only moves the collection subscription in OnDayToShowChanged; it does
        /// not draw by itself, so appointments appear on the next collection change or an explicit
        /// DrawAppointments call.
        /// </summary>
        public Day DayToShow
        {
            get { return (Day)GetValue(DayToShowProperty); }
            set { SetValue(DayToShowProperty, value); }
        }

        private static void OnDayToShowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            CalendarDayViewControl c = d as CalendarDayViewControl;
            if (c != null)
            {
                Day olddatasource = e.OldValue as Day;
                if (olddatasource != null)
                {
                    // Detaching the old day's handler stops its collection changes from redrawing
                    // this control after it shows another day.
                    olddatasource.Appointments.CollectionChanged -= c.AppointmentsCollectionChanged;
                }

                Day newdatasource = e.NewValue as Day;
                if (newdatasource != null)
                {
                    newdatasource.Appointments.CollectionChanged += c.AppointmentsCollectionChanged;
                }
            }
        }
        private void AppointmentsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Every kind of change (add, remove, reset) rebuilds the whole layout rather than
            // patching it.
            DrawAppointments();
        }


        public static readonly DependencyProperty DayToShowProperty =
            DependencyProperty.Register("DayToShow", typeof(Day),
                typeof(CalendarDayViewControl), new PropertyMetadata(null, OnDayToShowChanged));

        #endregion

        #region HourLabel

        /// <summary>
        /// Updated by TrackHour with the time under the pointer.
        /// </summary>
        public DateTime HourLabel
        {
            get { return (DateTime)GetValue(HourLabelProperty); }
            set { SetValue(HourLabelProperty, value); }
        }

        // Using a DependencyProperty as the backing store for HourLabel.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty HourLabelProperty =
            DependencyProperty.Register("HourLabel", typeof(DateTime),
                typeof(CalendarDayViewControl), new PropertyMetadata(null));

        #endregion

        #endregion


        public void DrawAppointments()
        {
            // Only Grid children are removed, which are the group grids added by DrawAppointment;
            // other elements of DayViewGrd, such as the hour label, stay.
            RemoveFromGrid<Grid>(DayViewGrd);
            if (DayToShow.Appointments != null)
            {
                // Reset vars.
                foreach (Appointment tmpApp in DayToShow.Appointments)
                {
                    // Flags are cleared so that appointments grouped or drawn in an earlier pass
                    // are handled again.
                    tmpApp.PreProcessed = false;
                    tmpApp.Drawed = false;
                }
                InParalell = new List<Appointment>();
                // Sorting by start matters: GetParallels only collects appointments that start at
                // or after the current one, so each group is rooted at its earliest appointment.
                List<Appointment> theAppointmens = DayToShow.Appointments.OrderBy(o => o.AppointmentStartDate).ToList();
                foreach (Appointment appointment in theAppointmens)
                {
                    // Appointments already pulled into an earlier group are skipped, so they get
                    // no group of their own.
                    if (!appointment.PreProcessed)
                        appointment.ParallelAppointments = GetParallels(appointment, theAppointmens,
                            new List<Appointment>());
                }
                foreach (Appointment appointment in theAppointmens)
                {
                    // For example, with A 9:00-10:00, B 9:30-11:00, C 10:30-11:30 and D
                    // 12:00-13:00, A's group is [B, C], so this loop draws A, B and C together in
                    // one grid and then D alone.
                    if (!appointment.Drawed)
                        DrawAppointment(appointment);
                }
            }
        }

        private void DrawAppointment(Appointment appointment)
        {
            // Reset col index.
            this.ColIndex = 0;

            DateTime start = appointment.AppointmentStartDate;
            DateTime end = appointment.ParallelAppointments.Count() == 0 ? appointment.AppointmentEndDate : appointment.ParallelAppointments.Max(m => m.AppointmentEndDate);

            // One grid per group, placed at the group's first start time; each control inside is
            // offset from that start.
            Grid parentGrid = new Grid
            {
                VerticalAlignment = VerticalAlignment.Top,
                // Margin has to be always considering the first appointment inside the grid.
                Margin = new Thickness(0, CalendarCalcs.HourToYPosition(start), 0, 0)
            };
            // Draw the parent appointment.
            DrawAppointMentHelper(appointment, start, parentGrid);
            // Each group gets a distinct Z index taken from the shared counter.
            Panel.SetZIndex(parentGrid, ZIndex);
            ZIndex--;
            // Draw all the other parallel appointments, all inside the same grid.
            foreach (Appointment paralellApp in appointment.ParallelAppointments)
            {
                DrawAppointMentHelper(paralellApp, start, parentGrid);
            }
            DayViewGrd.Children.Add(parentGrid);
        }

        private AppointmentControl DrawAppointMentHelper(Appointment appointment, DateTime referenceDate, Grid grid)
        {
            // Add a column.
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            // The height covers the appointment's own duration, while the margin is the gap
            // between the group start and this appointment's start, e.g. 9:00 to 9:30 for B in a
            // group rooted at A.
            double height = CalendarCalcs.ObjectHeight(appointment.AppointmentStartDate, appointment.AppointmentEndDate);
            double margin = CalendarCalcs.ObjectHeight(referenceDate, appointment.AppointmentStartDate);

            // Create the new UserControl.
            AppointmentControl tmpAppointmentControl = new AppointmentControl
            {
                Height = height,
                MinHeight = height,
                MaxHeight = height,
                AppointmentToShow = appointment,
                Margin = new Thickness(0, margin, 0, 0),
                VerticalAlignment = VerticalAlignment.Top
            };
            // Each new ColumnDefinition defaults to star width, so a group of three controls
            // splits the day width into thirds.
            Grid.SetColumn(tmpAppointmentControl, this.ColIndex);
            grid.Children.Add(tmpAppointmentControl);
            // Marked drawn so that DrawAppointments does not draw a grouped appointment again as
            // its own group.
            appointment.Drawed = true;
            this.ColIndex++;
            return tmpAppointmentControl;
        }

        #region Recursivity Helpers.

        /// <summary>
        /// Already processed appointments.
        /// </summary>
        public List<Appointment> InParalell { get; set; }

        /// <summary>
        /// Determines de parallel (horizontal) appointments if any.
        /// </summary>
        /// <param name="appointment"></param>
        /// <param name="appointments"></param>
        /// <param name="parallelAppointments"></param>
        /// <returns></returns>
        private List<Appointment> GetParallels(Appointment appointment, List<Appointment> appointments,
            List<Appointment> parallelAppointments)
        {
            // Marking the appointment first keeps the recursive calls from reaching it again.
            appointment.PreProcessed = true;
            // The filter runs once, before the loop; appointments marked during recursion can
            // still come up later in this loop, and the InParalell check below keeps them from
            // being added twice.
            foreach (Appointment tmpAppointment in appointments.Where(x =>
                x.PreProcessed == false).ToList())
            {
                // If the appointment is parallel, add it to the collection,
                // and continue with the next.
                if (tmpAppointment.AppointmentStartDate >= appointment.AppointmentStartDate
                    && tmpAppointment.AppointmentStartDate < appointment.AppointmentEndDate)
                {
                    // Identity is by DetailId, so two Appointment objects sharing a DetailId count
                    // as one.
                    if (InParalell.Where(x => x.DetailId == tmpAppointment.DetailId).FirstOrDefault() == null)
                    {
                        InParalell.Add(tmpAppointment);
                        parallelAppointments.Add(tmpAppointment);
                        // Recursing with the same list builds chains: B overlaps A and C overlaps
                        // B, so C joins A's group even though C starts after A ends.
                        GetParallels(tmpAppointment, appointments, parallelAppointments);
                    }
                }
            }
            return parallelAppointments;
        }
        #endregion



        public void RemoveFromGrid<T>(Grid grid)
        {
            // Children are copied to a list first, because removing from the collection while
            // enumerating it directly would break the enumeration.
            foreach (UIElement item in grid.Children.Cast<UIElement>().ToList())
            {
                if (item is T)
                {
                    grid.Children.Remove(item);
                }
            }
        }



        #region Mouse Events.
        private void TrackHour(Point point)
        {
            double xPos = point.X;
            double yPos = point.Y;

            // Once the pointer is farther right than the label's width, the label moves to the
            // left of the pointer; near the bottom edge it moves above the pointer, so it stays
            // inside the control.
            if (LblHour.ActualWidth < point.X)
                xPos = point.X - LblHour.ActualWidth;
            if ((this.ActualHeight - point.Y) < LblHour.ActualHeight)
                yPos = point.Y - LblHour.ActualHeight;

            LblHour.Margin = new Thickness(xPos, yPos, 0, 0);
            // A duration of 0 is passed here, while the drop handler passes the appointment's
            // duration in minutes.
            HourLabel = CalendarCalcs.YPosToHour(DayToShow.Date, point.Y, 0);
        }

        private void DayViewGrd_MouseMove(object sender, MouseEventArgs e)
        {
            // Hour tracking runs only when a day is set and it allows new appointments.
            if (DayToShow?.CanAddAppointment ?? false)
            {
                TrackHour(e.GetPosition(ThisCalendarDay));
            }
        }

        private void DayViewGrd_MouseEnter(object sender, EventArgs e)
        {
            if (DayToShow?.CanAddAppointment ?? false)
                LblHour.Visibility = Visibility.Visible;
        }

        private void DayViewGrd_MouseLeave(object sender, EventArgs e)
        {
            // Hides the label when adding is allowed or the label is showing, which covers a label
            // left visible by a drag.
            if ((DayToShow?.CanAddAppointment ?? false) || LblHour.Visibility == Visibility.Visible)
                LblHour.Visibility = Visibility.Hidden;
        }

        private void DayViewGrd_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (DayToShow?.CanAddAppointment ?? false)
            {
                Point point = e.GetPosition(this.ThisCalendarDay);
                // A click records the hour under the pointer on the Day.
                DayToShow.SelectedHour = CalendarCalcs.YPosToHour(DayToShow.Date, point.Y, 0);
            }
        }

        private void ThisCalendarDay_DragEnter(object sender, DragEventArgs e)
        {
            // Unlike MouseEnter, a drag shows the label whether or not the day allows new
            // appointments.
            LblHour.Visibility = Visibility.Visible;
        }

        private void ThisCalendarDay_Drop(object sender, DragEventArgs e)
        {
            CalendarDayViewControl calendarDayViewControl = sender as CalendarDayViewControl;
            if (calendarDayViewControl != null)
            {
                Day vmDay = calendarDayViewControl.DayToShow;
                if (vmDay != null)
                {
                    // Only data stored under the "Appointment" format and holding an Appointment
                    // is handled; any other drop just hides the label.
                    Appointment appointment = e.Data.GetData("Appointment") as Appointment;

                    if (appointment != null)
                    {
                        if (IsValidAppointment(appointment))
                        {
                            Point point = e.GetPosition(ThisCalendarDay);

                            // Calculate the new position.
                            DateTime newStartTime = CalendarCalcs.YPosToHour(DayToShow.Date, point.Y,
                                (appointment.AppointmentEndDate - appointment.AppointmentStartDate).TotalMinutes);
                            DateTime orStart = appointment.AppointmentStartDate;
                            DateTime orEnd = appointment.AppointmentEndDate;
                            appointment.AppointmentStartDate = newStartTime;
                            // The original length is kept: a 9:00-10:30 appointment dropped at
                            // 14:00 becomes 14:00-15:30.
                            double duration = (orEnd - orStart).TotalMinutes;
                            appointment.AppointmentEndDate = newStartTime.AddMinutes(duration);
                            // The appointment is changed in place; the callback, when set, is left
                            // to handle the move.
                            appointment.OnDropAction?.Invoke();
                        }

                    }
                }
            }
            // Runs for every drop, valid or not.
            LblHour.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Returns false when start is not before end, when the customer or employee is missing or
        /// has Id 0, or when there is no activity. Every check runs, but any single failure makes
        /// the result false.
        /// </summary>
        private bool IsValidAppointment(Appointment appointment)
        {
            bool tmpResult = true;
            if (appointment.AppointmentStartDate == appointment.AppointmentEndDate)
                tmpResult = false;
            if (appointment.AppointmentStartDate > appointment.AppointmentEndDate)
                tmpResult = false;
            if (appointment.Customer == null)
                tmpResult = false;
                else
            {
                if (appointment.Customer.Id == 0) tmpResult = false;
            }
            if (appointment.Employee == null)
                tmpResult = false;
                else 
            {
                if (appointment.Employee.Id == 0) tmpResult = false;
            }

            if (appointment.Activity == null)
                tmpResult = false;

            return tmpResult;
        }

        private void ThisCalendarDay_DragOver(object sender, DragEventArgs e)
        {
            TrackHour(e.GetPosition(ThisCalendarDay));
        }

        private void ThisCalendarDay_DragLeave(object sender, DragEventArgs e)
        {
            LblHour.Visibility = Visibility.Hidden;
        }

        #endregion
    }
}
