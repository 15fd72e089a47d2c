/*
 * Holds one type-of-part record: a decimal NumIdTipoParte, a code, a description and audit fields
 * for who created and last changed it and when, each value stored through the inherited
 * SetProperty. Four collection properties hold related objects: three of
 * Merlin_ConceptosFacturacion_Grupos and one of Merlin_ConceptosFacturacion_TiposPartes_Detalle.
 * Each detail object carries its own NumIdTipoParte and a reference back to this type. The
 * constructor fills all four collections with empty ObservableCollections, so a new instance can
 * be read or appended to without null checks. SQLite.Ignore keeps the collections out of the
 * sqlite-net table mapping, so they hold only what code puts in them.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ConceptosFacturacion_TiposPartes : BaseModel
    {
        /// <summary>
        /// The collections start empty rather than null. Assigning one of these properties later
        /// replaces the whole collection instance, so a handler subscribed to the old instance's
        /// CollectionChanged stays attached to the old object and sees no further changes.
        /// </summary>
        public Merlin_ConceptosFacturacion_TiposPartes()
        {
            this.Merlin_ConceptosFacturacion_Grupos = new ObservableCollection<Merlin_ConceptosFacturacion_Grupos>();
            this.Merlin_ConceptosFacturacion_Grupos1 = new ObservableCollection<Merlin_ConceptosFacturacion_Grupos>();
            this.Merlin_ConceptosFacturacion_Grupos2 = new ObservableCollection<Merlin_ConceptosFacturacion_Grupos>();
            this.Merlin_ConceptosFacturacion_TiposPartes_Detalle = new ObservableCollection<Merlin_ConceptosFacturacion_TiposPartes_Detalle>();
        }

        /// <summary>
        /// Every setter in this class only passes the value to SetProperty. Changing this id does
        /// not touch the NumIdTipoParte of any detail already in the collection below.
        /// </summary>
        private decimal _NumIdTipoParte;
        public decimal NumIdTipoParte
        {
            get { return _NumIdTipoParte; }
            set { SetProperty(ref _NumIdTipoParte, value); }
        }

        private string _StrCodigoTipoParte;
        public string StrCodigoTipoParte
        {
            get { return _StrCodigoTipoParte; }
            set { SetProperty(ref _StrCodigoTipoParte, value); }
        }

        private string _StrDescripcionTipoParte;
        public string StrDescripcionTipoParte
        {
            get { return _StrDescripcionTipoParte; }
            set { SetProperty(ref _StrDescripcionTipoParte, value); }
        }

        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get { return _StrUsuarioCrea; }
            set { SetProperty(ref _StrUsuarioCrea, value); }
        }

        /// <summary>
        /// DatFechaCrea is not nullable, so an instance whose creation date was never set reads
        /// DateTime.MinValue. DatFechaModifica is nullable and reads null until it is assigned.
        /// </summary>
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
        /// The three Grupos collections share one element type and differ only by their name
        /// suffix, so code that fills them has to pick the property by name. SQLite.Ignore keeps
        /// each of them out of the sqlite-net column mapping.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Grupos> Merlin_ConceptosFacturacion_Grupos
        {
            get { return _Merlin_ConceptosFacturacion_Grupos; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion_Grupos, value); }
        }

        /// <summary>
        /// Backing field for the property declared just above it; in this class each navigation
        /// field comes after its property.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion_Grupos> _Merlin_ConceptosFacturacion_Grupos;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Grupos> Merlin_ConceptosFacturacion_Grupos1
        {
            get { return _Merlin_ConceptosFacturacion_Grupos1; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion_Grupos1, value); }
        }

        private ObservableCollection<Merlin_ConceptosFacturacion_Grupos> _Merlin_ConceptosFacturacion_Grupos1;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Grupos> Merlin_ConceptosFacturacion_Grupos2
        {
            get { return _Merlin_ConceptosFacturacion_Grupos2; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion_Grupos2, value); }
        }

        private ObservableCollection<Merlin_ConceptosFacturacion_Grupos> _Merlin_ConceptosFacturacion_Grupos2;
        /// <summary>
        /// Detail rows of this type. Adding a row here does not set that row's
        /// Merlin_ConceptosFacturacion_TiposPartes reference or its NumIdTipoParte, so both sides
        /// of the link have to be assigned separately.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_TiposPartes_Detalle> Merlin_ConceptosFacturacion_TiposPartes_Detalle
        {
            get { return _Merlin_ConceptosFacturacion_TiposPartes_Detalle; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion_TiposPartes_Detalle, value); }
        }

        private ObservableCollection<Merlin_ConceptosFacturacion_TiposPartes_Detalle> _Merlin_ConceptosFacturacion_TiposPartes_Detalle;
    }
}
