/*
 * A named group of Merlin_Contratos with an int Id and a NombreGrupo, each set through BaseModel's
 * SetProperty. The contracts collection is [Ignore], so sqlite-net stores only the id and the
 * name.
 */
#region Imports
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using SQLite;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ContratosGruposDirecciones:BaseModel
    {
        /// <summary>
        /// The collection is created empty here and can later be replaced through its setter,
        /// including with null.
        /// </summary>
        public Merlin_ContratosGruposDirecciones() 
        {
            Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
        }

        private int _Id;
        public int Id
        {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }
        private string _NombreGrupo;

        public string NombreGrupo
        {
            get => _NombreGrupo;
            set => SetProperty(ref _NombreGrupo, value);
        }
        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos> _Merlin_Contratos;

        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos> Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);
        }
    }
}
