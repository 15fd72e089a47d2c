using EvvaRex.Recursos.Controles.Shared;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvvaRex.Recursos.Controles.Controls.Calendar
{
    /// <summary>
    /// One appointment in the day view. Dragging it hands the appointment to the day view's drop under the
    /// "Appointment" format, when it can be modified.
    /// </summary>
    public partial class AppointmentControl : UserControl
    {
        public AppointmentControl()
        {
            InitializeComponent();
        }

        public Appointment AppointmentToShow
        {
            get { return (Appointment)GetValue(AppointmentToShowProperty); }
            set { SetValue(AppointmentToShowProperty, value); }
        }

        public static readonly DependencyProperty AppointmentToShowProperty =
            DependencyProperty.Register("AppointmentToShow", typeof(Appointment), typeof(AppointmentControl), new PropertyMetadata(null));

        private void ThisAppointment_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && AppointmentToShow != null && AppointmentToShow.CanBeModified)
                DragDrop.DoDragDrop(this, new DataObject("Appointment", AppointmentToShow), DragDropEffects.Move);
        }
    }
}
