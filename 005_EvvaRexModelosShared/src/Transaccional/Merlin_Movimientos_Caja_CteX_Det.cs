/*
 * Holds one detail line of a cash-box CteX record: a payment medium, a denomination with its
 * count, and the amounts for that line, tied to its header through NumIdCorteX. Every stored value
 * goes through SetProperty except CrudOperation. The two navigation properties are excluded from
 * the SQLite mapping and must be assigned separately from their ids.
 */
using EvvaRex.Modelos.Shared.Contabilidad;
using EvvaRex.Modelos.Shared.Enums;
using global::SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Movimientos_Caja_CteX_Det : Base.BaseModel, IShortCut
    {
        string _ShortCut;
        decimal _NumId;
        decimal _NumIdCorteX;
        int _IntIdmedioPago;
        decimal _NumDenominacion;
        int _IntCantidad;
        decimal _NumValor;
        Merlin_MediosPago _Merlin_MediosPago;
        Merlin_Movimientos_Caja_CteX_Enc _Merlin_Movimientos_Caja_CteX_Enc;

        public string ShortCut
        {
            get => _ShortCut;
            set => SetProperty(ref _ShortCut, value);
        }
        /// <summary>
        /// Plain auto-property, so setting it does not go through SetProperty the way the other
        /// members do.
        /// </summary>
        public CrudOperation CrudOperation { get; set; }
        public decimal NumId
        {
            get => _NumId;
            set => SetProperty(ref _NumId, value);
        }
        public decimal NumIdCorteX
        {
            get => _NumIdCorteX;
            set => SetProperty(ref _NumIdCorteX, value);
        }
        public int IntIdmedioPago
        {
            get => _IntIdmedioPago;
            set => SetProperty(ref _IntIdmedioPago, value);
        }
        public decimal NumDenominacion
        {
            get => _NumDenominacion;
            set => SetProperty(ref _NumDenominacion, value);
        }
        public int IntCantidad
        {
            get => _IntCantidad;
            set => SetProperty(ref _IntCantidad, value);
        }
        /// <summary>
        /// NumValor, NumDenominacion and IntCantidad are set independently. If 20 units of 50
        /// should show 1000, whoever fills the line writes 1000 itself.
        /// </summary>
        public decimal NumValor
        {
            get => _NumValor;
            set => SetProperty(ref _NumValor, value);
        }
        /// <summary>
        /// [Ignore] keeps this object out of the SQLite table; IntIdmedioPago is what gets stored.
        /// </summary>
        [Ignore]
        public virtual Merlin_MediosPago Merlin_MediosPago
        {
            get => _Merlin_MediosPago;
            set => SetProperty(ref _Merlin_MediosPago, value);
        }
        [Ignore]
        public virtual Merlin_Movimientos_Caja_CteX_Enc Merlin_Movimientos_Caja_CteX_Enc
        {
            get => _Merlin_Movimientos_Caja_CteX_Enc;
            set => SetProperty(ref _Merlin_Movimientos_Caja_CteX_Enc, value);
        }
        /// <summary>
        /// Per-currency amounts kept beside NumValor. None of the three is computed from the others
        /// in this class.
        /// </summary>
        private decimal _NumValorPesos;
        public decimal NumValorPesos { get => _NumValorPesos; set => SetProperty(ref _NumValorPesos, value); }
        private decimal _NumValorDolares;
        public decimal NumValorDolares { get => _NumValorDolares; set => SetProperty(ref _NumValorDolares, value); }
    }
}
