/*
 * Holds one worksheet line of an appointment: its own decimal id, the appointment id, a billing
 * concept, a quantity, two flags, an optional advance amount and an optional grams movement id.
 * Values go through BaseModel.SetProperty. Three [Ignore] references, one each for the appointment
 * header, the billing concept and the grams movement, stay null until code sets them. The header
 * keeps these lines in its Merlin_Citas_HojaDeTrabajo collection.
 */
using EvvaRex.Modelos.Shared.Base;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    using SQLite;



    
    public class Merlin_Citas_HojaDeTrabajo  : BaseModel
    {
        /// <summary>
        /// Decimal id of the line, separate from NumIdCita, so one appointment can own many lines.
        /// </summary>
        decimal _Identificador;
        public decimal Identificador
        {
            get { return _Identificador; }
            set { SetProperty(ref _Identificador , value); }
        }
        /// <summary>
        /// Holds the same value as Merlin_Citas_Encabezado.NumIdCita, which that class also returns
        /// as its tag key.
        /// </summary>
        decimal _NumIdCita;
        public decimal NumIdCita
        {
            get { return _NumIdCita; }
            set { SetProperty(ref _NumIdCita , value); }
        }
        decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto , value); }
        }
        /// <summary>
        /// Decimal, so fractional quantities are allowed; the class sets no lower bound.
        /// </summary>
        decimal _NumCantidad;
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad , value); }
        }
        /// <summary>
        /// Two flags, false by default; the class itself does not read them.
        /// </summary>
        bool _BitConsolidar;
        public bool BitConsolidar
        {
            get { return _BitConsolidar; }
            set { SetProperty(ref _BitConsolidar , value); }
        }
        bool _BitSeCobra;
        public bool BitSeCobra
        {
            get { return _BitSeCobra; }
            set { SetProperty(ref _BitSeCobra , value); }
        }
        /// <summary>
        /// Nullable, so a line with no advance holds null rather than 0, and sums must treat null
        /// apart.
        /// </summary>
        decimal? _NumValorAnticipo;
        public decimal? NumValorAnticipo
        {
            get { return _NumValorAnticipo; }
            set { SetProperty(ref _NumValorAnticipo , value); }
        }
        /// <summary>
        /// Nullable link to a grams movement; it is null when the line has none. The
        /// EvvaRex_Gramas_Movimiento reference below is of the matching type.
        /// </summary>
        decimal? _GramaMovimientoId;
        public decimal? GramaMovimientoId
        {
            get { return _GramaMovimientoId; }
            set { SetProperty(ref _GramaMovimientoId , value); }
        }
        Merlin_Citas_Encabezado _Merlin_Citas_Encabezado;
        [Ignore]
        public virtual Merlin_Citas_Encabezado Merlin_Citas_Encabezado
        {
            get { return _Merlin_Citas_Encabezado; }
            set { SetProperty(ref _Merlin_Citas_Encabezado , value); }
        }
        Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get { return _Merlin_ConceptosFacturacion; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion , value); }
        }
        EvvaRex_Gramas_Movimiento _EvvaRex_Gramas_Movimiento;
        [Ignore]
        public virtual EvvaRex_Gramas_Movimiento EvvaRex_Gramas_Movimiento
        {
            get { return _EvvaRex_Gramas_Movimiento; }
            set { SetProperty(ref _EvvaRex_Gramas_Movimiento , value); }
        }
       
    }
}
