using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Conceptos asociados a un documento de Remisión / Excedente.
    /// </summary>
    public class Merlin_Movimientos_Otros : BaseModel
    {
        /// <summary>
        /// Extra charges or concepts attached to one document; several rows share StrIdDocumento.
        /// </summary>
        public Merlin_Movimientos_Otros()
        {
        }

        private string _StrIdDocumento;
        private decimal _NumValor;
        private decimal _NumIdConcepto;
        /// <summary>
        /// NumValorBase and NumTasa are nullable for fixed amounts. Example: base 1000 at rate 0.19
        /// gives NumValor 190.
        /// </summary>
        private decimal? _NumValorBase;
        private decimal? _NumTasa;
        /// <summary>
        /// Null means the debit/credit sense comes from the concept, so it cannot be read from this
        /// row alone.
        /// </summary>
        private string _StrIdCr_Db;
        private string _StrObservacionConcepto;

        /// <summary>
        /// Referencia al documento al que pertenece esta lista
        /// </summary>
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }

        /// <summary>
        /// Valor de este registro
        /// </summary>
        public decimal NumValor
        {
            get { return _NumValor; }
            set { SetProperty(ref _NumValor, value); }
        }

        /// <summary>
        /// Referencia al concepto
        /// </summary>
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }

        /// <summary>
        /// Valor por el que se calculo el valor de este registro
        /// </summary>
        public decimal? NumValorBase
        {
            get { return _NumValorBase; }
            set { SetProperty(ref _NumValorBase, value); }
        }

        /// <summary>
        /// Tasa utilizada para calcular este registro, aplica en caso de tasa, iva, etc.
        /// </summary>
        public decimal? NumTasa
        {
            get { return _NumTasa; }
            set { SetProperty(ref _NumTasa, value); }
        }

        /// <summary>
        /// Marca si es CR o DB, si viene nulo hereda la del concepto
        /// </summary>
        public string StrIdCr_Db
        {
            get { return _StrIdCr_Db; }
            set { SetProperty(ref _StrIdCr_Db, value); }
        }

        /// <summary>
        /// Observacion del concepto
        /// </summary>
        public string StrObservacionConcepto
        {
            get { return _StrObservacionConcepto; }
            set { SetProperty(ref _StrObservacionConcepto, value); }
        }

        #region REFERENCIAS

        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;

        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;
            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }

        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;

        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
        }

        #endregion
    }
}
