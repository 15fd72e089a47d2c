/*
 * Holds a person's contact data for appointments as a BaseModel. It has a decimal id and nine
 * string fields, and each setter passes its backing field, the new value and the property name to
 * SetProperty.
 */
namespace EvvaRex.Recursos.Controles.Shared
{
	using EvvaRex.Modelos.Shared.Base;
	
	public class AppointmentPerson : BaseModel
	{
		#region CTOR

		/// <summary>
		/// The parameterless constructor leaves every field at its default: Id is zero and all
		/// strings are null.
		/// </summary>
		public AppointmentPerson(){}

		#endregion
		#region PROPERTIES
		/// <summary>
		/// The name strings are literals rather than nameof, so renaming a property means changing
		/// the matching literal by hand.
		/// </summary>
		private decimal _Id; public decimal Id { get { return _Id; } set { SetProperty(ref _Id, value, "Id"); } }
		/// <summary>
		/// None of the string setters trims or validates, so null and empty values are stored
		/// exactly as assigned.
		/// </summary>
		private string _Identification; public string Identification { get { return _Identification; } set { SetProperty(ref _Identification, value, "Identification"); } }
		private string _Name; public string Name { get { return _Name; } set { SetProperty(ref _Name, value, "Name"); } }
		private string _ComercialName; public string ComercialName { get { return _ComercialName; } set { SetProperty(ref _ComercialName, value, "ComercialName"); } }
		private string _Acronym; public string Acronym { get { return _Acronym; } set { SetProperty(ref _Acronym, value, "Acronym"); } }
		private string _Phone; public string Phone { get { return _Phone; } set { SetProperty(ref _Phone, value, "Phone"); } }
		private string _CellPhone; public string CellPhone { get { return _CellPhone; } set { SetProperty(ref _CellPhone, value, "CellPhone"); } }
		private string _Address; public string Address { get { return _Address; } set { SetProperty(ref _Address, value, "Address"); } }
		private string _EMail; public string EMail { get { return _EMail; } set { SetProperty(ref _EMail, value, "EMail"); } }
		/// <summary>
		/// MyColor is kept as a plain string, and this class neither parses nor checks its format.
		/// </summary>
		private string _MyColor; public string MyColor { get { return _MyColor; } set { SetProperty(ref _MyColor, value, "MyColor"); } }
		#endregion
	}
}
