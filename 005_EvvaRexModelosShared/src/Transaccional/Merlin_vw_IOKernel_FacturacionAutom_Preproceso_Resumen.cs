/*
 * Represents one summary line: a print marker, a sector, a contract, a document, a name and
 * address, three amounts, a service name and a search key. Each is exposed through a property
 * whose setter goes through BaseModel's SetProperty, and nothing here computes totals or checks
 * one field against another.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional;

public class Merlin_vw_IOKernel_FacturacionAutom_Preproceso_Resumen : BaseModel
{
	#region Fields
	/// <summary>
	/// Imprimir is an int rather than a bool, so any value may be stored. The class gives no
	/// meaning to particular values, and the field defaults to 0.
	/// </summary>
	private int _Imprimir;
	private decimal _NumIdSector;
	private string _StrNombreSector;
	private decimal _NumContratoNumero;
	private string _StrIdDocumento;
	private string _StrNombreUsuario;
	private string _StrDireccion;
	/// <summary>
	/// NumValor, NumValorImpuestos and NumValorTotal are stored independently, and NumValorTotal is
	/// not derived from the other two. For example, setting NumValor to 100 and NumValorImpuestos
	/// to 19 leaves NumValorTotal unchanged, so a caller must update the total itself if the three
	/// are meant to agree.
	/// </summary>
	private System.Nullable<decimal> _NumValor;
	private System.Nullable<decimal> _NumValorImpuestos;
	private System.Nullable<decimal> _NumValorTotal;
	private string _StrNombreServicio;
	/// <summary>
	/// StrSearchKey is plain stored text that nothing here builds from the other fields. It keeps
	/// its old value when they change unless it is reassigned.
	/// </summary>
	private string _StrSearchKey;

	#endregion

	#region Properties (CASING ORIGINAL - EXACTO)

	public int Imprimir
	{
		get { return _Imprimir; }
		set { SetProperty(ref _Imprimir, value); }
	}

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

	public decimal NumContratoNumero
	{
		get { return _NumContratoNumero; }
		set { SetProperty(ref _NumContratoNumero, value); }
	}

	public string StrIdDocumento
	{
		get { return _StrIdDocumento; }
		set { SetProperty(ref _StrIdDocumento, value); }
	}

	public string StrNombreUsuario
	{
		get { return _StrNombreUsuario; }
		set { SetProperty(ref _StrNombreUsuario, value); }
	}

	public string StrDireccion
	{
		get { return _StrDireccion; }
		set { SetProperty(ref _StrDireccion, value); }
	}

	public System.Nullable<decimal> NumValor
	{
		get { return _NumValor; }
		set { SetProperty(ref _NumValor, value); }
	}

	public System.Nullable<decimal> NumValorImpuestos
	{
		get { return _NumValorImpuestos; }
		set { SetProperty(ref _NumValorImpuestos, value); }
	}

	public System.Nullable<decimal> NumValorTotal
	{
		get { return _NumValorTotal; }
		set { SetProperty(ref _NumValorTotal, value); }
	}

	public string StrNombreServicio
	{
		get { return _StrNombreServicio; }
		set { SetProperty(ref _StrNombreServicio, value); }
	}

	public string StrSearchKey
	{
		get { return _StrSearchKey; }
		set { SetProperty(ref _StrSearchKey, value); }
	}

	#endregion
}
