/*
 * Edits a time of day held both as one TimeSpan, Hour, and as three integer parts, Hours, Minutes
 * and Seconds. A change to Hour copies its parts out, and a change to any part rebuilds Hour
 * through SetTimeSpan. The two private flags stop each direction from retriggering the other. A
 * command moves Hour up or down by IncreaseMinutes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Modelos.Base;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Lógica de interacción para TimePicker.xaml
    /// </summary>
    public partial class TimePicker : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The default value is captured once, when the type is first used; the constructor sets
        /// each control's Hour to the time at which it is created and shows it in its parts.
        /// </summary>
        public static readonly DependencyProperty HourProperty = DependencyProperty.Register("Hour", typeof(TimeSpan),
            typeof(TimePicker), new PropertyMetadata(new TimeSpan(0, DateTime.Now.Hour, DateTime.Now.Minute,DateTime.Now.Second), OnHourChanged));
        /// <summary>
        /// Bindings read the edited time here; the parts are derived from it.
        /// </summary>
        public TimeSpan Hour
        {
            get 
            { 
                return (TimeSpan)GetValue(HourProperty); 
            }
            set 
            { 
                SetValue(HourProperty, value);
            }
        }

        /// <summary>
        /// Skipped while SetTimeSpan is writing Hour, so the parts are not overwritten by the value
        /// they just produced. UpdatingComponents keeps the three part assignments from each
        /// rebuilding Hour. Example: Hour 13:45:30 gives Hours 13, Minutes 45 and Seconds 30.
        /// </summary>
        private static void OnHourChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimePicker senderControl = d as TimePicker;
            if (senderControl != null)
            {
                if (!senderControl.UpdatingHour)
                {
                    senderControl.UpdatingComponents = true;
                    senderControl.Hours = senderControl.Hour.Hours;
                    senderControl.Minutes = senderControl.Hour.Minutes;
                    senderControl.Seconds = senderControl.Hour.Seconds;
                    senderControl.UpdatingComponents = false;
                }
            }
        }

        /// <summary>
        /// All three parts share OnHoursChanged, so setting any one of them rebuilds Hour.
        /// </summary>
        public static readonly DependencyProperty HoursProperty = DependencyProperty.Register("Hours", typeof(int), typeof(TimePicker), new PropertyMetadata(0, OnHoursChanged));
        public int Hours
        {
            get
            {
                return (int)GetValue(HoursProperty);
            }
            set
            {
                SetValue(HoursProperty, value);
            }
        }
        public static readonly DependencyProperty MinutesProperty = DependencyProperty.Register("Minutes", typeof(int), typeof(TimePicker), new PropertyMetadata(0, OnHoursChanged));
        public int Minutes
        {
            get
            {
                return (int)GetValue(MinutesProperty);
            }
            set
            {
                SetValue(MinutesProperty, value);
            }
        }
        /// <summary>
        /// No default is given, so WPF uses the default of int, 0.
        /// </summary>
        public static readonly DependencyProperty SecondsProperty = DependencyProperty.Register("Seconds", typeof(int), typeof(TimePicker), new PropertyMetadata(OnHoursChanged));
        public int Seconds
        {
            get
            {
                return (int)GetValue(SecondsProperty);
            }
            set
            {
                SetValue(SecondsProperty, value);
            }
        }

        /// <summary>
        /// Step in minutes for IncrementarCommand, 5 by default.
        /// </summary>
        public static readonly DependencyProperty IncreaseMinutesProperty = DependencyProperty.Register("IncreaseMinutes", typeof(int), typeof(TimePicker), new PropertyMetadata(5));
        public int IncreaseMinutes
        {
            get
            {
                return (int)GetValue(IncreaseMinutesProperty);
            }
            set
            {
                SetValue(IncreaseMinutesProperty, value);
            }
        }

        /// <summary>
        /// Holds a Visibility rather than a bool; besides hiding the seconds, any value other than
        /// Visible makes SetTimeSpan force Seconds to 59.
        /// </summary>
        public static readonly DependencyProperty IsSecondsVisibleProperty = DependencyProperty.Register("IsSecondsVisible", typeof(Visibility), typeof(TimePicker), new PropertyMetadata(Visibility.Collapsed));
        public Visibility IsSecondsVisible
        {
            get
            {
                return (Visibility)GetValue(IsSecondsVisibleProperty);
            }
            set
            {
                SetValue(IsSecondsVisibleProperty, value);
            }
        }

        /// <summary>
        /// True while SetTimeSpan writes Hour; OnHourChanged checks it.
        /// </summary>
        private bool UpdatingHour { get; set; }
        /// <summary>
        /// True while OnHourChanged writes the parts; SetTimeSpan checks it.
        /// </summary>
        private bool UpdatingComponents { get; set; }
        /// <summary>
        /// Builds Hour from the parts and adds 999 milliseconds. With seconds hidden, Hours 8 and
        /// Minutes 30 give 08:30:59.999. Setting Seconds to 59 re-enters this method through its
        /// callback when Seconds was not already 59. TimeSpan carries parts that are out of range,
        /// so Minutes 75 gives one hour and fifteen minutes.
        /// </summary>
        private void SetTimeSpan()
        {
            if (!this.UpdatingComponents)
            {
                this.UpdatingHour = true;

                if (IsSecondsVisible != Visibility.Visible)
                    Seconds = 59;
                
                Hour = new TimeSpan(0, Hours, Minutes,Seconds,999);
                this.UpdatingHour = false;
            }
        }

        public DelegateCommand IncrementarCommand { get; set; }

        private static void OnHoursChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimePicker senderControl = d as TimePicker;
            if (senderControl != null)
            {
                senderControl.SetTimeSpan();

            }
        }

        /// <summary>
        /// SetCurrentValue sets Hour to the current time without replacing a binding. The explicit
        /// OnHourChanged call fills the parts even when that time equals the static default and no
        /// change callback fires.
        /// </summary>
        public TimePicker()
        {
            IncrementarCommand = new DelegateCommand(ExecuteIncrementar, CanExecuteIncrementar, System.Windows.Input.Key.Escape);
            DateTime ahora = DateTime.Now;
            SetCurrentValue(HourProperty, new TimeSpan(0, ahora.Hour, ahora.Minute, ahora.Second));
            OnHourChanged(this, new DependencyPropertyChangedEventArgs());
            InitializeComponent();
        }

        public bool CanExecuteIncrementar(object p)
        {
            return true;
        }

        /// <summary>
        /// A "+" parameter adds IncreaseMinutes, any other string subtracts it, and a non-string
        /// does nothing. Results are not wrapped to one day: 23:58 plus 5 is one day and 00:03,
        /// which OnHourChanged splits into Hours 0 and Minutes 3. 00:02 minus 5 is -00:03, giving
        /// Minutes -3.
        /// </summary>
        public void ExecuteIncrementar(object p)
        {
            string sTipo = p as string;
            if (sTipo != null)
            {

                TimeSpan tsmin = new TimeSpan(0, 0, this.IncreaseMinutes, 0);

                if (sTipo == "+")
                    this.Hour = this.Hour.Add(tsmin);
                else
                    this.Hour = this.Hour.Subtract(tsmin);

            }
        }
	}
}
