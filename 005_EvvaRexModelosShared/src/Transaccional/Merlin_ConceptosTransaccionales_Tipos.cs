/*
 * Describes one transaction type: a short id, a description, a BitCaja flag and audit fields, each
 * stored through the inherited SetProperty. It is the parent side of
 * Merlin_ConceptosTransaccionales, which carries the same short IntIdTipoTransaccion and a
 * reference back to this type, and it also holds a collection of Merlin_Modulos. The constructor
 * creates both collections empty. SQLite.Ignore keeps them out of the sqlite-net mapping, so they
 * hold only what code adds to them.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ConceptosTransaccionales_Tipos : BaseModel
    {
        public Merlin_ConceptosTransaccionales_Tipos()
        {
            this.Merlin_ConceptosTransaccionales = new ObservableCollection<Merlin_ConceptosTransaccionales>();
            this.Merlin_Modulos = new ObservableCollection<Merlin_Modulos>();
        }

        /// <summary>
        /// Same short type as IntIdTipoTransaccion on each concept, so the value must lie between
        /// -32768 and 32767. Assigning 40000 from an int would not compile without a cast and would
        /// wrap under an unchecked cast.
        /// </summary>
        private short _IntIdTipoTransaccion;
        public short IntIdTipoTransaccion
        {
            get { return _IntIdTipoTransaccion; }
            set { SetProperty(ref _IntIdTipoTransaccion, value); }
        }

        private string _StrDescripcionTipoTransaccion;
        public string StrDescripcionTipoTransaccion
        {
            get { return _StrDescripcionTipoTransaccion; }
            set { SetProperty(ref _StrDescripcionTipoTransaccion, value); }
        }

        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get { return _StrUsuarioCrea; }
            set { SetProperty(ref _StrUsuarioCrea, value); }
        }

        private DateTime _DatFechaCrea;
        public System.DateTime DatFechaCrea
        {
            get { return _DatFechaCrea; }
            set { SetProperty(ref _DatFechaCrea, value); }
        }

        private string _StrUsuarioModifica;
        public string StrUsuarioModifica
        {
            get { return _StrUsuarioModifica; }
            set { SetProperty(ref _StrUsuarioModifica, value); }
        }

        private Nullable<System.DateTime> _DatFechaModifica;
        public Nullable<System.DateTime> DatFechaModifica
        {
            get { return _DatFechaModifica; }
            set { SetProperty(ref _DatFechaModifica, value); }
        }

        /// <summary>
        /// BitCaja defaults to false on a new instance.
        /// </summary>
        private bool _BitCaja;
        public bool BitCaja
        {
            get { return _BitCaja; }
            set { SetProperty(ref _BitCaja, value); }
        }
        /// <summary>
        /// Adding a concept here sets neither that concept's Merlin_ConceptosTransaccionales_Tipos
        /// reference nor its IntIdTipoTransaccion; each side has to be set separately.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosTransaccionales> Merlin_ConceptosTransaccionales
        {
            get { return _Merlin_ConceptosTransaccionales; }
            set { SetProperty(ref _Merlin_ConceptosTransaccionales, value); }
        }

        private ObservableCollection<Merlin_ConceptosTransaccionales> _Merlin_ConceptosTransaccionales;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Modulos> Merlin_Modulos
        {
            get { return _Merlin_Modulos; }
            set { SetProperty(ref _Merlin_Modulos, value); }
        }

        private ObservableCollection<Merlin_Modulos> _Merlin_Modulos;
    }
}
