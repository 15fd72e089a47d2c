/*
 * Holds an appointment activity as a BaseModel. Its id, description and duration setters pass the
 * backing field, the new value and the property name to SetProperty, and it also carries an
 * untyped reference object.
 */
namespace EvvaRex.Recursos.Controles.Shared
{
	using EvvaRex.Modelos.Shared.Base;
	
	public class AppointmentActivity : BaseModel
	{
		#region CTOR

		public AppointmentActivity(){}

		#endregion
		#region PROPERTIES
		private decimal _Id; public decimal Id { get { return _Id; } set { SetProperty(ref _Id, value, "Id"); } }
		private string _Description; public string Description { get { return _Description; } set { SetProperty(ref _Description, value, "Description"); } }
		/// <summary>
		/// Duration is an int with no unit or range check here, so zero or negative values are
		/// stored as given.
		/// </summary>
		private int _Duration; public int Duration { get { return _Duration; } set { SetProperty(ref _Duration, value, "Duration"); } }
		/// <summary>
		/// ReferenceObject is a plain auto-property, so assigning it bypasses SetProperty, unlike
		/// the other three properties.
		/// </summary>
		public object ReferenceObject { get; set; }
		#endregion
	}
}
