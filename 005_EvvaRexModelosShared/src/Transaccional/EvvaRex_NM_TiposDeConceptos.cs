/*
 * Defines a payroll concept type with a string code, a description, a classification string and
 * two flags. It also holds an in-memory list of payroll concepts of this type. The list is
 * excluded from sqlite-net mapping and starts empty, so callers can add to it directly.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_TiposDeConceptos : BaseModel
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set
            {
                SetProperty(ref _Id, value);
            }
        }

        /// <summary>
        /// A string code, separate from the int Id primary value. The two are not derived from each
        /// other.
        /// </summary>
        private string _IdTipoConcepto;
        public string IdTipoConcepto
        {
            get { return _IdTipoConcepto; }
            set
            {
                SetProperty(ref _IdTipoConcepto, value);
            }
        }

        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set
            {
                SetProperty(ref _Descripcion, value);
            }
        }

        /// <summary>
        /// A free-text classification that is stored as given without validation.
        /// </summary>
        private string _ClasificacionNominaElectronica;
        public string ClasificacionNominaElectronica
        {
            get { return _ClasificacionNominaElectronica; }
            set
            {
                SetProperty(ref _ClasificacionNominaElectronica, value);
            }
        }

        /// <summary>
        /// Devengado and Deduccion are separate booleans. Nothing prevents both from being true, or
        /// both false, on the same type.
        /// </summary>
        private bool _Devengado;
        public bool Devengado
        {
            get { return _Devengado; }
            set
            {
                SetProperty(ref _Devengado, value);
            }
        }

        private bool _Deduccion;
        public bool Deduccion
        {
            get { return _Deduccion; }
            set
            {
                SetProperty(ref _Deduccion, value);
            }
        }

        /// <summary>
        /// This is an ObservableCollection, so adding or removing items raises CollectionChanged.
        /// It is ignored by sqlite-net.
        /// </summary>
        private ObservableCollection<EvvaRex_NM_ConceptosDeNomina> _EvvaRex_NM_ConceptosDeNomina;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_NM_ConceptosDeNomina> EvvaRex_NM_ConceptosDeNomina
        {
            get { return _EvvaRex_NM_ConceptosDeNomina; }
            set
            {
                SetProperty(ref _EvvaRex_NM_ConceptosDeNomina, value);
            }
        }


        /// <summary>
        /// Creates the list so that a new instance never starts with a null collection.
        /// </summary>
        public EvvaRex_NM_TiposDeConceptos()
        {
            EvvaRex_NM_ConceptosDeNomina = new ObservableCollection<EvvaRex_NM_ConceptosDeNomina>();
        }

    }
}
