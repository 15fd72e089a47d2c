using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Referencias externas de cajas a las que se le da un ingreso / entrega.
    /// </summary>
    public class Merlin_Movimientos_Pedidos_CustBoxId : BaseModel
    {
        /// <summary>
        /// One external box reference per row for a transaction; CustBoxId holds the external id
        /// and CustBoxCode the QR text.
        /// </summary>
        public Merlin_Movimientos_Pedidos_CustBoxId()
        {
        }

        private decimal _NumIdTransaccion;
        /// <summary>
        /// Non-nullable here, unlike CustBoxId on the package, so every row needs an external box.
        /// </summary>
        private decimal _CustBoxId;
        private string _CustBoxCode;

        /// <summary>
        /// Referencia de transaccion
        /// </summary>
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value); }
        }

        /// <summary>
        /// Referencia a la caja (la que viene del sistema externo)
        /// </summary>
        public decimal CustBoxId
        {
            get { return _CustBoxId; }
            set { SetProperty(ref _CustBoxId, value); }
        }

        /// <summary>
        /// Codigo de la caja que se utiliza para referenciar la caja en un qr
        /// </summary>
        public string CustBoxCode
        {
            get { return _CustBoxCode; }
            set { SetProperty(ref _CustBoxCode, value); }
        }

        #region REFERENCIAS

        private Merlin_Movimientos_Pedidos _Merlin_Movimientos_Pedidos;

        [Ignore]
        public virtual Merlin_Movimientos_Pedidos Merlin_Movimientos_Pedidos
        {
            get => _Merlin_Movimientos_Pedidos;
            set => SetProperty(ref _Merlin_Movimientos_Pedidos, value);
        }

        #endregion
    }
}
