using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Implementación de información de control de alquiler
    /// </summary>
    public class Merlin_Movimientos_Pedidos_Alquiler : BaseModel
    {
        /// <summary>
        /// Rental control for one order transaction: client window, estimated dates and actual
        /// dates.
        /// </summary>
        public Merlin_Movimientos_Pedidos_Alquiler()
        {
        }

        /// <summary>
        /// Own decimal Id, separate from NumIdTransaccion, so one transaction is not tied to a
        /// single row by this model.
        /// </summary>
        private decimal _Id;
        private decimal _NumIdTransaccion;
        private DateTime _FechaInicial;
        /// <summary>
        /// The property name keeps the stored spelling; renaming it changes the mapped column.
        /// </summary>
        private DateTime _FechFinal;
        /// <summary>
        /// Estimated dates are non-nullable and default to DateTime.MinValue if never set.
        /// </summary>
        private DateTime _FechaSalidaEstimada;
        private DateTime _FechaReingresoEstimada;
        /// <summary>
        /// The actual dates stay null until the movement happens; a null actual return date marks
        /// the package as still out.
        /// </summary>
        private DateTime? _FechaSalidaReal;
        private DateTime? _FechaReingresoReal;
        private string _IdProduccion;

        /// <summary>
        /// ID unico
        /// </summary>
        public decimal Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        /// <summary>
        /// Referencia a la transaccion del pedido, debe ser un alquiler de clase Venta.
        /// </summary>
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value); }
        }

        /// <summary>
        /// Fecha minima de alquiler o fecha inicial (establecida por el cliente)
        /// </summary>
        public DateTime FechaInicial
        {
            get { return _FechaInicial; }
            set { SetProperty(ref _FechaInicial, value); }
        }

        /// <summary>
        /// Fecha maxima de alquiler o fecha final (establecida por el cliente)
        /// </summary>
        public DateTime FechFinal
        {
            get { return _FechFinal; }
            set { SetProperty(ref _FechFinal, value); }
        }

        /// <summary>
        /// Fecha estimada de salida de la obra.
        /// </summary>
        public DateTime FechaSalidaEstimada
        {
            get { return _FechaSalidaEstimada; }
            set { SetProperty(ref _FechaSalidaEstimada, value); }
        }

        /// <summary>
        /// Fecha estimada de reingreso del empaque a la empresa
        /// </summary>
        public DateTime FechaReingresoEstimada
        {
            get { return _FechaReingresoEstimada; }
            set { SetProperty(ref _FechaReingresoEstimada, value); }
        }

        /// <summary>
        /// Fecha en el que empaque sale de la bodega / empresa al cliente
        /// </summary>
        public DateTime? FechaSalidaReal
        {
            get { return _FechaSalidaReal; }
            set { SetProperty(ref _FechaSalidaReal, value); }
        }

        /// <summary>
        /// Fecha en el que el empaque vuelve al origen
        /// </summary>
        public DateTime? FechaReingresoReal
        {
            get { return _FechaReingresoReal; }
            set { SetProperty(ref _FechaReingresoReal, value); }
        }

        /// <summary>
        /// Ayuda a identificar un pedido de alquiler con la operación de producción en curso.
        /// </summary>
        public string IdProduccion
        {
            get { return _IdProduccion; }
            set { SetProperty(ref _IdProduccion, value); }
        }

        #region REFERENCIAS

        private Merlin_Movimientos_Pedidos _Merlin_Movimientos_Pedidos;

        /// <summary>
        /// Transaccion asociada al pedido de alquiler que contine la información del inventario
        /// </summary>
        [Ignore]
        public virtual Merlin_Movimientos_Pedidos Merlin_Movimientos_Pedidos
        {
            get => _Merlin_Movimientos_Pedidos;
            set => SetProperty(ref _Merlin_Movimientos_Pedidos, value);
        }

        #endregion
    }
}
