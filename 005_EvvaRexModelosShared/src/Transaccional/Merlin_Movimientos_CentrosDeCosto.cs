/*
 * Holds an IntIdCentroDeCostos, a short IntFactor and a NumValor for one NumIdTransaccion, plus an
 * in-memory Merlin_Movimientos reference. sqlite-net maps the four scalar values as columns, while
 * the reference is [Ignore]d.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Movimientos_CentrosDeCosto : BaseModel
    {

        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set
            {
                SetProperty(ref _NumIdTransaccion, value, "NumIdTransaccion");
            }
        }

        private int _IntIdCentroDeCostos;
        public int IntIdCentroDeCostos
        {
            get { return _IntIdCentroDeCostos; }
            set
            {
                SetProperty(ref _IntIdCentroDeCostos, value, "IntIdCentroDeCostos");
            }
        }

        /// <summary>
        /// IntFactor is only stored. This class performs no arithmetic between it and NumValor.
        /// </summary>
        private short _IntFactor;
        public short IntFactor
        {
            get { return _IntFactor; }
            set
            {
                SetProperty(ref _IntFactor, value, "IntFactor");
            }
        }

        private decimal _NumValor;
        public decimal NumValor
        {
            get { return _NumValor; }
            set
            {
                SetProperty(ref _NumValor, value, "NumValor");
            }
        }


        /// <summary>
        /// Null until assigned, and nothing in this class ties it to NumIdTransaccion.
        /// </summary>
        private Merlin_Movimientos _Merlin_Movimientos;
        [Ignore]
        public virtual Merlin_Movimientos Merlin_Movimientos
        {
            get { return _Merlin_Movimientos; }
            set
            {
                SetProperty(ref _Merlin_Movimientos, value, "Merlin_Movimientos");
            }
        }

    }

}
