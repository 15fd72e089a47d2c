/*
 * Holds one payment method entry for an IntIdCaja value: a method id and description, a flag for
 * capturing detail, an ordering number, an amount, a detail text and two string codes, all set
 * through SetProperty.
 */
#nullable disable
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class Merlin_MediosPago : BaseModel
    {
        private int _IntIdCaja;
        public int IntIdCaja
        {
            get => _IntIdCaja;
            set => SetProperty(ref _IntIdCaja, value);
        }

        private int _intIdmedioPago;
        public int IntIdmedioPago
        {
            get => _intIdmedioPago;
            set => SetProperty(ref _intIdmedioPago, value);
        }

        private string _strDescripcionMedioPago;
        public string StrDescripcionMedioPago
        {
            get => _strDescripcionMedioPago;
            set => SetProperty(ref _strDescripcionMedioPago, value);
        }

        private bool _bitCapturaDetalle;
        public bool BitCapturaDetalle
        {
            get => _bitCapturaDetalle;
            set => SetProperty(ref _bitCapturaDetalle, value);
        }

        /// <summary>
        /// Defaults to 0, so all entries without a set value share position 0.
        /// </summary>
        private int _intOrdenPos;
        public int IntOrdenPos
        {
            get => _intOrdenPos;
            set => SetProperty(ref _intOrdenPos, value);
        }

        /// <summary>
        /// Decimal, so amounts such as 12.50 keep their exact cents; when unset it is 0.
        /// </summary>
        private decimal _NumValor;
        public decimal NumValor
        {
            get => _NumValor;
            set => SetProperty(ref _NumValor, value);
        }

        private string _strDetalle;
        public string StrDetalle
        {
            get => _strDetalle;
            set => SetProperty(ref _strDetalle, value);
        }

        private string _StrIdCr_Db;
        public string StrIdCr_Db
        {
            get => _StrIdCr_Db;
            set => SetProperty(ref _StrIdCr_Db, value);
        }

        /// <summary>
        /// A string id kept alongside the int IntIdmedioPago; the two are separate fields and
        /// nothing here keeps them consistent.
        /// </summary>
        private string _StrIdMedioPago;
        public string StrIdMedioPago
        {
            get => _StrIdMedioPago;
            set => SetProperty(ref _StrIdMedioPago, value);
        }
    }
}
