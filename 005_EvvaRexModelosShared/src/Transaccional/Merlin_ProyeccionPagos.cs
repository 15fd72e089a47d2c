/*
 * Holds one row of a payment projection. It records an installment number within a financing and
 * contract, its billing concept and cycle, and amounts for the installment, capital still owed,
 * interest paid and capital paid. It also records the documents it was accrued and crossed
 * against. Three SQLite-ignored references point to concept, contract and cycle objects; they sit
 * beside the id columns, are not filled by this class and are not kept in step with them. All
 * amounts are decimal, so money values keep exact base-10 digits.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ProyeccionPagos : BaseModel
    {
        /// <summary>
        /// NumIdFinanciacion, NumIdContrato and IntIdCuota together place the row in a schedule,
        /// but no key attribute is declared here, so this class does not enforce uniqueness.
        /// </summary>
        private decimal _NumIdFinanciacion;
        public decimal NumIdFinanciacion
        {
            get => _NumIdFinanciacion;
            set => SetProperty(ref _NumIdFinanciacion, value);
        }

        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get => _NumIdContrato;
            set => SetProperty(ref _NumIdContrato, value);
        }

        private int _IntIdCuota;
        public int IntIdCuota
        {
            get => _IntIdCuota;
            set => SetProperty(ref _IntIdCuota, value);
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get => _NumIdConcepto;
            set => SetProperty(ref _NumIdConcepto, value);
        }

        private decimal _NumClaveCiclo;
        public decimal NumClaveCiclo
        {
            get => _NumClaveCiclo;
            set => SetProperty(ref _NumClaveCiclo, value);
        }

        /// <summary>
        /// NumVlrCuota, NumCapitalAdeudado, NumAbonoIntereses and NumAbonoCapital are set
        /// independently; no property derives one from another, so any balance between them must be
        /// kept by the code that fills the row.
        /// </summary>
        private decimal _NumVlrCuota;
        public decimal NumVlrCuota
        {
            get => _NumVlrCuota;
            set => SetProperty(ref _NumVlrCuota, value);
        }

        private decimal _NumCapitalAdeudado;
        public decimal NumCapitalAdeudado
        {
            get => _NumCapitalAdeudado;
            set => SetProperty(ref _NumCapitalAdeudado, value);
        }

        private decimal _NumAbonoIntereses;
        public decimal NumAbonoIntereses
        {
            get => _NumAbonoIntereses;
            set => SetProperty(ref _NumAbonoIntereses, value);
        }

        private decimal _NumAbonoCapital;
        public decimal NumAbonoCapital
        {
            get => _NumAbonoCapital;
            set => SetProperty(ref _NumAbonoCapital, value);
        }

        /// <summary>
        /// The causation document id is a string, while the cross document has an int type id, a
        /// decimal number and a string id, and nothing ties the three cross fields together.
        /// </summary>
        private string _StrIdDocumentoCausacion;
        public string StrIdDocumentoCausacion
        {
            get => _StrIdDocumentoCausacion;
            set => SetProperty(ref _StrIdDocumentoCausacion, value);
        }

        private int _IntIdDocumentoCruce;
        public int IntIdDocumentoCruce
        {
            get => _IntIdDocumentoCruce;
            set => SetProperty(ref _IntIdDocumentoCruce, value);
        }

        private decimal _NumDocumentoNumeroCruce;
        public decimal NumDocumentoNumeroCruce
        {
            get => _NumDocumentoNumeroCruce;
            set => SetProperty(ref _NumDocumentoNumeroCruce, value);
        }

        private string _StrIdDocumentoCruce;
        public string StrIdDocumentoCruce
        {
            get => _StrIdDocumentoCruce;
            set => SetProperty(ref _StrIdDocumentoCruce, value);
        }

        /// <summary>
        /// A second concept id, separate from NumIdConcepto; only NumIdConcepto has an object
        /// reference, Merlin_ConceptosFacturacion, beside it.
        /// </summary>
        private decimal _NumIdConceptoInteres;
        public decimal NumIdConceptoInteres
        {
            get => _NumIdConceptoInteres;
            set => SetProperty(ref _NumIdConceptoInteres, value);
        }

        /// <summary>
        /// Rate held as a plain decimal; the class does not fix whether it is a fraction or a
        /// percent, nor limit its range.
        /// </summary>
        private decimal _NumTasa;
        public decimal NumTasa
        {
            get => _NumTasa;
            set => SetProperty(ref _NumTasa, value);
        }

        private decimal _NumIdPrecio;
        public decimal NumIdPrecio
        {
            get => _NumIdPrecio;
            set => SetProperty(ref _NumIdPrecio, value);
        }

        /// <summary>
        /// Ignored by the SQLite mapping, so saving the row writes only the id columns and not this
        /// object.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [SQLite.Ignore()]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;
            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }

        private Merlin_Contratos _Merlin_Contratos;
        [SQLite.Ignore()]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);
        }

        private Merlin_Ciclos _Merlin_Ciclos;
        [SQLite.Ignore()]
        public virtual Merlin_Ciclos Merlin_Ciclos
        {
            get => _Merlin_Ciclos;
            set => SetProperty(ref _Merlin_Ciclos, value);
        }

        /// <summary>
        /// Empty constructor: every amount starts at 0m, every int at 0, and every string and
        /// reference at null.
        /// </summary>
        public Merlin_ProyeccionPagos()
        {
        }
    }
}
