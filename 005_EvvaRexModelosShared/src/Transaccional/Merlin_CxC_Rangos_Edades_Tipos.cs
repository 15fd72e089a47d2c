/*
 * A type that groups age ranges: an int Id, a Descripcion and a PermiteModificaciones flag, with
 * an in-memory collection of the Merlin_CxC_Rangos_Edades rows whose IdTipo points to it. The
 * constructor creates that collection empty, and [Ignore] excludes it from sqlite-net.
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
    public class Merlin_CxC_Rangos_Edades_Tipos:BaseModel
    {
        public Merlin_CxC_Rangos_Edades_Tipos() 
        {
            Merlin_CxC_Rangos_Edades = new ObservableCollection<Merlin_CxC_Rangos_Edades>();
        }

        private int _Id;
        public int Id
        {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }
        private string _Descripcion;

        public string Descripcion
        {
            get => _Descripcion;
            set => SetProperty(ref _Descripcion, value);
        }
        /// <summary>
        /// A stored flag only; the setters of the ranges in the collection don't consult it.
        /// </summary>
        private bool _PermiteModificaciones;

        public bool PermiteModificaciones
        {
            get => _PermiteModificaciones;
            set => SetProperty(ref _PermiteModificaciones, value);
        }
       
        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_CxC_Rangos_Edades> _Merlin_CxC_Rangos_Edades;

        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_CxC_Rangos_Edades> Merlin_CxC_Rangos_Edades
        {
            get => _Merlin_CxC_Rangos_Edades;
            set => SetProperty(ref _Merlin_CxC_Rangos_Edades, value);
        }
    }
}
