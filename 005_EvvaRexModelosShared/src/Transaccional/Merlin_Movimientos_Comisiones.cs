/*
 * Carries commission figures for one NumIdTransaccion: paid and received percentages and values, a
 * NumPorcentajePagado_Recaudo, a NumValorBase, an IntTipodeComision code and a
 * BitRecalcularComisiones flag. Each setter goes through BaseModel's SetProperty. sqlite-net maps
 * the scalars as columns, while the Merlin_Movimientos reference is [Ignore]d. No property derives
 * one figure from another, so the percentages and values are stored exactly as given.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Movimientos_Comisiones : BaseModel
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

        /// <summary>
        /// The percentage and value properties are nullable, so null means no figure was given,
        /// which differs from 0. NumValorBase is non-nullable and reads 0 when unset.
        /// </summary>
        private decimal? _NumPorcentajePagado;
        public decimal? NumPorcentajePagado
        {
            get { return _NumPorcentajePagado; }
            set
            {
                SetProperty(ref _NumPorcentajePagado, value, "NumPorcentajePagado");
            }
        }

        private decimal? _NumValorPagado;
        public decimal? NumValorPagado
        {
            get { return _NumValorPagado; }
            set
            {
                SetProperty(ref _NumValorPagado, value, "NumValorPagado");
            }
        }

        private decimal? _NumPorcentajeRecibido;
        public decimal? NumPorcentajeRecibido
        {
            get { return _NumPorcentajeRecibido; }
            set
            {
                SetProperty(ref _NumPorcentajeRecibido, value, "NumPorcentajeRecibido");
            }
        }

        /// <summary>
        /// This property starts with a lowercase n, unlike the others, and the literal passed to
        /// SetProperty matches that spelling exactly.
        /// </summary>
        private decimal? _numValorRecibido;
        public decimal? numValorRecibido
        {
            get { return _numValorRecibido; }
            set
            {
                SetProperty(ref _numValorRecibido, value, "numValorRecibido");
            }
        }

        private int _IntTipodeComision;
        public int IntTipodeComision
        {
            get { return _IntTipodeComision; }
            set
            {
                SetProperty(ref _IntTipodeComision, value, "IntTipodeComision");
            }
        }

        /// <summary>
        /// A plain bool, false on a new instance until a caller sets it.
        /// </summary>
        private bool _BitRecalcularComisiones;
        public bool BitRecalcularComisiones
        {
            get { return _BitRecalcularComisiones; }
            set
            {
                SetProperty(ref _BitRecalcularComisiones, value, "BitRecalcularComisiones");
            }
        }

        private decimal? _NumPorcentajePagado_Recaudo;
        public decimal? NumPorcentajePagado_Recaudo
        {
            get { return _NumPorcentajePagado_Recaudo; }
            set
            {
                SetProperty(ref _NumPorcentajePagado_Recaudo, value, "NumPorcentajePagado_Recaudo");
            }
        }

        private decimal _NumValorBase;
        public decimal NumValorBase
        {
            get { return _NumValorBase; }
            set
            {
                SetProperty(ref _NumValorBase, value, "NumValorBase");
            }
        }


        /// <summary>
        /// [Ignore]d by sqlite-net and never loaded by this class, so it stays null until assigned.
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
