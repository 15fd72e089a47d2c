/*
 * Holds one section of a template as a bindable model with five scalar columns, each routed
 * through SetProperty from BaseModel. Objetos carries objects of the same type as the template's
 * header collection, and SQLite-net leaves it unmapped.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Plantillas_Secciones : BaseModel
    {
        /// <summary>
        /// Objetos carries IgnoreAttribute, so SQLite-net does not map it like the other public
        /// properties.
        /// </summary>
        private ObservableCollection<Merlin_PlantillasEncabezado> _Objetos;

        /// <summary>
        /// No constructor creates this collection, so Objetos is null on a new instance until it is
        /// assigned.
        /// </summary>
        [Ignore]
        public ObservableCollection<Merlin_PlantillasEncabezado> Objetos
        {
            get { return this._Objetos; }
            set { SetProperty(ref this._Objetos, value); }
        }
        /// <summary>
        /// Declared decimal, whereas Merlin_Plantillas.NumIdPlantilla is int, so code that compares
        /// the two must convert between the types.
        /// </summary>
        private decimal _NumIdplantilla;
        private int _IntIdSeccion;
        private string _StrSeccion;
        /// <summary>
        /// A single string column; this class stores the string as given and neither parses nor
        /// checks its contents.
        /// </summary>
        private string _StrListaPropiedades;
        private int _IntOrden;

        public decimal NumIdplantilla
        {
            get { return this._NumIdplantilla; }
            set { SetProperty(ref this._NumIdplantilla, value); }
        }
    
        public int IntIdSeccion
        {
            get { return this._IntIdSeccion; }
            set { SetProperty(ref this._IntIdSeccion, value); }
        }
    
        public string StrSeccion
        {
            get { return this._StrSeccion; }
            set { SetProperty(ref this._StrSeccion, value); }
        }
    
        public string StrListaPropiedades
        {
            get { return this._StrListaPropiedades; }
            set { SetProperty(ref this._StrListaPropiedades, value); }
        }
    
        public int IntOrden
        {
            get { return this._IntOrden; }
            set { SetProperty(ref this._IntOrden, value); }
        }
    }
}
