using System;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Recursos.Controles.Shared;

namespace EvvaRex.Recursos.Controles.Controls.Calendar
{
    /// <summary>
    /// One day of the appointment calendar as the day view shows it: its date, its appointments, whether a new
    /// one may be placed by clicking, and the hour last clicked (where the new appointment starts).
    /// </summary>
    public class Day : BaseModel
    {
        private DateTime _Date;
        public DateTime Date { get { return _Date; } set { SetProperty(ref _Date, value); } }

        public ObservableCollection<Appointment> Appointments { get; } = new ObservableCollection<Appointment>();

        private bool _CanAddAppointment;
        public bool CanAddAppointment { get { return _CanAddAppointment; } set { SetProperty(ref _CanAddAppointment, value); } }

        private DateTime _SelectedHour;
        public DateTime SelectedHour { get { return _SelectedHour; } set { SetProperty(ref _SelectedHour, value); } }
    }
}
