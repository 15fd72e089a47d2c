/*
 * Holds one Merlin_Partes_de_Piezas record: the id NumIdParte, the name StrNombreParte, and a
 * collection of related Merlin_Movimientos_Pedidos_Piezas. The collection is marked SQLite.Ignore
 * and must be filled by other code.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Partes_de_Piezas : BaseModel
    {
        public Merlin_Partes_de_Piezas()
        {
            // The collection starts empty and non-null, so related items can be added without a
            // null check.
            Merlin_Movimientos_Pedidos_Piezas = new ObservableCollection<Merlin_Movimientos_Pedidos_Piezas>();
        }

        private int _NumIdParte;
        public int NumIdParte
        {
            get => _NumIdParte;
            set => SetProperty(ref _NumIdParte, value);
        }

        private string _StrNombreParte;
        public string StrNombreParte
        {
            get => _StrNombreParte;
            set => SetProperty(ref _StrNombreParte, value);
        }

        private ObservableCollection<Merlin_Movimientos_Pedidos_Piezas> _Merlin_Movimientos_Pedidos_Piezas;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos_Piezas> Merlin_Movimientos_Pedidos_Piezas
        {
            get { return _Merlin_Movimientos_Pedidos_Piezas; }
            set { SetProperty(ref _Merlin_Movimientos_Pedidos_Piezas, value); }
        }
    }
}
