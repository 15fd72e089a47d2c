/*
 * Holds one inventory history row of 23 values covering transaction identity, warehouse, balances,
 * movement concept, document, product classification and last-cost figures. Each property reads
 * its backing field and writes through BaseModel's SetProperty, with no derived values or checks
 * between fields. Most numbers are non-nullable decimals that read as 0 when unset. The document
 * date and both last-cost amounts are nullable and stay null when absent.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional;

public class Merlin_vw_Inv_HistoricoInventario : BaseModel
{
	#region Fields
	/// <summary>
	/// Secuencia is a decimal rather than an int, so it can hold values beyond the int range.
	/// Nothing here enforces that it is unique or ordered.
	/// </summary>
	private decimal _Secuencia;
	private string _Id;
	private decimal _NumIdTransaccion;
	/// <summary>
	/// Bodega is an int identifier, while StrCodigoBodega and StrNombreBodega hold text for the
	/// warehouse. The class does not check that the three refer to the same warehouse.
	/// </summary>
	private int _Bodega;
	/// <summary>
	/// SaldoCantidad and SaldoValor are stored values, not computed here from movements. Both
	/// default to 0, so an unset balance cannot be told apart from a real zero balance.
	/// </summary>
	private decimal _SaldoCantidad;
	private decimal _SaldoValor;
	private string _OrigenMov;
	private decimal _NumIdConcepto;
	private string _StrIdDocumento;
	private System.Nullable<System.DateTime> _DatFechaDocumento;
	/// <summary>
	/// ErrorStatus defaults to false, so a row whose status was never assigned reads as having no
	/// error.
	/// </summary>
	private bool _ErrorStatus;
	private string _StrDescripcionConcepto;
	/// <summary>
	/// Each product id for group, line and class has its own description field. The id and its
	/// description are set separately, and nothing keeps them in step.
	/// </summary>
	private decimal _NumIdGrupoProducto;
	private string _StrDescripcionGrupo;
	private decimal _NumIdLineaProducto;
	private string _StrDescripcionLinea;
	private decimal _NumIdClaseProducto;
	private string _StrDescripcionClase;
	private string _StrCodigoBodega;
	private string _StrNombreBodega;
	/// <summary>
	/// SaldoCantidadOpcional is a second, independent quantity. It is not derived from
	/// SaldoCantidad and defaults to 0.
	/// </summary>
	private decimal _SaldoCantidadOpcional;
	/// <summary>
	/// The last cost and the last total cost are unrelated in code. NumUltimoCostoTotal is not
	/// calculated from NumUltimoCosto times a quantity, so a cost of 5 with a quantity of 10 does
	/// not produce 50 here.
	/// </summary>
	private System.Nullable<decimal> _NumUltimoCosto;
	private System.Nullable<decimal> _NumUltimoCostoTotal;

	#endregion

	#region Properties (CASING ORIGINAL - EXACTO)

	public decimal Secuencia
	{
		get { return _Secuencia; }
		set { SetProperty(ref _Secuencia, value); }
	}

	public string Id
	{
		get { return _Id; }
		set { SetProperty(ref _Id, value); }
	}

	public decimal NumIdTransaccion
	{
		get { return _NumIdTransaccion; }
		set { SetProperty(ref _NumIdTransaccion, value); }
	}

	public int Bodega
	{
		get { return _Bodega; }
		set { SetProperty(ref _Bodega, value); }
	}

	public decimal SaldoCantidad
	{
		get { return _SaldoCantidad; }
		set { SetProperty(ref _SaldoCantidad, value); }
	}

	public decimal SaldoValor
	{
		get { return _SaldoValor; }
		set { SetProperty(ref _SaldoValor, value); }
	}

	public string OrigenMov
	{
		get { return _OrigenMov; }
		set { SetProperty(ref _OrigenMov, value); }
	}

	public decimal NumIdConcepto
	{
		get { return _NumIdConcepto; }
		set { SetProperty(ref _NumIdConcepto, value); }
	}

	public string StrIdDocumento
	{
		get { return _StrIdDocumento; }
		set { SetProperty(ref _StrIdDocumento, value); }
	}

	public System.Nullable<System.DateTime> DatFechaDocumento
	{
		get { return _DatFechaDocumento; }
		set { SetProperty(ref _DatFechaDocumento, value); }
	}

	public bool ErrorStatus
	{
		get { return _ErrorStatus; }
		set { SetProperty(ref _ErrorStatus, value); }
	}

	public string StrDescripcionConcepto
	{
		get { return _StrDescripcionConcepto; }
		set { SetProperty(ref _StrDescripcionConcepto, value); }
	}

	public decimal NumIdGrupoProducto
	{
		get { return _NumIdGrupoProducto; }
		set { SetProperty(ref _NumIdGrupoProducto, value); }
	}

	public string StrDescripcionGrupo
	{
		get { return _StrDescripcionGrupo; }
		set { SetProperty(ref _StrDescripcionGrupo, value); }
	}

	public decimal NumIdLineaProducto
	{
		get { return _NumIdLineaProducto; }
		set { SetProperty(ref _NumIdLineaProducto, value); }
	}

	public string StrDescripcionLinea
	{
		get { return _StrDescripcionLinea; }
		set { SetProperty(ref _StrDescripcionLinea, value); }
	}

	public decimal NumIdClaseProducto
	{
		get { return _NumIdClaseProducto; }
		set { SetProperty(ref _NumIdClaseProducto, value); }
	}

	public string StrDescripcionClase
	{
		get { return _StrDescripcionClase; }
		set { SetProperty(ref _StrDescripcionClase, value); }
	}

	public string StrCodigoBodega
	{
		get { return _StrCodigoBodega; }
		set { SetProperty(ref _StrCodigoBodega, value); }
	}

	public string StrNombreBodega
	{
		get { return _StrNombreBodega; }
		set { SetProperty(ref _StrNombreBodega, value); }
	}

	public decimal SaldoCantidadOpcional
	{
		get { return _SaldoCantidadOpcional; }
		set { SetProperty(ref _SaldoCantidadOpcional, value); }
	}

	public System.Nullable<decimal> NumUltimoCosto
	{
		get { return _NumUltimoCosto; }
		set { SetProperty(ref _NumUltimoCosto, value); }
	}

	public System.Nullable<decimal> NumUltimoCostoTotal
	{
		get { return _NumUltimoCostoTotal; }
		set { SetProperty(ref _NumUltimoCostoTotal, value); }
	}

	#endregion
}
