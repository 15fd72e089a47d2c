/*
 * Holds one inventory lot balance row: warehouse, lot, concept, balance, an optional unit balance,
 * and unit and total cost. It also holds a quantity to use and the background and foreground
 * colour texts of IColorFlags. Setting State stores the value and then hands the row to
 * IColorFlagsHelper.HandleState. Warehouse and lot objects are [Ignore] references that stay null
 * until assigned.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_inv_MaestroInventarioLotes :BaseModel, IColorFlags
    {        
		/// <summary>
		/// Nothing here checks NumCantidadAUsar against Saldo.
		/// </summary>
		decimal _NumCantidadAUsar;
		public decimal NumCantidadAUsar
		{
			get { return _NumCantidadAUsar; }
			set { SetProperty(ref this._NumCantidadAUsar, value,"NumCantidadAUsar"); }
		}

        string _BackGroundColor;
        public string BackGroundColor 
        {
            get { return _BackGroundColor; }
            set { SetProperty(ref this._BackGroundColor, value); }
        }

        string _ForeGroundColor;
        public string ForeGroundColor 
        {
            get { return _ForeGroundColor; }
            set { SetProperty(ref this._ForeGroundColor , value); }
        }

        IColorFlagsState _State;
        public IColorFlagsState State 
        {
            get { return this._State; }
            // HandleState runs on every assignment after SetProperty, even when the same state is
            // set again.
            set { SetProperty(ref this._State, value); IColorFlagsHelper.HandleState(this, value); }
        }

		int _Bodega;
		public int Bodega
		{
			get { return _Bodega; }
			set { SetProperty(ref this._Bodega, value,"Bodega"); }
		}

		decimal _IdLote;
		public decimal IdLote
		{
			get { return _IdLote; }
			set { SetProperty(ref this._IdLote, value,"IdLote"); }
		}

		decimal _NumIdConcepto;
		public decimal NumIdConcepto
		{
			get { return _NumIdConcepto; }
			set { SetProperty(ref this._NumIdConcepto, value,"NumIdConcepto"); }
		}

		decimal _Saldo;
		public decimal Saldo
		{
			get { return _Saldo; }
			set { SetProperty(ref this._Saldo, value,"Saldo"); }
		}

		/// <summary>
		/// Nullable, so a missing optional-unit balance is null rather than 0.
		/// </summary>
		decimal? _SaldoUnidadOpcional;
		public decimal? SaldoUnidadOpcional
		{
			get { return _SaldoUnidadOpcional; }
			set { SetProperty(ref this._SaldoUnidadOpcional, value,"SaldoUnidadOpcional"); }
		}

		decimal _CostoUnitario;
		public decimal CostoUnitario
		{
			get { return _CostoUnitario; }
			set { SetProperty(ref this._CostoUnitario, value,"CostoUnitario"); }
		}

		/// <summary>
		/// CostoTotal is set independently: with Saldo 10 and CostoUnitario 2.5, this class does
		/// not compute 25; it keeps whatever was assigned.
		/// </summary>
		decimal _CostoTotal;
		public decimal CostoTotal
		{
			get { return _CostoTotal; }
			set { SetProperty(ref this._CostoTotal, value,"CostoTotal"); }
		}

		Merlin_INV_Bodegas _Merlin_INV_Bodegas;
		/// <summary>
		/// Bodega and IdLote are not synchronised with these objects; setting a key leaves the
		/// referenced object unchanged.
		/// </summary>
		[Ignore]
		public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas
		{
			get { return _Merlin_INV_Bodegas; }
			set { SetProperty(ref this._Merlin_INV_Bodegas, value,"Merlin_INV_Bodegas"); }
		}

		EvvaRex_inv_MaestroLotes _EvvaRex_inv_MaestroLotes;
		[Ignore]
		public virtual EvvaRex_inv_MaestroLotes EvvaRex_inv_MaestroLotes
		{
			get { return _EvvaRex_inv_MaestroLotes; }
			set { SetProperty(ref this._EvvaRex_inv_MaestroLotes, value,"EvvaRex_inv_MaestroLotes"); }
		}

    }
}
