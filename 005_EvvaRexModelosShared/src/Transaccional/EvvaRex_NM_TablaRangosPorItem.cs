/*
 * Represents one row of a range table for a payroll concept. Each row holds a lower and an upper
 * value together with an employer percentage and an employee percentage. IdConcepto is the
 * persisted link. The concept object is an in-memory property excluded from sqlite-net mapping.
 * Values are stored as given through SetProperty.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Base.BaseModel is qualified here because the file has no using directive for the Base
    /// namespace.
    /// </summary>
    public class EvvaRex_NM_TablaRangosPorItem : Base.BaseModel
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
        /// The class does not check that ValorInicial is at most ValorFinal. Whether either bound
        /// is inclusive is not defined here either.
        /// </summary>
        private decimal _ValorInicial;
        public decimal ValorInicial
        {
            get { return _ValorInicial; }
            set
            {
                SetProperty(ref _ValorInicial, value);
            }
        }

        private decimal _ValorFinal;
        public decimal ValorFinal
        {
            get { return _ValorFinal; }
            set
            {
                SetProperty(ref _ValorFinal, value);
            }
        }

        /// <summary>
        /// PorcentajeEmpleador and PorcentajeEmpleado are separate decimals. The class fixes no
        /// scale for them, such as whether 4 means four percent, and does not check whether they
        /// sum to anything.
        /// </summary>
        private decimal _PorcentajeEmpleador;
        public decimal PorcentajeEmpleador
        {
            get { return _PorcentajeEmpleador; }
            set
            {
                SetProperty(ref _PorcentajeEmpleador, value);
            }
        }

        private decimal _PorcentajeEmpleado;
        public decimal PorcentajeEmpleado
        {
            get { return _PorcentajeEmpleado; }
            set
            {
                SetProperty(ref _PorcentajeEmpleado, value);
            }
        }

        /// <summary>
        /// Null until assigned and not persisted. It is not kept in step with IdConcepto.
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

    }
}
