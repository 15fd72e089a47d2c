/*
 * Holds one detail line of a hotel guest register: the third party's number and identification,
 * the name, the register key, and a document and location value. Two [Ignore] references point to
 * the contract and the register header objects. These stay null until assigned and are not stored
 * with the row. Every setter stores through BaseModel's SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Hotel_RegistroHuesped_Detalle : BaseModel
    {

		decimal _NumIdTercero;
		public decimal NumIdTercero
		{
			get { return _NumIdTercero; }
			set { SetProperty(ref this._NumIdTercero, value,"NumIdTercero"); }
		}

		/// <summary>
		/// The property is spelled IdRegsitroHuesped, and its setter literal uses the same
		/// spelling. Keep that spelling wherever this value is matched by name.
		/// </summary>
		decimal _IdRegsitroHuesped;
		public decimal IdRegsitroHuesped
		{
			get { return _IdRegsitroHuesped; }
			set { SetProperty(ref this._IdRegsitroHuesped, value,"IdRegsitroHuesped"); }
		}

		string _Identificacion;
		public string Identificacion
		{
			get { return _Identificacion; }
			set { SetProperty(ref this._Identificacion, value,"Identificacion"); }
		}

		string _Nombre;
		public string Nombre
		{
			get { return _Nombre; }
			set { SetProperty(ref this._Nombre, value,"Nombre"); }
		}

		Merlin_Contratos _Merlin_Contratos;
		/// <summary>
		/// Navigation objects are not kept in step with NumIdTercero or IdRegsitroHuesped; setting
		/// a key does not load or change them.
		/// </summary>
		[Ignore]
		public virtual Merlin_Contratos Merlin_Contratos
		{
			get { return _Merlin_Contratos; }
			set { SetProperty(ref this._Merlin_Contratos, value,"Merlin_Contratos"); }
		}

		EvvaRex_Hotel_RegistroHuesped _EvvaRex_Hotel_RegistroHuesped;
		[Ignore]
		public virtual EvvaRex_Hotel_RegistroHuesped EvvaRex_Hotel_RegistroHuesped
		{
			get { return _EvvaRex_Hotel_RegistroHuesped; }
			set { SetProperty(ref this._EvvaRex_Hotel_RegistroHuesped, value,"EvvaRex_Hotel_RegistroHuesped"); }
		}

		/// <summary>
		/// These two setters omit the name literal that the properties above pass.
		/// </summary>
		private string _StrIdDocumento;
		public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
		private int _IntIdUbicacion;
		public int IntIdUbicacion { get => _IntIdUbicacion; set => SetProperty(ref _IntIdUbicacion, value); }
	}
}
