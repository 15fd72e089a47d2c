/*
 * Holds one payment line as flat data: document id, payment-method id and description, the
 * IntIdCaja/StrNombreCaja pair, associated station, bank and ledger account strings, a direction
 * code and an amount. Each property reads its field and writes through the inherited SetProperty,
 * passing the field by reference.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    #region [Definicion modelo]
    public class EvvaRex_vw_Printing_Detalle_Caja : BaseModel
    {
        #region Campos
        private string _StrIdDocumento;
        /// <summary>
        /// The int ids read 0 until assigned, so 0 also stands for "not set".
        /// </summary>
        private int _IntIdmedioPago;
        private string _StrDescripcionMedioPago;
        private int _IntIdCaja;
        private string _StrNombreCaja;
        private string _StrEstacionAsociada;
        private string _StrCuentaBancaria;
        private string _StrCuentaContable;    
        /// <summary>
        /// The direction is separate text. The class does not sign _NumValor from it.
        /// </summary>
        private string _StrIdCr_Db;
        /// <summary>
        /// Unlike the detail line's amount, this one is non-nullable. An unset line reads 0, so a
        /// missing amount looks like a zero one, and summing these lines never yields null.
        /// </summary>
        private decimal _NumValor;
        #endregion
        #region Propiedades
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { this.SetProperty(ref _StrIdDocumento, value); }
        }

        public int IntIdmedioPago
        {
            get { return _IntIdmedioPago; }
            set { this.SetProperty(ref _IntIdmedioPago, value); }
        }

        public string StrDescripcionMedioPago
        {
            get { return _StrDescripcionMedioPago; }
            set { this.SetProperty(ref _StrDescripcionMedioPago, value); }
        }

        public int IntIdCaja
        {
            get { return _IntIdCaja; }
            set { this.SetProperty(ref _IntIdCaja, value); }
        }

        public string StrNombreCaja
        {
            get { return _StrNombreCaja; }
            set { this.SetProperty(ref _StrNombreCaja, value); }
        }

        public string StrEstacionAsociada
        {
            get { return _StrEstacionAsociada; }
            set { this.SetProperty(ref _StrEstacionAsociada, value); }
        }

        public string StrCuentaBancaria
        {
            get { return _StrCuentaBancaria; }
            set { this.SetProperty(ref _StrCuentaBancaria, value); }
        }

        public string StrCuentaContable
        {
            get { return _StrCuentaContable; }
            set { this.SetProperty(ref _StrCuentaContable, value); }
        }

        public string StrIdCr_Db
        {
            get { return _StrIdCr_Db; }
            set { this.SetProperty(ref _StrIdCr_Db, value); }
        }

        public decimal NumValor
        {
            get { return _NumValor; }
            set { this.SetProperty(ref _NumValor, value); }
        }
        #endregion
    }
    #endregion
}
