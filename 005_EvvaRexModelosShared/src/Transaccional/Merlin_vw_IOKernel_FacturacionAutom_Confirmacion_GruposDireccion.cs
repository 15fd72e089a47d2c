/*
 * Carries counters and cycle identifiers for one group as a flat property bag, with every setter
 * delegating to BaseModel's SetProperty. Unlike the sector-level model in the same namespace,
 * every numeric and flag member here is nullable.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional;

public class Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion : BaseModel
{
	#region Fields
	private System.Nullable<int> _IdGrupoDireccion;
	private string _NombreGrupo;
	/// <summary>
	/// Impresos, PorImprimir and CantidadDocumentos are independent nullable counts. Nothing here
	/// keeps them consistent with each other, so whoever fills them must enforce any relation
	/// between them.
	/// </summary>
	private System.Nullable<int> _Impresos;
	private System.Nullable<int> _PorImprimir;
	private System.Nullable<int> _CantidadDocumentos;
	private System.Nullable<decimal> _NumIdCiclo;
	/// <summary>
	/// Being a nullable bool, this flag has three states: true, false, or null when it was never
	/// supplied.
	/// </summary>
	private System.Nullable<bool> _BitCicloActual;
	private System.Nullable<decimal> _NumIdCicloGenera;

	#endregion

	#region Properties (CASING ORIGINAL - EXACTO)

	public System.Nullable<int> IdGrupoDireccion
	{
		get { return _IdGrupoDireccion; }
		set { SetProperty(ref _IdGrupoDireccion, value); }
	}

	public string NombreGrupo
	{
		get { return _NombreGrupo; }
		set { SetProperty(ref _NombreGrupo, value); }
	}

	public System.Nullable<int> Impresos
	{
		get { return _Impresos; }
		set { SetProperty(ref _Impresos, value); }
	}

	public System.Nullable<int> PorImprimir
	{
		get { return _PorImprimir; }
		set { SetProperty(ref _PorImprimir, value); }
	}

	public System.Nullable<int> CantidadDocumentos
	{
		get { return _CantidadDocumentos; }
		set { SetProperty(ref _CantidadDocumentos, value); }
	}

	public System.Nullable<decimal> NumIdCiclo
	{
		get { return _NumIdCiclo; }
		set { SetProperty(ref _NumIdCiclo, value); }
	}

	public System.Nullable<bool> BitCicloActual
	{
		get { return _BitCicloActual; }
		set { SetProperty(ref _BitCicloActual, value); }
	}

	public System.Nullable<decimal> NumIdCicloGenera
	{
		get { return _NumIdCicloGenera; }
		set { SetProperty(ref _NumIdCicloGenera, value); }
	}

	#endregion
}
