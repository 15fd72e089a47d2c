/*
 * Holds one sector's entry: its identifier and name, a group id, document counts and cycle fields,
 * each set through BaseModel's SetProperty. It shares IdGrupoDireccion and the cycle fields with
 * the group-level model, but here the cycle fields are non-nullable.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional;

public class Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores : BaseModel
{
	#region Fields
	private decimal _NumIdSector;
	private string _StrNombreSector;
	/// <summary>
	/// IdGrupoDireccion has the same nullable int type as the group model's field, so the two can
	/// be compared or matched without conversion.
	/// </summary>
	private System.Nullable<int> _IdGrupoDireccion;
	private System.Nullable<int> _CantidadDocumentos;
	private System.Nullable<int> _Impresos;
	/// <summary>
	/// Because these fields are non-nullable, they default to 0 and false. A null source value
	/// cannot be stored and must be mapped to a default before assignment.
	/// </summary>
	private decimal _NumIdCiclo;
	private bool _BitCicloActual;
	private decimal _NumIdCicloGenera;

	#endregion

	#region Properties (CASING ORIGINAL - EXACTO)

	public decimal NumIdSector
	{
		get { return _NumIdSector; }
		set { SetProperty(ref _NumIdSector, value); }
	}

	public string StrNombreSector
	{
		get { return _StrNombreSector; }
		set { SetProperty(ref _StrNombreSector, value); }
	}

	public System.Nullable<int> IdGrupoDireccion
	{
		get { return _IdGrupoDireccion; }
		set { SetProperty(ref _IdGrupoDireccion, value); }
	}

	public System.Nullable<int> CantidadDocumentos
	{
		get { return _CantidadDocumentos; }
		set { SetProperty(ref _CantidadDocumentos, value); }
	}

	public System.Nullable<int> Impresos
	{
		get { return _Impresos; }
		set { SetProperty(ref _Impresos, value); }
	}

	public decimal NumIdCiclo
	{
		get { return _NumIdCiclo; }
		set { SetProperty(ref _NumIdCiclo, value); }
	}

	public bool BitCicloActual
	{
		get { return _BitCicloActual; }
		set { SetProperty(ref _BitCicloActual, value); }
	}

	public decimal NumIdCicloGenera
	{
		get { return _NumIdCicloGenera; }
		set { SetProperty(ref _NumIdCicloGenera, value); }
	}

	#endregion
}
