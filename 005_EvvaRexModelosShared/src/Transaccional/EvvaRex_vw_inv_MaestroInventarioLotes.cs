/*
 * Holds one lot row of an inventory view as a bindable object: warehouse, lot id and code,
 * concept, balances, unit and total cost, several dates, the entry document, and the product
 * group, line and class with their descriptions. It also implements IColorFlags. BackGroundColor
 * and ForeGroundColor hold display colour strings, and setting State both stores the new state and
 * calls IColorFlagsHelper.HandleState with this row, so the helper works on the same object whose
 * state changed. All other properties are plain backing-field pairs whose setters pass the field
 * by reference to SetProperty from BaseModel.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;


								
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_inv_MaestroInventarioLotes : BaseModel, IColorFlags
    {

	private string _BackGroundColor;
        public string BackGroundColor
        {
            get
            {
                return _BackGroundColor;
            }
            set
            {
                SetProperty(ref _BackGroundColor, value);
            }
        }
	private string _ForeGroundColor;
        public string ForeGroundColor
        {
            get
            {
                return _ForeGroundColor;
            }
            set
            {
                SetProperty(ref _ForeGroundColor, value);
            }
        }
	/// <summary>
	/// The State setter stores the value first and then calls IColorFlagsHelper.HandleState, so the
	/// helper sees the field already holding the new state. The helper call does not depend on
	/// anything SetProperty returns, so it runs on every assignment, including null or a value
	/// equal to the current one.
	/// </summary>
	private IColorFlagsState _State;
        public IColorFlagsState State
        {
            get
            {
                return _State;
            }
            set
            {
                SetProperty(ref _State, value);
                IColorFlagsHelper.HandleState(this, value);
            }
        }

		/// <summary>
		/// Saldo, CostoUnitario and CostoTotal are stored independently. The class does not compute
		/// CostoTotal from Saldo and CostoUnitario, so each must be filled by whatever loads the
		/// row.
		/// </summary>
		private int _Bodega;
		private decimal _IdLote;
		private decimal _NumIdConcepto;
		private decimal _Saldo;
		/// <summary>
		/// SaldoUnidadOpcional is nullable and stays null when no value is supplied, unlike Saldo,
		/// which defaults to 0.
		/// </summary>
		private decimal? _SaldoUnidadOpcional;
		private decimal _CostoUnitario;
		private decimal _CostoTotal;
		private string _StrNombreBodega;
		private string _CodigoLote;
		/// <summary>
		/// Fecha is a non-nullable DateTime that defaults to DateTime.MinValue when unassigned.
		/// FechaLimiteExportar, FechaVencimiento and DatFechaDocumento use null for an absent date
		/// instead.
		/// </summary>
		private DateTime _Fecha;
		private DateTime? _FechaLimiteExportar;
		private DateTime? _FechaVencimiento;
		private string _StrIdDocumentoEntrada;
		private bool _BienesAdquiridosBeneficioCI;
		private string _StrDescripcionConcepto;
		private decimal _NumIdGrupoProducto;
		private string _StrDescripcionGrupo;
		private decimal _NumIdLineaProducto;
		private string _StrDescripcioLinea;
		private decimal _NumIdClaseProducto;
		private string _StrDescripcionClase;
		private DateTime? _DatFechaDocumento;
        
		public int Bodega{get{return _Bodega;}set{SetProperty(ref _Bodega, value);}}
		public decimal IdLote{get{return _IdLote;}set{SetProperty(ref _IdLote, value);}}
		public decimal NumIdConcepto{get{return _NumIdConcepto;}set{SetProperty(ref _NumIdConcepto, value);}}
		public decimal Saldo{get{return _Saldo;}set{SetProperty(ref _Saldo, value);}}
		public decimal? SaldoUnidadOpcional{get{return _SaldoUnidadOpcional;}set{SetProperty(ref _SaldoUnidadOpcional, value);}}
		public decimal CostoUnitario{get{return _CostoUnitario;}set{SetProperty(ref _CostoUnitario, value);}}
		public decimal CostoTotal{get{return _CostoTotal;}set{SetProperty(ref _CostoTotal, value);}}
		public string StrNombreBodega{get{return _StrNombreBodega;}set{SetProperty(ref _StrNombreBodega, value);}}
		public string CodigoLote{get{return _CodigoLote;}set{SetProperty(ref _CodigoLote, value);}}
		public DateTime Fecha{get{return _Fecha;}set{SetProperty(ref _Fecha, value);}}
		public DateTime? FechaLimiteExportar{get{return _FechaLimiteExportar;}set{SetProperty(ref _FechaLimiteExportar, value);}}
		public DateTime? FechaVencimiento{get{return _FechaVencimiento;}set{SetProperty(ref _FechaVencimiento, value);}}
		public string StrIdDocumentoEntrada{get{return _StrIdDocumentoEntrada;}set{SetProperty(ref _StrIdDocumentoEntrada, value);}}
		public bool BienesAdquiridosBeneficioCI{get{return _BienesAdquiridosBeneficioCI;}set{SetProperty(ref _BienesAdquiridosBeneficioCI, value);}}
		public string StrDescripcionConcepto{get{return _StrDescripcionConcepto;}set{SetProperty(ref _StrDescripcionConcepto, value);}}
		public decimal NumIdGrupoProducto{get{return _NumIdGrupoProducto;}set{SetProperty(ref _NumIdGrupoProducto, value);}}
		public string StrDescripcionGrupo{get{return _StrDescripcionGrupo;}set{SetProperty(ref _StrDescripcionGrupo, value);}}
		public decimal NumIdLineaProducto{get{return _NumIdLineaProducto;}set{SetProperty(ref _NumIdLineaProducto, value);}}
		public string StrDescripcioLinea{get{return _StrDescripcioLinea;}set{SetProperty(ref _StrDescripcioLinea, value);}}
		public decimal NumIdClaseProducto{get{return _NumIdClaseProducto;}set{SetProperty(ref _NumIdClaseProducto, value);}}
		public string StrDescripcionClase{get{return _StrDescripcionClase;}set{SetProperty(ref _StrDescripcionClase, value);}}
		public DateTime? DatFechaDocumento{get{return _DatFechaDocumento;}set{SetProperty(ref _DatFechaDocumento, value);}}
	}
}
