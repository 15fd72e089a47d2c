using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Recursos.Controles.Controls.Calendar
{
    /// <summary>
    /// Interaction logic for CalendarDayHeader.xaml
    /// </summary>
    public partial class CalendarDayHeader : UserControl
    {
        public CalendarDayHeader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads null until a Day is assigned or bound.
        /// </summary>
        public Day DayToShow
        {
            get { return (Day)GetValue(DayToShowProperty); }
            // Bindings and styles bypass this setter, so logic added here would not run.
            set { SetValue(DayToShowProperty, value); }
        }

        // Using a DependencyProperty as the backing store for DayToShow.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DayToShowProperty =
            DependencyProperty.Register("DayToShow", typeof(Day), typeof(CalendarDayHeader), new PropertyMetadata(null));
    }
}
