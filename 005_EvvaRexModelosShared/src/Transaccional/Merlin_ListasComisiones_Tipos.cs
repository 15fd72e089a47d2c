/*
 * Holds a commission list type, its id and description, with the lists of that type in a
 * collection that the constructor creates empty and that sqlite-net leaves unmapped because of
 * SQLite.Ignore.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ListasComisiones_Tipos : BaseModel

    {
        private int _IntIdTipoLista;
        private string _StrDescripcionTipoLista;
        private ObservableCollection<Merlin_ListasComisiones> _Merlin_ListasComisiones;

        public Merlin_ListasComisiones_Tipos()
        {
            this.Merlin_ListasComisiones = new ObservableCollection<Merlin_ListasComisiones>();
        }


        /// <summary>
        /// Non-nullable int, while lists point to a type through a nullable IntIdTipoLista. A type
        /// row with id 0 matches only lists whose value is 0, never lists whose value is null.
        /// </summary>
        public int IntIdTipoLista
        {
            get
            {
                return _IntIdTipoLista;
            }

            set
            {
                SetProperty<int>(ref this._IntIdTipoLista, value, "IntIdTipoLista");
            }
        }

        public string StrDescripcionTipoLista
        {
            get
            {
                return _StrDescripcionTipoLista;
            }

            set
            {
                SetProperty<string>(ref this._StrDescripcionTipoLista, value, "StrDescripcionTipoLista");
            }
        }

          [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ListasComisiones> Merlin_ListasComisiones
        {
            get
            {
                return _Merlin_ListasComisiones;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_ListasComisiones>>(ref this._Merlin_ListasComisiones, value, "Merlin_ListasComisiones");
            }
        }
    }

}
