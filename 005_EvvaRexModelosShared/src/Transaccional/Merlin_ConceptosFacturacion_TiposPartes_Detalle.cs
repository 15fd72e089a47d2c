/*
 * Holds one detail row under a type of part: the owning type's decimal id, the row's own
 * NumIdParte, a code, a description, an optional IntOrden and the usual creation and modification
 * audit fields, all stored through the inherited SetProperty. It links upward through a single
 * Merlin_ConceptosFacturacion_TiposPartes reference and downward through three
 * ObservableCollections of Merlin_ConceptosFacturacion, which the constructor creates empty. Every
 * navigation property carries SQLite.Ignore, so sqlite-net maps only the scalar values, and the
 * links exist only in memory.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ConceptosFacturacion_TiposPartes_Detalle : BaseModel
    {
        /// <summary>
        /// Only the three collections are created here. The parent reference stays null until code
        /// assigns it.
        /// </summary>
        public Merlin_ConceptosFacturacion_TiposPartes_Detalle()
        {
            this.Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
            this.Merlin_ConceptosFacturacion1 = new ObservableCollection<Merlin_ConceptosFacturacion>();
            this.Merlin_ConceptosFacturacion2 = new ObservableCollection<Merlin_ConceptosFacturacion>();
        }

        /// <summary>
        /// Holds the owning type's id as a plain value. This setter touches no other property, so
        /// setting it does not load or change the Merlin_ConceptosFacturacion_TiposPartes
        /// reference, and assigning that reference does not change this id.
        /// </summary>
        private decimal _NumIdTipoParte;
        public decimal NumIdTipoParte
        {
            get { return _NumIdTipoParte; }
            set { SetProperty(ref _NumIdTipoParte, value); }
        }

        private decimal _NumIdParte;
        public decimal NumIdParte
        {
            get { return _NumIdParte; }
            set { SetProperty(ref _NumIdParte, value); }
        }

        private string _StrCodigo;
        public string StrCodigo
        {
            get { return _StrCodigo; }
            set { SetProperty(ref _StrCodigo, value); }
        }

        private string _Strdescripcion;
        public string Strdescripcion
        {
            get { return _Strdescripcion; }
            set { SetProperty(ref _Strdescripcion, value); }
        }

        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get { return _StrUsuarioCrea; }
            set { SetProperty(ref _StrUsuarioCrea, value); }
        }

        /// <summary>
        /// An unset DatFechaCrea reads as DateTime.MinValue. DatFechaModifica below is nullable and
        /// reads null until assigned.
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
        /// IntOrden is nullable, so rows with no order hold null. A LINQ OrderBy on this property
        /// puts null rows before every numbered row. For example, values 2, null and 1 sort as
        /// null, 1, 2.
        /// </summary>
        private Nullable<int> _IntOrden;
        public Nullable<int> IntOrden
        {
            get { return _IntOrden; }
            set { SetProperty(ref _IntOrden, value); }
        }
        /// <summary>
        /// These three collections hold the same element type and differ only by suffix. All three
        /// start empty from the constructor and stay out of the sqlite-net mapping.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion
        {
            get { return _Merlin_ConceptosFacturacion; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion, value); }
        }

        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion1
        {
            get { return _Merlin_ConceptosFacturacion1; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion1, value); }
        }

        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion1;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion2
        {
            get { return _Merlin_ConceptosFacturacion2; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion2, value); }
        }

        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion2;
        /// <summary>
        /// The single upward link. Unlike the collections, the constructor leaves it null, and a
        /// sqlite-net load does not fill it, so callers must check it for null before using it.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion_TiposPartes Merlin_ConceptosFacturacion_TiposPartes
        {
            get { return _Merlin_ConceptosFacturacion_TiposPartes; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion_TiposPartes, value); }
        }

        private Merlin_ConceptosFacturacion_TiposPartes _Merlin_ConceptosFacturacion_TiposPartes;
    }
}
