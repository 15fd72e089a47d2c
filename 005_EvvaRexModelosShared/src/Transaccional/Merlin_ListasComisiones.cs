/*
 * Represents a commission list header: id, code, name, creation audit fields, an optional list
 * type and a flag for commission per packaging unit. It also holds its detail rows and its type
 * object. Both relation properties are ignored by sqlite-net, so they hold only what code puts in
 * them.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ListasComisiones : BaseModel

    {
        private int _IntIdLista;
        private string _StrCodigoLista;
        private string _StrNombreLista;
        private string _StrUsuarioCrea;
        private DateTime _DatFechaCrea;
        private Nullable<int> _IntIdTipoLista;
        private bool _BitComisionPorUnidadEmbalaje;
        private ObservableCollection<Merlin_ListaComisionesdetalle> _Merlin_ListaComisionesdetalle;
        private Merlin_ListasComisiones_Tipos _Merlin_ListasComisiones_Tipos;

        /// <summary>
        /// Only the detail collection is created here. Merlin_ListasComisiones_Tipos starts null,
        /// and so does IntIdTipoLista.
        /// </summary>
        public Merlin_ListasComisiones()
        {
            this.Merlin_ListaComisionesdetalle = new ObservableCollection<Merlin_ListaComisionesdetalle>();
        }


        public int IntIdLista
        {
            get
            {
                return _IntIdLista;
            }

            set
            {
                SetProperty<int>(ref this._IntIdLista, value, "IntIdLista");
            }
        }


        public string StrCodigoLista
        {
            get
            {
                return _StrCodigoLista;
            }

            set
            {
                SetProperty<string>(ref this._StrCodigoLista, value, "StrCodigoLista");
            }
        }


        public string StrNombreLista
        {
            get
            {
                return _StrNombreLista;
            }

            set
            {
                SetProperty<string>(ref this._StrNombreLista, value, "StrNombreLista");
            }
        }


        /// <summary>
        /// Only creation is audited on the header; unlike the detail rows, it has no fields for
        /// changes.
        /// </summary>
        public string StrUsuarioCrea
        {
            get
            {
                return _StrUsuarioCrea;
            }

            set
            {
                SetProperty<string>(ref this._StrUsuarioCrea, value, "StrUsuarioCrea");
            }
        }


        public DateTime DatFechaCrea
        {
            get
            {
                return _DatFechaCrea;
            }

            set
            {
                SetProperty<DateTime>(ref this._DatFechaCrea, value, "DatFechaCrea");
            }
        }


        /// <summary>
        /// Nullable, so a list may have no type. It is int? here but a plain int in
        /// Merlin_ListasComisiones_Tipos.IntIdTipoLista, so matching the two needs a HasValue check
        /// or a cast.
        /// </summary>
        public Nullable<int> IntIdTipoLista
        {
            get
            {
                return _IntIdTipoLista;
            }

            set
            {
                SetProperty<Nullable<int>>(ref this._IntIdTipoLista, value, "IntIdTipoLista");
            }
        }


        /// <summary>
        /// Plain bool, so a new list starts with false; this class does not itself use the flag in
        /// any calculation.
        /// </summary>
        public bool BitComisionPorUnidadEmbalaje
        {
            get
            {
                return _BitComisionPorUnidadEmbalaje;
            }

            set
            {
                SetProperty<bool>(ref this._BitComisionPorUnidadEmbalaje, value, "BitComisionPorUnidadEmbalaje");
            }
        }


          /// <summary>
          /// Rows added here are not linked back automatically. Their IntIdlista and
          /// Merlin_ListasComisiones properties must be set separately.
          /// </summary>
          [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ListaComisionesdetalle> Merlin_ListaComisionesdetalle
        {
            get
            {
                return _Merlin_ListaComisionesdetalle;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_ListaComisionesdetalle>>(ref this._Merlin_ListaComisionesdetalle, value, "Merlin_ListaComisionesdetalle");
            }
        }

          [SQLite.Ignore]
        public virtual Merlin_ListasComisiones_Tipos Merlin_ListasComisiones_Tipos
        {
            get
            {
                return _Merlin_ListasComisiones_Tipos;
            }

            set
            {
                SetProperty<Merlin_ListasComisiones_Tipos>(ref this._Merlin_ListasComisiones_Tipos, value, "Merlin_ListasComisiones_Tipos");
            }
        }
    }

}
