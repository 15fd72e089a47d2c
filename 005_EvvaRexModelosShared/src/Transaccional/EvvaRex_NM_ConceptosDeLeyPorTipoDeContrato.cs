/*
 * Defines one row that links a contract type to a payroll concept, with a calculation method, a
 * calculation rule and two flags. The four int keys are stored columns, and each has a matching
 * [Ignore] navigation object that sqlite-net does not persist. Only the keys are kept in the
 * table, so code that sets a navigation must also set its key for the change to be saved.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato : BaseModel
    {
    

		#region Propiedades

        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }

        private int _IdTipoContrato;
        public int IdTipoContrato
        {
            get { return _IdTipoContrato; }
            set { this.SetProperty(ref _IdTipoContrato, value); }
        }

        private int _IdConcepto;
        public int IdConcepto
        {
            get { return _IdConcepto; }
            set { this.SetProperty(ref _IdConcepto, value); }
        }

        private int _IdMetodoCalculo;
        public int IdMetodoCalculo
        {
            get { return _IdMetodoCalculo; }
            set { this.SetProperty(ref _IdMetodoCalculo, value); }
        }

        /// <summary>
        /// Plain bools default to false, so a row built without setting Opcional or
        /// AplicaEnTiempoParcial stores false for both.
        /// </summary>
        private bool _Opcional;
        public bool Opcional
        {
            get { return _Opcional; }
            set { this.SetProperty(ref _Opcional, value); }
        }

        /// <summary>
        /// As a plain int, this key cannot be null; an unset rule key stays 0, so every row stores
        /// some rule key even when none was chosen.
        /// </summary>
        private int _IdReglaCalculo;
        public int IdReglaCalculo
        {
            get { return _IdReglaCalculo; }
            set { this.SetProperty(ref _IdReglaCalculo, value); }
        }

        private bool _AplicaEnTiempoParcial;
        public bool AplicaEnTiempoParcial
        {
            get { return _AplicaEnTiempoParcial; }
            set { this.SetProperty(ref _AplicaEnTiempoParcial, value); }
        }

		#endregion

		#region Navegación

        /// <summary>
        /// All four navigations start null, because this class has no constructor that creates
        /// them.
        /// </summary>
        private EvvaRex_NM_ConceptosDeNomina _EvvaRex_NM_ConceptosDeNomina;
        [Ignore]
        public virtual EvvaRex_NM_ConceptosDeNomina EvvaRex_NM_ConceptosDeNomina
        {
            get { return _EvvaRex_NM_ConceptosDeNomina; }
            set { this.SetProperty(ref _EvvaRex_NM_ConceptosDeNomina, value); }
        }

        private EvvaRex_NM_TiposDeContrato _EvvaRex_NM_TiposDeContrato;
        [Ignore]
        public virtual EvvaRex_NM_TiposDeContrato EvvaRex_NM_TiposDeContrato
        {
            get { return _EvvaRex_NM_TiposDeContrato; }
            set { this.SetProperty(ref _EvvaRex_NM_TiposDeContrato, value); }
        }

        private EvvaRex_NM_ReglasCalculoNomina _EvvaRex_NM_ReglasCalculoNomina;
        [Ignore]
        public virtual EvvaRex_NM_ReglasCalculoNomina EvvaRex_NM_ReglasCalculoNomina
        {
            get { return _EvvaRex_NM_ReglasCalculoNomina; }
            set { this.SetProperty(ref _EvvaRex_NM_ReglasCalculoNomina, value); }
        }

        private EvvaRex_NM_MetodoCalculo _EvvaRex_NM_MetodoCalculo;
        [Ignore]
        public virtual EvvaRex_NM_MetodoCalculo EvvaRex_NM_MetodoCalculo
        {
            get { return _EvvaRex_NM_MetodoCalculo; }
            set { this.SetProperty(ref _EvvaRex_NM_MetodoCalculo, value); }
        }

        #endregion
}

}
