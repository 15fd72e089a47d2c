/*
 * Represents a discount list header with id, code, name and creation audit fields. It also holds
 * three related collections: contracts, billing document headers and the list's own discount
 * detail rows. The constructor creates all three empty, and SQLite.Ignore keeps them out of
 * sqlite-net mapping.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ListasDescuentos : BaseModel

    {
        private int _IntIdLista;
        private string _StrCodigoLista;
        private string _StrNombreLista;
        private string _StrUsuarioCrea;
        private DateTime _DatFechaCrea;
        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos;
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        private ObservableCollection<Merlin_ListaDescuentosdetalle>_Merlin_ListaDescuentosdetalle;

        /// <summary>
        /// All three collections exist after construction, so code can call Add at once. Each
        /// property setter can still put in another collection or null.
        /// </summary>
        public Merlin_ListasDescuentos()
        {
            this.Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            this.Merlin_ListaDescuentosdetalle = new ObservableCollection<Merlin_ListaDescuentosdetalle>();
        }


        /// <summary>
        /// Int list id. Detail rows refer to it through their own IntIdlista, which does not change
        /// when this one changes.
        /// </summary>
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


        /// <summary>
        /// Code and name are free strings; no uniqueness or length rule is enforced here.
        /// </summary>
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
        /// Creation-only audit; this header has no user or date for changes.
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
          /// Contracts and billing document headers are held here as collections of their own
          /// types. Adding an item to them sets no back-reference on that item.
          /// </summary>
          [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos
        {
            get
            {
                return _Merlin_Contratos;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_Contratos>>(ref this._Merlin_Contratos, value, "Merlin_Contratos");
            }
        }


          [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get
            {
                return _Merlin_MovimientoDocumentosFacturacion_Enc;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>>(ref this._Merlin_MovimientoDocumentosFacturacion_Enc, value, "Merlin_MovimientoDocumentosFacturacion_Enc");
            }
        }
          /// <summary>
          /// Detail rows of this list. Like the other collections, sqlite-net does not persist
          /// their contents through this property.
          /// </summary>
          [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ListaDescuentosdetalle> Merlin_ListaDescuentosdetalle
        {
            get
            {
                return _Merlin_ListaDescuentosdetalle;
            }

            set
            {
                SetProperty<ObservableCollection<Merlin_ListaDescuentosdetalle>>(ref this._Merlin_ListaDescuentosdetalle, value, "Merlin_ListaDescuentosdetalle");
            }
        }

    }

}
