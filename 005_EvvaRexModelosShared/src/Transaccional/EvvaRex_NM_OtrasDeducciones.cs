/*
 * Describes one deduction record that links a contract (IdContrato) to a payroll concept
 * (IdConcepto) and carries three decimal amounts. Every setter passes its value through
 * BaseModel's SetProperty instead of writing the field directly. The two object properties hold
 * the related concept and contract in memory only. Their [SQLite.Ignore] attribute keeps them out
 * of the sqlite-net table mapping, so the stored links are the two id columns.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_OtrasDeducciones : BaseModel
    {

        private decimal _Id;
        public decimal Id
        {
            get { return _Id; }
            set
            {
                SetProperty(ref _Id, value);
            }
        }

        private decimal _IdContrato;
        public decimal IdContrato
        {
            get { return _IdContrato; }
            set
            {
                SetProperty(ref _IdContrato, value);
            }
        }

        /// <summary>
        /// This is an int key, while Id and IdContrato are decimal. Nothing in this class fills the
        /// concept property below from this value, so the two can differ until the code that loads
        /// them sets both.
        /// </summary>
        private int _IdConcepto;
        public int IdConcepto
        {
            get { return _IdConcepto; }
            set
            {
                SetProperty(ref _IdConcepto, value);
            }
        }

        /// <summary>
        /// ValorTotal, ValorCuota and ValorAbonado are set independently, and no setter checks one
        /// against another. For example, ValorAbonado can be set above ValorTotal and is accepted.
        /// </summary>
        private decimal _ValorTotal;
        public decimal ValorTotal
        {
            get { return _ValorTotal; }
            set
            {
                SetProperty(ref _ValorTotal, value);
            }
        }

        private decimal _ValorCuota;
        public decimal ValorCuota
        {
            get { return _ValorCuota; }
            set
            {
                SetProperty(ref _ValorCuota, value);
            }
        }

        private decimal _ValorAbonado;
        public decimal ValorAbonado
        {
            get { return _ValorAbonado; }
            set
            {
                SetProperty(ref _ValorAbonado, value);
            }
        }

        /// <summary>
        /// Excluded from sqlite-net mapping and null until a caller assigns it. Setting it does not
        /// change IdConcepto.
        /// </summary>
        private EvvaRex_NM_ConceptosDeNomina _EvvaRex_NM_ConceptosDeNomina;
        [SQLite.Ignore]
        public virtual EvvaRex_NM_ConceptosDeNomina EvvaRex_NM_ConceptosDeNomina
        {
            get { return _EvvaRex_NM_ConceptosDeNomina; }
            set
            {
                SetProperty(ref _EvvaRex_NM_ConceptosDeNomina, value);
            }
        }

        /// <summary>
        /// Excluded from sqlite-net mapping and null until assigned. It is independent of the
        /// stored IdContrato value.
        /// </summary>
        private EvvaRex_NM_Contratos _EvvaRex_NM_Contratos;
        [SQLite.Ignore]
        public virtual EvvaRex_NM_Contratos EvvaRex_NM_Contratos
        {
            get { return _EvvaRex_NM_Contratos; }
            set
            {
                SetProperty(ref _EvvaRex_NM_Contratos, value);
            }
        }

    }
}
