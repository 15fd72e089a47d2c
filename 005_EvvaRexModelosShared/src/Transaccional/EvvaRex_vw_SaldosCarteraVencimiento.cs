/*
 * Holds one balance row per third party and document: days past due, current balance, a category
 * code, two "affects" flags, a range code and a concept id. Properties write through BaseModel's
 * SetProperty with the field passed by reference. No bucket, range or balance is computed here, so
 * _RangoCartera and _DiasVencimiento keep whatever they are given and may disagree.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    #region [Definicion modelo]
    public class EvvaRex_vw_SaldosCarteraVencimiento : BaseModel
    {
        #region Campos
        private decimal _NumIdTercero;
        private string _StrNitUsuario;
        private string _StrNombreUsuario;
        /// <summary>
        /// int?, so a document with no due-day count reads null. A lifted comparison such as
        /// DiasVencimiento &gt; 30 is false for null, so such rows drop out of every threshold
        /// filter instead of throwing.
        /// </summary>
        private int? _DiasVencimiento;
        private string _StrIdDocumento;
        /// <summary>
        /// Nullable balance. Adding balances with + gives null if any is null, for example 50m +
        /// null is null, while LINQ Sum skips the nulls.
        /// </summary>
        private decimal? _SaldoActual;
        private int _RubroCartera;
        /// <summary>
        /// Two independent bools, both false by default. The class lets them be both true or both
        /// false at once.
        /// </summary>
        private bool _BitAfectaCuentasxCobrar;
        private bool _BitAfectaCuentasPorPagar;
        /// <summary>
        /// short?, so it is null when absent and cannot hold values above 32767.
        /// </summary>
        private short? _RangoCartera;
        private decimal _NumIdConcepto;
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

        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { this.SetProperty(ref _NumIdConcepto, value); }
        }
        #endregion
    }
    #endregion
}
