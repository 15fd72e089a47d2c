/*
 * Pairs a billing concept with a presentation of it: the decimal ids NumIdConcepto and
 * NumIdConceptoPresentacion, a decimal NumCantidadPresentacion, a short IntOperacion, a
 * BitCantidadVariable flag and audit fields, all stored through the inherited SetProperty. Two
 * references of type Merlin_ConceptosFacturacion let both ends be held as objects. They are
 * ignored by sqlite-net, and since the class declares no constructor, they start null.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Conceptos_Presentaciones : BaseModel
    {
        /// <summary>
        /// Each of the two ids has the same target type as the references at the end of the class.
        /// Every setter here only calls SetProperty, so setting an id leaves both references
        /// untouched.
        /// </summary>
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }

        private decimal _NumIdConceptoPresentacion;
        public decimal NumIdConceptoPresentacion
        {
            get { return _NumIdConceptoPresentacion; }
            set { SetProperty(ref _NumIdConceptoPresentacion, value); }
        }

        /// <summary>
        /// A decimal, so a fractional quantity such as 0.5 is kept exactly, with no binary
        /// rounding. A new instance holds 0.
        /// </summary>
        private decimal _NumCantidadPresentacion;
        public decimal NumCantidadPresentacion
        {
            get { return _NumCantidadPresentacion; }
            set { SetProperty(ref _NumCantidadPresentacion, value); }
        }

        private DateTime _DatFechaCrea;
        public System.DateTime DatFechaCrea
        {
            get { return _DatFechaCrea; }
            set { SetProperty(ref _DatFechaCrea, value); }
        }

        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get { return _StrUsuarioCrea; }
            set { SetProperty(ref _StrUsuarioCrea, value); }
        }

        private Nullable<System.DateTime> _DatFechaModifica;
        public Nullable<System.DateTime> DatFechaModifica
        {
            get { return _DatFechaModifica; }
            set { SetProperty(ref _DatFechaModifica, value); }
        }

        private string _StrUsuarioModifica;
        public string StrUsuarioModifica
        {
            get { return _StrUsuarioModifica; }
            set { SetProperty(ref _StrUsuarioModifica, value); }
        }

        /// <summary>
        /// A short value that this class does not interpret. It reads 0 on a new instance.
        /// </summary>
        private short _IntOperacion;
        public short IntOperacion
        {
            get { return _IntOperacion; }
            set { SetProperty(ref _IntOperacion, value); }
        }

        /// <summary>
        /// BitCantidadVariable defaults to false.
        /// </summary>
        private bool _BitCantidadVariable;
        public bool BitCantidadVariable
        {
            get { return _BitCantidadVariable; }
            set { SetProperty(ref _BitCantidadVariable, value); }
        }
        /// <summary>
        /// Nothing creates these two references, so both are null on a new instance and after a
        /// sqlite-net load until code assigns them. They share one type and are told apart only by
        /// the suffix.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get { return _Merlin_ConceptosFacturacion; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion, value); }
        }

        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion1
        {
            get { return _Merlin_ConceptosFacturacion1; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion1, value); }
        }

        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion1;
    }
}
