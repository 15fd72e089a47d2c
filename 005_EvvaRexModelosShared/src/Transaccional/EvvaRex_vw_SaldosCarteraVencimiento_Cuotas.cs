/*
 * Holds one balance row per third party and document, extended with a purchase reference, a
 * shortened document id, document and due dates, and an instalment count. Each property passes its
 * backing field by reference to the inherited SetProperty. Nothing derives the days past due from
 * the dates or the range from the days, so all of them can be set independently. The balance
 * members are declared again here rather than inherited from EvvaRex_vw_SaldosCarteraVencimiento,
 * so a change to one class's shape does not reach the other, and this one has no concept id.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    #region [Definicion modelo]
    public class EvvaRex_vw_SaldosCarteraVencimiento_Cuotas : BaseModel
    {
        #region Campos
        private decimal _NumIdTercero;
        private string _StrNitUsuario;
        private string _StrNombreUsuario;
        /// <summary>
        /// This count is stored, not computed from _DatFechaVencimiento. A due date ten days past
        /// does not make it 10 here; whoever fills the object sets it.
        /// </summary>
        private int? _DiasVencimiento;
        private string _StrIdDocumento;
        /// <summary>
        /// Nullable balance. Lifted + returns null if either side is null.
        /// </summary>
        private decimal? _SaldoActual;
        private int _RubroCartera;
        /// <summary>
        /// Independent flags that read false until set, with no rule between them.
        /// </summary>
        private bool _BitAfectaCuentasxCobrar;
        private bool _BitAfectaCuentasPorPagar;
        private short? _RangoCartera;
        private string _StrDocReferenciaCompras;
        /// <summary>
        /// The shortened id is kept alongside _StrIdDocumento, and this class derives neither one
        /// from the other.
        /// </summary>
        private string _IdDocumentoReducido;
        /// <summary>
        /// Both dates are nullable. A comparison such as DatFechaVencimiento &lt; someDate returns
        /// false when the value is null, so an undated row fails every such date filter.
        /// </summary>
        private DateTime? _DatFechaDocumento;
        private DateTime? _DatFechaVencimiento;
        /// <summary>
        /// Nullable instalment count. LINQ Sum over int? skips nulls, so rows without a count add
        /// nothing to a total, whereas + would turn the total null.
        /// </summary>
        private int? _NumCuotasCuentaCorriente;
        #endregion
         #region Propiedades
        public decimal NumIdTercero
        {
            get { return _NumIdTercero; }
            set { this.SetProperty(ref _NumIdTercero, value); }
        }

        public string StrNitUsuario
        {
            get { return _StrNitUsuario; }
            set { this.SetProperty(ref _StrNitUsuario, value); }
        }

        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { this.SetProperty(ref _StrNombreUsuario, value); }
        }

        public int? DiasVencimiento
        {
            get { return _DiasVencimiento; }
            set { this.SetProperty(ref _DiasVencimiento, value); }
        }

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { this.SetProperty(ref _StrIdDocumento, value); }
        }

        public decimal? SaldoActual
        {
            get { return _SaldoActual; }
            set { this.SetProperty(ref _SaldoActual, value); }
        }

        public int RubroCartera
        {
            get { return _RubroCartera; }
            set { this.SetProperty(ref _RubroCartera, value); }
        }

        public bool BitAfectaCuentasxCobrar
        {
            get { return _BitAfectaCuentasxCobrar; }
            set { this.SetProperty(ref _BitAfectaCuentasxCobrar, value); }
        }

        public bool BitAfectaCuentasPorPagar
        {
            get { return _BitAfectaCuentasPorPagar; }
            set { this.SetProperty(ref _BitAfectaCuentasPorPagar, value); }
        }

        public short? RangoCartera
        {
            get { return _RangoCartera; }
            set { this.SetProperty(ref _RangoCartera, value); }
        }

        public string StrDocReferenciaCompras
        {
            get { return _StrDocReferenciaCompras; }
            set { this.SetProperty(ref _StrDocReferenciaCompras, value); }
        }

        public string IdDocumentoReducido
        {
            get { return _IdDocumentoReducido; }
            set { this.SetProperty(ref _IdDocumentoReducido, value); }
        }

        public DateTime? DatFechaDocumento
        {
            get { return _DatFechaDocumento; }
            set { this.SetProperty(ref _DatFechaDocumento, value); }
        }

        public DateTime? DatFechaVencimiento
        {
            get { return _DatFechaVencimiento; }
            set { this.SetProperty(ref _DatFechaVencimiento, value); }
        }

        public int? NumCuotasCuentaCorriente
        {
            get { return _NumCuotasCuentaCorriente; }
            set { this.SetProperty(ref _NumCuotasCuentaCorriente, value); }
        }
        #endregion
    }
    #endregion
}
