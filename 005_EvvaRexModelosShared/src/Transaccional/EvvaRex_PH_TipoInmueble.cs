/*
 * Lookup model that pairs an int IdTipoInmueble and a Descripcion with an in-memory collection of
 * properties, all set through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Property type lookup that holds the list of EvvaRex_PH_Inmuebles for the type.
    /// </summary>
    public class EvvaRex_PH_TipoInmueble : BaseModel
    {
        public EvvaRex_PH_TipoInmueble()
        {
            // The collection starts empty, not null. Adding an item here does not set that item's
            // IdTipoInmueble or its back reference, so the caller keeps both sides in step.
            EvvaRex_PH_Inmuebles = new ObservableCollection<EvvaRex_PH_Inmuebles>();
        }

        int _IdTipoInmueble;
        public int IdTipoInmueble
        {
            get { return _IdTipoInmueble; }
            set { SetProperty(ref _IdTipoInmueble, value); }
        }
        string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { SetProperty(ref _Descripcion, value); }
        }
        ObservableCollection<EvvaRex_PH_Inmuebles> _EvvaRex_PH_Inmuebles;
        [IgnoreAttribute]
        public virtual ObservableCollection<EvvaRex_PH_Inmuebles> EvvaRex_PH_Inmuebles
        {
            get { return _EvvaRex_PH_Inmuebles; }
            set { SetProperty(ref _EvvaRex_PH_Inmuebles, value); }
        }
    }
}
