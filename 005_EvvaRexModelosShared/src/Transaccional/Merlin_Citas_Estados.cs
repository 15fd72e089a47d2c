/*
 * Describes one appointment state: its int id, description, notes, tag text, button caption and
 * colour, plus flags for budget programmed, budget executed and RIPS reporting. Stored values go
 * through BaseModel.SetProperty. The three [Ignore] collections, which the constructor creates
 * empty, hold the detail lines in this state and two lists of Merlin_Citas_Estados_Transiciones.
 * Those two lists fit the two state references each transition row keeps, one per state id it
 * stores.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    using SQLite;



    
    public class Merlin_Citas_Estados  : BaseModel
    {
        /// <summary>
        /// Creating the three collections here lets code add to them right away. They live in
        /// memory only, as [Ignore] keeps sqlite-net from loading or saving them.
        /// </summary>
        public Merlin_Citas_Estados()
        {
            Merlin_Citas_Detalle = new ObservableCollection<Merlin_Citas_Detalle>();
            Merlin_Citas_Estados_Transiciones = new ObservableCollection<Merlin_Citas_Estados_Transiciones>();
            Merlin_Citas_Estados_Transiciones1 = new ObservableCollection<Merlin_Citas_Estados_Transiciones>();
        }
        /// <summary>
        /// An int key, unlike the decimal ids of the appointment classes;
        /// Merlin_Citas_Estados_Transiciones stores its two state ids as int to match.
        /// </summary>
        int _NumIdEstado;
        public int NumIdEstado
        {
            get { return _NumIdEstado; }
            set { SetProperty(ref _NumIdEstado , value); }
        }
        string _StrDescripcion;
        public string StrDescripcion
        {
            get { return _StrDescripcion; }
            set { SetProperty(ref _StrDescripcion , value); }
        }
        string _StrObservacionesEstado;
        public string StrObservacionesEstado
        {
            get { return _StrObservacionesEstado; }
            set { SetProperty(ref _StrObservacionesEstado , value); }
        }
        string _StrTagEstado;
        public string StrTagEstado
        {
            get { return _StrTagEstado; }
            set { SetProperty(ref _StrTagEstado , value); }
        }
        string _StrNombreBoton;
        public string StrNombreBoton
        {
            get { return _StrNombreBoton; }
            set { SetProperty(ref _StrNombreBoton , value); }
        }
        /// <summary>
        /// Colour kept as free text; the class does not check its format.
        /// </summary>
        string _Color;
        public string Color
        {
            get { return _Color; }
            set { SetProperty(ref _Color , value); }
        }
        /// <summary>
        /// Plain bools, so a new state starts with all three flags false.
        /// </summary>
        bool _PresupuestoProgramado;
        public bool PresupuestoProgramado
        {
            get { return _PresupuestoProgramado; }
            set { SetProperty(ref _PresupuestoProgramado , value); }
        }
        bool _PresupuestoEjecutado;
        public bool PresupuestoEjecutado
        {
            get { return _PresupuestoEjecutado; }
            set { SetProperty(ref _PresupuestoEjecutado , value); }
        }
        bool _ReportaRips;
        public bool ReportaRips
        {
            get { return _ReportaRips; }
            set { SetProperty(ref _ReportaRips , value); }
        }
        ObservableCollection<Merlin_Citas_Detalle> _Merlin_Citas_Detalle;
        [Ignore]
        public virtual ObservableCollection<Merlin_Citas_Detalle> Merlin_Citas_Detalle
        {
            get { return _Merlin_Citas_Detalle; }
            set { SetProperty(ref _Merlin_Citas_Detalle , value); }
        }
        ObservableCollection<Merlin_Citas_Estados_Transiciones> _Merlin_Citas_Estados_Transiciones;
        [Ignore]
        public virtual ObservableCollection<Merlin_Citas_Estados_Transiciones> Merlin_Citas_Estados_Transiciones
        {
            get { return _Merlin_Citas_Estados_Transiciones; }
            set { SetProperty(ref _Merlin_Citas_Estados_Transiciones , value); }
        }
        /// <summary>
        /// Same element type as the previous collection. The trailing 1 alone tells them apart, so
        /// code must pick the list that matches the side of the transition it works with.
        /// </summary>
        ObservableCollection<Merlin_Citas_Estados_Transiciones> _Merlin_Citas_Estados_Transiciones1;
        [Ignore]
        public virtual ObservableCollection<Merlin_Citas_Estados_Transiciones> Merlin_Citas_Estados_Transiciones1
        {
            get { return _Merlin_Citas_Estados_Transiciones1; }
            set { SetProperty(ref _Merlin_Citas_Estados_Transiciones1 , value); }
        }
    }
}
