/*
 * A category of geographic locations with a short id, a description and a BitSeleccionable flag,
 * plus an in-memory collection of the Merlin_Geo_Ubicaciones that share its IntIdCategoria. The
 * constructor creates that collection empty, [Ignore] keeps it out of sqlite-net mapping, and
 * every setter goes through BaseModel's SetProperty.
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
    public class Merlin_Geo_Categorias:BaseModel
    {
        public Merlin_Geo_Categorias()
        {
            Merlin_Geo_Ubicaciones = new ObservableCollection<Merlin_Geo_Ubicaciones>();
        }
        private short _IntIdCategoria;
        public short IntIdCategoria
        {
            get => _IntIdCategoria;
            set => SetProperty(ref _IntIdCategoria, value);
        }
        private string _StrDescripcionCategoria;

        public string StrDescripcionCategoria
        {
            get => _StrDescripcionCategoria;
            set => SetProperty(ref _StrDescripcionCategoria, value);
        }
        /// <summary>
        /// Stored only; nothing in this class filters locations by it.
        /// </summary>
        private bool _BitSeleccionable;

        public bool BitSeleccionable
        {
            get => _BitSeleccionable;
            set => SetProperty(ref _BitSeleccionable, value);
        }
       
        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Geo_Ubicaciones> _Merlin_Geo_Ubicaciones;

        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Geo_Ubicaciones> Merlin_Geo_Ubicaciones
        {
            get => _Merlin_Geo_Ubicaciones;
            set => SetProperty(ref _Merlin_Geo_Ubicaciones, value);
        }
    }
}
