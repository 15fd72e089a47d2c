/*
 * Lookup model of an external cause with an int id, a string code and a description, all set
 * through BaseModel.SetProperty, plus an appointment detail collection.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Salud_CausaExterna : BaseModel
    {
        public EvvaRex_Salud_CausaExterna()
        {
            // Every new instance gets an empty list, so code can enumerate or add without a null
            // check. The list is not persisted because its property is Ignore-marked.
            Merlin_Citas_Detalle = new ObservableCollection<Merlin_Citas_Detalle>();
        }

        int _IdCausaExterna;
        public int IdCausaExterna
        {
            get { return _IdCausaExterna; }
            set { SetProperty(ref _IdCausaExterna, value); }
        }
        /// <summary>
        /// The code is held apart from the int id. Nothing here keeps the two consistent or makes
        /// the code unique.
        /// </summary>
        string _CodigoCausaExterna;
        public string CodigoCausaExterna
        {
            get { return _CodigoCausaExterna; }
            set { SetProperty(ref _CodigoCausaExterna, value); }
        }
        string _DescripcionCausaExterna;
        public string DescripcionCausaExterna
        {
            get { return _DescripcionCausaExterna; }
            set { SetProperty(ref _DescripcionCausaExterna, value); }
        }
        ObservableCollection<Merlin_Citas_Detalle> _Merlin_Citas_Detalle;
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Citas_Detalle> Merlin_Citas_Detalle
        {
            get { return _Merlin_Citas_Detalle; }
            set { SetProperty(ref _Merlin_Citas_Detalle, value); }
        }
    }
}
