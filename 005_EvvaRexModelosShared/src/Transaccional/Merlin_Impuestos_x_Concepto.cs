/*
 * Models one row linking NumIdConcepto to NumIdConcepto_Impuesto with a NumValorImpuesto, as a
 * bindable model whose writes all go through BaseModel's SetProperty. The two
 * Merlin_ConceptosFacturacion references and QuickSearchParms are ignored by sqlite-net. Because
 * the constructor is empty, all three start null.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Impuestos_x_Concepto : BaseModel
    {
        private IEasySearchParms _QuickSearchParms;
        [SQLite.Ignore]
        public IEasySearchParms QuickSearchParms
        {
            get => _QuickSearchParms;
            set => SetProperty(ref _QuickSearchParms, value);
        }

        #region PrimaryKeys
        /// <summary>
        /// All three values in this region are decimal and read 0 until set. NumValorImpuesto is
        /// grouped here with the two ids.
        /// </summary>
        private decimal _NumIdConcepto;
        private decimal _NumIdConcepto_Impuesto;
        private decimal _NumValorImpuesto;
        #endregion

        #region Campos Tablas
        public decimal NumIdConcepto
        {
            get
            {
                return _NumIdConcepto;
            }
            set
            {
                SetProperty(ref _NumIdConcepto, value);
            }
        }

        public decimal NumIdConcepto_Impuesto
        {
            get
            {
                return _NumIdConcepto_Impuesto;
            }
            set
            {
                SetProperty(ref _NumIdConcepto_Impuesto, value);
            }
        }

        public decimal NumValorImpuesto
        {
            get
            {
                return _NumValorImpuesto;
            }
            set
            {
                SetProperty(ref _NumValorImpuesto, value);
            }
        }
        #endregion

        #region EntitiesReferences
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get
            {
                return _Merlin_ConceptosFacturacion;
            }
            set
            {
                SetProperty(ref _Merlin_ConceptosFacturacion, value);
            }
        }

        /// <summary>
        /// Second reference of the same type as Merlin_ConceptosFacturacion. The class does not say
        /// which of the two ids each reference matches, and neither is synced with an id.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion1;
        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion1
        {
            get
            {
                return _Merlin_ConceptosFacturacion1;
            }
            set
            {
                SetProperty(ref _Merlin_ConceptosFacturacion1, value);
            }
        }

        #endregion

        #region EntitiesCollections
        #endregion

        /// <summary>
        /// Has nothing to create because the class holds no collections, so every reference and
        /// QuickSearchParms start null.
        /// </summary>
        public Merlin_Impuestos_x_Concepto()
        {
        }

        /// <summary>
        /// Row id; null for a link not stored yet.
        /// </summary>
        private long? _NumId;
        public long? NumId
        {
            get => _NumId;
            set => SetProperty(ref _NumId, value);
        }
    }

}
