/*
 * Models a named payroll calculation rule with a description and two in-memory child lists. The
 * lists are ObservableCollections, so adding or removing items raises CollectionChanged for any
 * bound view. Both lists carry [SQLite.Ignore], which means only Id, Nombre and Descripcion map to
 * columns.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_ReglasCalculoNomina : BaseModel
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

        private string _Nombre;
        public string Nombre
        {
            get { return _Nombre; }
            set
            {
                SetProperty(ref _Nombre, value);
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
        /// Not persisted by sqlite-net. Its contents must be loaded or added by the caller.
        /// </summary>
        private ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> _EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato
        {
            get { return _EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato; }
            set
            {
                SetProperty(ref _EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato, value);
            }
        }

        private ObservableCollection<EvvaRex_NM_ConceptosDeNomina> _EvvaRex_NM_ConceptosDeNomina;

        /// <summary>
        /// Also excluded from the table mapping. Like the list above, it starts empty rather than
        /// null.
        /// </summary>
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
        /// Creates both collections up front so that code can call Add on a new instance without a
        /// null check. A caller that later assigns null through a setter removes that guarantee.
        /// </summary>
        public EvvaRex_NM_ReglasCalculoNomina()
        {
            EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato = new ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato>();
            EvvaRex_NM_ConceptosDeNomina = new ObservableCollection<EvvaRex_NM_ConceptosDeNomina>();
        }

    }
}
