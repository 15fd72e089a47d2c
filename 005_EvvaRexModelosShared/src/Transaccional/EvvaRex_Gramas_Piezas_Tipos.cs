/*
 * Data model for a piece type, with a decimal id and a name. It also holds two child collections,
 * one of EvvaRex_Gramas_Tipos_Detalle and one of EvvaRex_Gramas_Partes_Tipos. Both are marked
 * SQLite.Ignore, so they are not table columns and have to be filled by the caller.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
   public class EvvaRex_Gramas_Piezas_Tipos : BaseModel
    {
        private decimal _PiezaId;
        private string _PiezaNombre;
        
        public EvvaRex_Gramas_Piezas_Tipos()
        {
            // Both collections are created empty here, through their setters, so a fresh instance
            // never hands out a null list until someone assigns null.
            EvvaRex_Gramas_Tipos_Detalle = new ObservableCollection<EvvaRex_Gramas_Tipos_Detalle>();
            EvvaRex_Gramas_Partes_Tipos = new ObservableCollection<EvvaRex_Gramas_Partes_Tipos>();
}
        public decimal PiezaId { get => _PiezaId; set => SetProperty(ref _PiezaId, value); } 
        public string PiezaNombre { get => _PiezaNombre; set => SetProperty(ref _PiezaNombre, value); }
        private ObservableCollection<EvvaRex_Gramas_Tipos_Detalle> _EvvaRex_Gramas_Tipos_Detalle;
        /// <summary>
        /// Excluded from the sqlite-net mapping, so loading a row from the database leaves this
        /// collection as the constructor made it.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Gramas_Tipos_Detalle> EvvaRex_Gramas_Tipos_Detalle
        {
            get => _EvvaRex_Gramas_Tipos_Detalle;
            set => SetProperty(ref _EvvaRex_Gramas_Tipos_Detalle, value);

        }

        private ObservableCollection<EvvaRex_Gramas_Partes_Tipos> _EvvaRex_Gramas_Partes_Tipos;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Gramas_Partes_Tipos> EvvaRex_Gramas_Partes_Tipos
        {
            get => _EvvaRex_Gramas_Partes_Tipos;
            set => SetProperty(ref _EvvaRex_Gramas_Partes_Tipos, value);

        }


    }


}
