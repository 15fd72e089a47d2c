/*
 * Lookup model of a procedure scope with an int id and a description. It holds an in-memory
 * collection of appointment detail rows, which the constructor starts empty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Salud_AmbitoProcedimiento : BaseModel
    {
        public EvvaRex_Salud_AmbitoProcedimiento()
        {
            Merlin_Citas_Detalle = new ObservableCollection<Merlin_Citas_Detalle>();
        }

        int _IdAmbito;
        public int IdAmbito
        {
            get { return _IdAmbito; }
            set { SetProperty(ref _IdAmbito, value); }
        }
        string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { SetProperty(ref _Descripcion, value); }
        }
        /// <summary>
        /// Ignore-marked, so the detail rows are not stored with this table. Items added here are
        /// not linked back to this scope by this class.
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
