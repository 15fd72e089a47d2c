/*
 * Models a part type that implements ISuperficie: a ParteId with Id as an alias for it, a name, an
 * IsMarked flag, and two [Ignore]d collections that the constructor starts empty.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Gramas_Partes_Tipos : BaseModel, ISuperficie
    {
        private bool _IsMarked;
        private decimal _ParteId;
        private string _ParteNombre;
        private ObservableCollection<EvvaRex_Gramas_Movimiento> _EvvaRex_Gramas_Movimiento;
        private ObservableCollection<EvvaRex_Gramas_Piezas_Tipos> _EvvaRex_Gramas_Piezas_Tipos;

        /// <summary>
        /// Id reads and writes ParteId, so the two always hold the same value.
        /// </summary>
        public decimal Id { get { return ParteId; } set { ParteId = value; } }

        public bool IsMarked
        {
            get { return _IsMarked; }
            set { SetProperty(ref _IsMarked, value); }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. IsMarked, ParteId and ParteNombre are copied by
        /// value, so marking the clone leaves the original unmarked. Both objects share the same
        /// two collection instances, so adding a movement through one shows in the other.
        /// </summary>
        public ISuperficie Clone()
        {
            return (ISuperficie)this.MemberwiseClone();
        }

        public EvvaRex_Gramas_Partes_Tipos()
        {
            EvvaRex_Gramas_Movimiento = new ObservableCollection<EvvaRex_Gramas_Movimiento>();
            EvvaRex_Gramas_Piezas_Tipos = new ObservableCollection<EvvaRex_Gramas_Piezas_Tipos>();
        }

        public decimal ParteId
        {
            get { return _ParteId; }
            set { SetProperty(ref _ParteId, value); }
        }

        public string ParteNombre
        {
            get { return _ParteNombre; }
            set { SetProperty(ref _ParteNombre, value); }
        }
        [Ignore()]
        public virtual ObservableCollection<EvvaRex_Gramas_Movimiento> EvvaRex_Gramas_Movimiento
        {
            get { return _EvvaRex_Gramas_Movimiento; }
            set { SetProperty(ref _EvvaRex_Gramas_Movimiento, value); }
        }

        [Ignore()]
        public virtual ObservableCollection<EvvaRex_Gramas_Piezas_Tipos> EvvaRex_Gramas_Piezas_Tipos
        {
            get { return _EvvaRex_Gramas_Piezas_Tipos; }
            set { SetProperty(ref _EvvaRex_Gramas_Piezas_Tipos, value); }
        }
    }
}
