/*
 * Holds one serial (StrSerial with its numeric id NumIdSerial) tied to a billing concept through
 * NumIdConcepto, plus a short IntEstado. The scalar properties store through SetProperty from
 * BaseModel. The related concept and the three child collections are navigation data that
 * sqlite-net leaves out of the table mapping. The constructor seeds the collections so callers can
 * add to them right away.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ConceptosFacturacion_Seriales : BaseModel
    {
        private decimal _NumIdSerial;
        private string _StrSerial;
        private decimal _NumIdConcepto;
        private short _IntEstado;
        /// <summary>
        /// Backing fields for the navigation members; none of them is stored as a SQLite column.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        private ObservableCollection<Merlin_INV_MaestroInventarios_seriales> _Merlin_INV_MaestroInventarios_seriales;
        private ObservableCollection<Merlin_Inv_InventarioFisico_Detalle> _Merlin_Inv_InventarioFisico_Detalle;
        private ObservableCollection<Merlin_Movimientos_Seriales> _Merlin_Movimientos_Seriales;


        /// <summary>
        /// For generic binding in the view
        /// </summary>
        public Merlin_Movimientos_Seriales Parent { get; set; }
        /// <summary>
        /// Like Parent, this is a plain auto-property that does not go through SetProperty. It
        /// carries no SQLite.Ignore attribute.
        /// </summary>
        public int MovimientoRelacionadoCount { get; set; }

        

        /// <summary>
        /// All three collections start empty rather than null, so Add works on a fresh instance. A
        /// setter can still replace any of them with null later.
        /// </summary>
        public Merlin_ConceptosFacturacion_Seriales()
        {
            Merlin_INV_MaestroInventarios_seriales = new ObservableCollection<Merlin_INV_MaestroInventarios_seriales>();
            Merlin_Inv_InventarioFisico_Detalle = new ObservableCollection<Merlin_Inv_InventarioFisico_Detalle>();
            Merlin_Movimientos_Seriales = new ObservableCollection<Merlin_Movimientos_Seriales>();
        }

        /// <summary>
        /// Each scalar setter hands its backing field by ref to SetProperty, and the getter reads
        /// that field back.
        /// </summary>
        public decimal NumIdSerial { get { return _NumIdSerial; } set { SetProperty(ref _NumIdSerial, value); } }
        public string StrSerial { get { return _StrSerial; } set { SetProperty(ref _StrSerial, value); } }
        public decimal NumIdConcepto { get { return _NumIdConcepto; } set { SetProperty(ref _NumIdConcepto, value); } }
        public short IntEstado { get { return _IntEstado; } set { SetProperty(ref _IntEstado, value); } }
        /// <summary>
        /// The related concept is not set by the constructor, so it stays null until it is
        /// assigned.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get { return _Merlin_ConceptosFacturacion; } set { SetProperty(ref _Merlin_ConceptosFacturacion, value); } }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_INV_MaestroInventarios_seriales> Merlin_INV_MaestroInventarios_seriales { get { return _Merlin_INV_MaestroInventarios_seriales; } set { SetProperty(ref _Merlin_INV_MaestroInventarios_seriales, value); } }
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Inv_InventarioFisico_Detalle> Merlin_Inv_InventarioFisico_Detalle { get { return _Merlin_Inv_InventarioFisico_Detalle; } set { SetProperty(ref _Merlin_Inv_InventarioFisico_Detalle, value); } }
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Seriales> Merlin_Movimientos_Seriales { get { return _Merlin_Movimientos_Seriales; } set { SetProperty(ref _Merlin_Movimientos_Seriales, value); } }
    }

}
