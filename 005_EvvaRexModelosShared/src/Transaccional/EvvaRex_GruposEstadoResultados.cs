/*
 * Data model for a results-statement group: an integer id, a description, a group label, an order
 * number and an integer factor. It also holds a collection of Merlin_Modulos, marked
 * SQLite.Ignore, so it lives only in memory.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_GruposEstadoResultados : BaseModel
    {
        private int _Id;
        private string _Descripcion;
        private string _Grupo;
        private int _Orden;
        private int _FactorTotalesEnGrupo;


        public EvvaRex_GruposEstadoResultados()
        {
            // The module collection starts empty, so callers can add to it right away. Replacing
            // it through the setter swaps the whole list.
            Merlin_Modulos = new ObservableCollection<Merlin_Modulos>();
        }

        public int Id { get => _Id; set => SetProperty(ref _Id, value); }
        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }
        public string Grupo { get => _Grupo; set => SetProperty(ref _Grupo, value); }
        public int Orden { get => _Orden; set => SetProperty(ref _Orden, value); }
        /// <summary>
        /// The class stores FactorTotalesEnGrupo without reading it. Nothing here limits its range.
        /// </summary>
        public int FactorTotalesEnGrupo { get => _FactorTotalesEnGrupo; set => SetProperty(ref _FactorTotalesEnGrupo, value); }

        private ObservableCollection<Merlin_Modulos> _Merlin_Modulos;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Modulos> Merlin_Modulos
        {
            get => _Merlin_Modulos;
            set => SetProperty(ref _Merlin_Modulos, value);

        }

    }


}
