namespace EvvaRex.Recursos.Controles.Shared
{
	using System;
	using System.Collections.Generic;
	using EvvaRex.Modelos.Shared.Base;

	/// <summary>
	/// One appointment as the calendar shows it: header id (Id) and detail id (DetailId) of
	/// Merlin_Citas_Encabezado / Merlin_Citas_Detalle, with its people, activity, pet and state.
	/// </summary>
	public class Appointment : BaseModel
	{
		#region PROPERTIES
		private decimal _Id; public decimal Id { get { return _Id; } set { SetProperty(ref _Id, value, "Id"); } }
		private decimal _DetailId; public decimal DetailId { get { return _DetailId; } set { SetProperty(ref _DetailId, value, "DetailId"); } }
		private DateTime _AppointmentStartDate; public DateTime AppointmentStartDate { get { return _AppointmentStartDate; } set { SetProperty(ref _AppointmentStartDate, value, "AppointmentStartDate"); } }
		private DateTime _AppointmentEndDate; public DateTime AppointmentEndDate { get { return _AppointmentEndDate; } set { SetProperty(ref _AppointmentEndDate, value, "AppointmentEndDate"); } }
		private AppointmentPerson _Employee; public AppointmentPerson Employee { get { return _Employee; } set { SetProperty(ref _Employee, value, "Employee"); } }
		private AppointmentPerson _Customer; public AppointmentPerson Customer { get { return _Customer; } set { SetProperty(ref _Customer, value, "Customer"); } }
		private AppointmentActivity _Activity; public AppointmentActivity Activity { get { return _Activity; } set { SetProperty(ref _Activity, value, "Activity"); } }
		private decimal? _PetId; public decimal? PetId { get { return _PetId; } set { SetProperty(ref _PetId, value, "PetId"); } }
		private AppointmentPet _Pet; public AppointmentPet Pet { get { return _Pet; } set { SetProperty(ref _Pet, value, "Pet"); } }
		private EstadoCita _State; public EstadoCita State { get { return _State; } set { SetProperty(ref _State, value, "State"); } }
		private string _StateColor; public string StateColor { get { return _StateColor; } set { SetProperty(ref _StateColor, value, "StateColor"); } }
		private string _Detail; public string Detail { get { return _Detail; } set { SetProperty(ref _Detail, value, "Detail"); } }
		private bool _CanBeModified; public bool CanBeModified { get { return _CanBeModified; } set { SetProperty(ref _CanBeModified, value, "CanBeModified"); } }
		private string _RelatedBuegetId; public string RelatedBuegetId { get { return _RelatedBuegetId; } set { SetProperty(ref _RelatedBuegetId, value, "RelatedBuegetId"); } }
		/// <summary>The record the appointment was built from (a Merlin_Citas_Encabezado).</summary>
		public object SourceObject { get; set; }
		#endregion
		#region CALENDAR LAYOUT
		/// <summary>Layout state of the day view: appointments that overlap this one, and the flags of one drawing pass.</summary>
		public List<Appointment> ParallelAppointments { get; set; } = new List<Appointment>();
		public bool PreProcessed { get; set; }
		public bool Drawed { get; set; }
		/// <summary>Called by the day view after the appointment was dropped on a new hour.</summary>
		public Action OnDropAction { get; set; }
		#endregion
	}
}
