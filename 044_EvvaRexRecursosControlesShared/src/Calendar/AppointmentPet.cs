namespace EvvaRex.Recursos.Controles.Shared
{
	using EvvaRex.Modelos.Shared.Base;

	/// <summary>
	/// Veterinary patient of an appointment. Dapper fills it from Merlin_vw_vet_pacientes through column
	/// aliases named as these properties (MascotasRepository).
	/// </summary>
	public class AppointmentPet : BaseModel
	{
		#region PROPERTIES
		private decimal _Id; public decimal Id { get { return _Id; } set { SetProperty(ref _Id, value, "Id"); } }
		private string _Name; public string Name { get { return _Name; } set { SetProperty(ref _Name, value, "Name"); } }
		private string _Specie; public string Specie { get { return _Specie; } set { SetProperty(ref _Specie, value, "Specie"); } }
		private string _Breed; public string Breed { get { return _Breed; } set { SetProperty(ref _Breed, value, "Breed"); } }
		private string _Color; public string Color { get { return _Color; } set { SetProperty(ref _Color, value, "Color"); } }
		private decimal _OwnerId; public decimal OwnerId { get { return _OwnerId; } set { SetProperty(ref _OwnerId, value, "OwnerId"); } }
		#endregion
	}
}
