/*
 * Holds one contract line as a model that SQLite can store: each property keeps its value in a
 * private backing field and assigns it through SetProperty inherited from BaseModel, so every
 * setter goes through the same change path. The scalar properties are mapped to table columns. The
 * three properties holding related objects carry SQLite.Ignore, so they are neither written nor
 * read with the row and stay empty until code assigns them after loading.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_CBC_Contrato : BaseModel
    {
        private Merlin_Configuracion_CBC _Merlin_Configuracion_CBC;
        /// <summary>
        /// Ignored by the SQLite mapping, so the object held here is not saved or restored along
        /// with the row.
        /// </summary>
        [SQLite.Ignore]
        public Merlin_Configuracion_CBC Merlin_Configuracion_CBC
        {
            get => this._Merlin_Configuracion_CBC;
            set => this.SetProperty(ref this._Merlin_Configuracion_CBC, value);
        }

        /// <summary>
        /// Identifiers and amounts are decimal rather than integer, so queries that filter on these
        /// columns must compare against decimal values.
        /// </summary>
        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get => this._NumIdContrato;
            set => this.SetProperty(ref this._NumIdContrato, value);
        }

        private decimal _NumRubro;
        public decimal NumRubro
        {
            get => this._NumRubro;
            set => this.SetProperty(ref this._NumRubro, value);
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get => this._NumIdConcepto;
            set => this.SetProperty(ref this._NumIdConcepto, value);
        }

        private decimal _NumValorUnitario;
        public decimal NumValorUnitario
        {
            get => this._NumValorUnitario;
            set => this.SetProperty(ref this._NumValorUnitario, value);
        }

        private int _NumCantidad;
        public int NumCantidad
        {
            get => this._NumCantidad;
            set => this.SetProperty(ref this._NumCantidad, value);
        }

        /// <summary>
        /// Both installment counters are short, so each holds at most 32767. This class does not
        /// relate NumCuotas_aplicadas to NumCuotas, so any pair of values is accepted as set.
        /// </summary>
        private short _NumCuotas;
        public short NumCuotas
        {
            get => this._NumCuotas;
            set => this.SetProperty(ref this._NumCuotas, value);
        }

        private short _NumCuotas_aplicadas;
        public short NumCuotas_aplicadas
        {
            get => this._NumCuotas_aplicadas;
            set => this.SetProperty(ref this._NumCuotas_aplicadas, value);
        }

        private bool _BitCobroNoCiclicoAplicado;
        public bool BitCobroNoCiclicoAplicado
        {
            get => this._BitCobroNoCiclicoAplicado;
            set => this.SetProperty(ref this._BitCobroNoCiclicoAplicado, value);
        }

        private bool _BitCobroCiclicloInhabilitado;
        public bool BitCobroCiclicloInhabilitado
        {
            get => this._BitCobroCiclicloInhabilitado;
            set => this.SetProperty(ref this._BitCobroCiclicloInhabilitado, value);
        }

        /// <summary>
        /// Nullable, so a row can have no disabling date. It is set independently of
        /// BitCobroCiclicloInhabilitado, and assigning one does not change the other.
        /// </summary>
        private System.DateTime? _BitFechaInhabilitado;
        public System.DateTime? BitFechaInhabilitado
        {
            get => this._BitFechaInhabilitado;
            set => this.SetProperty(ref this._BitFechaInhabilitado, value);
        }

        /// <summary>
        /// The audit user strings start as null, so a user that was never assigned is stored as
        /// NULL rather than as an empty string.
        /// </summary>
        private string _StrUsuarioInhabilita = null;
        public string StrUsuarioInhabilita
        {
            get => this._StrUsuarioInhabilita;
            set => this.SetProperty(ref this._StrUsuarioInhabilita, value);
        }

        private string _StrUsuarioCrea = null;
        public string StrUsuarioCrea
        {
            get => this._StrUsuarioCrea;
            set => this.SetProperty(ref this._StrUsuarioCrea, value);
        }

        /// <summary>
        /// Unlike DatFechaModifica, this date is not nullable, so a row whose creation time was
        /// never set carries DateTime.MinValue instead of NULL.
        /// </summary>
        private System.DateTime _DatFechaCrea;
        public System.DateTime DatFechaCrea
        {
            get => this._DatFechaCrea;
            set => this.SetProperty(ref this._DatFechaCrea, value);
        }

        private string _StrUsuarioModifica = null;
        public string StrUsuarioModifica
        {
            get => this._StrUsuarioModifica;
            set => this.SetProperty(ref this._StrUsuarioModifica, value);
        }

        private System.DateTime? _DatFechaModifica;
        public System.DateTime? DatFechaModifica
        {
            get => this._DatFechaModifica;
            set => this.SetProperty(ref this._DatFechaModifica, value);
        }

        private int _IntTipoAsociado;
        public int IntTipoAsociado
        {
            get => this._IntTipoAsociado;
            set => this.SetProperty(ref this._IntTipoAsociado, value);
        }

        private bool _BitForzarCobro;
        public bool BitForzarCobro
        {
            get => this._BitForzarCobro;
            set => this.SetProperty(ref this._BitForzarCobro, value);
        }

        /// <summary>
        /// A nullable decimal that starts as null, so by default no cycle identifier is stored for
        /// this row.
        /// </summary>
        private decimal? _NumIdCicloReactivar = null;
        public decimal? NumIdCicloReactivar
        {
            get => this._NumIdCicloReactivar;
            set => this.SetProperty(ref this._NumIdCicloReactivar, value);
        }


        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;

        /// <summary>
        /// Virtual as well as ignored by SQLite, so a derived type may override how the related
        /// record is supplied. A plain table read never fills it.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get => this._Merlin_ConceptosFacturacion;
            set => this.SetProperty(ref this._Merlin_ConceptosFacturacion, value);
        }

        private Merlin_Contratos _Merlin_Contratos;

        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get => this._Merlin_Contratos;
            set => this.SetProperty(ref this._Merlin_Contratos, value);
        }
    }
}
