/*
 * Holds one application record together with three child collections: groups, objects and
 * user-group links. The constructor puts an empty ObservableCollection into each collection
 * property, so callers can add items at once without a null check unless they later assign null.
 * The collection properties carry sqlite-net's [Ignore], so they are kept out of table mapping and
 * have to be loaded and stored apart from the scalar properties. Those scalar properties, like the
 * collections, write through BaseModel's SetProperty with the field passed by reference.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_aplicacion : BaseModel
    {
        #region Campos
        private decimal _AplId;
        private string _AplNombre;
        private string _AplDescripcion;
        private string _AplUsuarioCrea;
        /// <summary>
        /// Creation date is non-nullable and reads DateTime.MinValue until set, while the
        /// modification date below is nullable and stays null until set.
        /// </summary>
        private DateTime _AplFechaCrea;
        private string _AplUsuarioModifica;
        private DateTime? _AplFechaModifica;
        /// <summary>
        /// Plain bool, false by default, including for a freshly constructed instance.
        /// </summary>
        private bool _BitNuevosObjetosHabilitados;
        #endregion
        #region Joins
        #region segu_Grupos
        /// <summary>
        /// The setter replaces the whole collection. Anyone subscribed to CollectionChanged on the
        /// old instance stays attached to that old instance and sees no changes made to the new
        /// one.
        /// </summary>
        private ObservableCollection<segu_Grupos> _segu_Grupos;
        /// <summary>
        /// [Ignore] keeps this collection out of sqlite-net's column mapping; virtual lets a
        /// derived type override the accessors.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<segu_Grupos> segu_Grupos
        {
            get { return _segu_Grupos; }
            set { this.SetProperty(ref _segu_Grupos, value); }
        }
        #endregion
        #region segu_objetos
        private ObservableCollection<segu_objetos> _segu_objetos;
        [Ignore]
        public virtual ObservableCollection<segu_objetos> segu_objetos
        {
            get { return _segu_objetos; }
            set { this.SetProperty(ref _segu_objetos, value); }
        }
        #endregion
        #region segu_usuarios_grupo
        private ObservableCollection<segu_usuarios_grupo> _segu_usuarios_grupo;
        [Ignore]
        public virtual ObservableCollection<segu_usuarios_grupo> segu_usuarios_grupo
        {
            get { return _segu_usuarios_grupo; }
            set { this.SetProperty(ref _segu_usuarios_grupo, value); }
        }
        #endregion
        #endregion
        #region Constructores
        /// <summary>
        /// The only constructor. The scalar fields keep their defaults: 0 for _AplId, null for the
        /// strings and _AplFechaModifica, false for the flag.
        /// </summary>
        public segu_aplicacion()
        {
            // These assignments go through the property setters, so they pass through SetProperty
            // just like any later assignment.
            this.segu_Grupos = new ObservableCollection<segu_Grupos>();
            this.segu_objetos = new ObservableCollection<segu_objetos>();
            this.segu_usuarios_grupo = new ObservableCollection<segu_usuarios_grupo>();
        }
        #endregion

        #region Propiedades
        public decimal AplId
        {
            get { return _AplId; }
            set { this.SetProperty(ref _AplId, value); }
        }

        public string AplNombre
        {
            get { return _AplNombre; }
            set { this.SetProperty(ref _AplNombre, value); }
        }

        public string AplDescripcion
        {
            get { return _AplDescripcion; }
            set { this.SetProperty(ref _AplDescripcion, value); }
        }

        public string AplUsuarioCrea
        {
            get { return _AplUsuarioCrea; }
            set { this.SetProperty(ref _AplUsuarioCrea, value); }
        }

        public DateTime AplFechaCrea
        {
            get { return _AplFechaCrea; }
            set { this.SetProperty(ref _AplFechaCrea, value); }
        }

        public string AplUsuarioModifica
        {
            get { return _AplUsuarioModifica; }
            set { this.SetProperty(ref _AplUsuarioModifica, value); }
        }

        public DateTime? AplFechaModifica
        {
            get { return _AplFechaModifica; }
            set { this.SetProperty(ref _AplFechaModifica, value); }
        }

        public bool BitNuevosObjetosHabilitados
        {
            get { return _BitNuevosObjetosHabilitados; }
            set { this.SetProperty(ref _BitNuevosObjetosHabilitados, value); }
        }
        #endregion
    }
}
