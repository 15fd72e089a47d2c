/*
 * Lookup model of a way of performing a surgical act, with an int id and a description. It keeps
 * the related appointment detail rows in an in-memory collection.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Salud_FormaRealizacionActoQuirurgico : BaseModel
    {
        public EvvaRex_Salud_FormaRealizacionActoQuirurgico()
        {
            // Starting the collection empty lets a new lookup row be bound or filled at once.
            // Replacing it later goes through SetProperty like any other value.
            Merlin_Citas_Detalle = new ObservableCollection<Merlin_Citas_Detalle>();
        }
        int _IdFormarealizacion;
        public int IdFormarealizacion
        {
            get { return _IdFormarealizacion; }
            set { SetProperty(ref _IdFormarealizacion, value); }
        }
        string _DescripcionFormaRealizacion;
        public string DescripcionFormaRealizacion
        {
            get { return _DescripcionFormaRealizacion; }
            set { SetProperty(ref _DescripcionFormaRealizacion, value); }
        }
        /// <summary>
        /// Ignore-marked, so saving this row does not save these details.
        /// </summary>
        ObservableCollection<Merlin_Citas_Detalle> _Merlin_Citas_Detalle;
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Citas_Detalle> Merlin_Citas_Detalle
        {
            get { return _Merlin_Citas_Detalle; }
            set { SetProperty(ref _Merlin_Citas_Detalle, value); }
        }
    }
}
