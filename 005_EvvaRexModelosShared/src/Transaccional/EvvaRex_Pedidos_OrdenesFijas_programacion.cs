/*
 * Represents one scheduled date of a recurring order together with its state. It has no id of its
 * own: the rows are identified by the decimal IdOrdenFija and FechaProgramada. The order and state
 * objects are in-memory only and excluded from sqlite-net mapping.
 */
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Pedidos_OrdenesFijas_programacion : Base.BaseModel
    {
        private decimal _IdOrdenFija;
        public decimal IdOrdenFija
        {
            get { return _IdOrdenFija; }
            set
            {
                SetProperty(ref _IdOrdenFija, value);
            }
        }

        /// <summary>
        /// Non-nullable, so it holds DateTime.MinValue until set.
        /// </summary>
        private DateTime _FechaProgramada;
        public DateTime FechaProgramada
        {
            get { return _FechaProgramada; }
            set
            {
                SetProperty(ref _FechaProgramada, value);
            }
        }

        /// <summary>
        /// An int that matches IdEstadoOrdenFija on the state class. It is not synchronized with
        /// the state property below.
        /// </summary>
        private int _IdEstadoOrdenFija;
        public int IdEstadoOrdenFija
        {
            get { return _IdEstadoOrdenFija; }
            set
            {
                SetProperty(ref _IdEstadoOrdenFija, value);
            }
        }

        /// <summary>
        /// Null until assigned. Setting it does not update IdOrdenFija.
        /// </summary>
        private EvvaRex_Pedidos_OrdenesFijas _EvvaRex_Pedidos_OrdenesFijas;
        [SQLite.Ignore]
        public virtual EvvaRex_Pedidos_OrdenesFijas EvvaRex_Pedidos_OrdenesFijas
        {
            get { return _EvvaRex_Pedidos_OrdenesFijas; }
            set
            {
                SetProperty(ref _EvvaRex_Pedidos_OrdenesFijas, value);
            }
        }

        /// <summary>
        /// Also null until assigned and not persisted.
        /// </summary>
        private EvvaRex_Pedidos_OrdenesFijas_programacion_Estados _EvvaRex_Pedidos_OrdenesFijas_programacion_Estados;
        [SQLite.Ignore]
        public virtual EvvaRex_Pedidos_OrdenesFijas_programacion_Estados EvvaRex_Pedidos_OrdenesFijas_programacion_Estados
        {
            get { return _EvvaRex_Pedidos_OrdenesFijas_programacion_Estados; }
            set
            {
                SetProperty(ref _EvvaRex_Pedidos_OrdenesFijas_programacion_Estados, value);
            }
        }

    }
}
