/*
 * Holds one template record as a bindable model whose scalar properties SQLite-net maps, each
 * setter passing its new value to SetProperty inherited from BaseModel. Related data hangs off it
 * as collections marked IgnoreAttribute, so SQLite-net does not store it: the sections, billing
 * concept groups, header objects and appointment detail files. The constructor creates three of
 * those collections empty, but leaves Secciones null. Those collections must be filled, and
 * written back, by code outside this class.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Plantillas : BaseModel
    {
        /// <summary>
        /// Not created by the constructor, so Secciones reads null until something assigns it;
        /// check for null before adding or enumerating.
        /// </summary>
        private ObservableCollection<Merlin_Plantillas_Secciones> _Secciones;

        [SQLite.IgnoreAttribute]
        public ObservableCollection<Merlin_Plantillas_Secciones> Secciones
        {
            get { return this._Secciones; }
            set { SetProperty(ref this._Secciones, value); }
        }
        /// <summary>
        /// Creating these three collections up front lets callers Add items right away without a
        /// null check. A later setter call replaces the whole collection object instead of clearing
        /// it.
        /// </summary>
        public Merlin_Plantillas()
        {
            this.Merlin_ConceptosFacturacion_Grupos = new ObservableCollection<Merlin_ConceptosFacturacion_Grupos>();
            this.Merlin_PlantillasEncabezado = new ObservableCollection<Merlin_PlantillasEncabezado>();
            this.Merlin_Citas_Detalle_Archivos = new ObservableCollection<Merlin_Citas_Detalle_Archivos>();
        }
        /// <summary>
        /// Each scalar below has no IgnoreAttribute, so SQLite-net treats it as a column; renaming
        /// or retyping one changes the mapped table shape.
        /// </summary>
        private int _NumIdPlantilla;
        private string _StrDescripcionPlantilla;
        private System.DateTime _DatFechaCreacion;
        private string _StrUsuario;
        private int _NumIdCss;
        private bool _BitRequiereIdentificarTerceros;
        private bool _BitRequiereFirma;
        /// <summary>
        /// Stored as a plain int; nothing in this class checks or limits which values are allowed.
        /// </summary>
        private int _IntModoEncriptar;
        private string _StrArchivo;
        private string _StrArchivoImpresion;

        public int NumIdPlantilla
        {
            get { return this._NumIdPlantilla; }
            set { SetProperty(ref this._NumIdPlantilla, value); }
        }
    
        public string StrDescripcionPlantilla
        {
            get { return this._StrDescripcionPlantilla; }
            set { SetProperty(ref this._StrDescripcionPlantilla, value); }
        }
    
        public System.DateTime DatFechaCreacion
        {
            get { return this._DatFechaCreacion; }
            set { SetProperty(ref this._DatFechaCreacion, value); }
        }
    
        public string StrUsuario
        {
            get { return this._StrUsuario; }
            set { SetProperty(ref this._StrUsuario, value); }
        }
    
        public int NumIdCss
        {
            get { return this._NumIdCss; }
            set { SetProperty(ref this._NumIdCss, value); }
        }
    
        public bool BitRequiereIdentificarTerceros
        {
            get { return this._BitRequiereIdentificarTerceros; }
            set { SetProperty(ref this._BitRequiereIdentificarTerceros, value); }
        }
    
        public bool BitRequiereFirma
        {
            get { return this._BitRequiereFirma; }
            set { SetProperty(ref this._BitRequiereFirma, value); }
        }
    
        public int IntModoEncriptar
        {
            get { return this._IntModoEncriptar; }
            set { SetProperty(ref this._IntModoEncriptar, value); }
        }
    
        public string StrArchivo
        {
            get { return this._StrArchivo; }
            set { SetProperty(ref this._StrArchivo, value); }
        }
    
        public string StrArchivoImpresion
        {
            get { return this._StrArchivoImpresion; }
            set { SetProperty(ref this._StrArchivoImpresion, value); }
        }

        /// <summary>
        /// Assigning a new collection swaps the reference, so a handler subscribed to the old
        /// collection's CollectionChanged stops seeing changes. Rebind to the new instance after a
        /// replacement.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion_Grupos> _Merlin_ConceptosFacturacion_Grupos;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Grupos> Merlin_ConceptosFacturacion_Grupos
        {
            get { return this._Merlin_ConceptosFacturacion_Grupos; }
            set { SetProperty(ref this._Merlin_ConceptosFacturacion_Grupos, value); }
        }
    
        /// <summary>
        /// Same element type as Merlin_Plantillas_Secciones.Objetos, but the two collections are
        /// separate instances with nothing here keeping them in step.
        /// </summary>
        private ObservableCollection<Merlin_PlantillasEncabezado> _Merlin_PlantillasEncabezado;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_PlantillasEncabezado> Merlin_PlantillasEncabezado
        {
            get { return this._Merlin_PlantillasEncabezado; }
            set { SetProperty(ref this._Merlin_PlantillasEncabezado, value); }
        }
    
        private ObservableCollection<Merlin_Citas_Detalle_Archivos> _Merlin_Citas_Detalle_Archivos;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Citas_Detalle_Archivos> Merlin_Citas_Detalle_Archivos
        {
            get { return this._Merlin_Citas_Detalle_Archivos; }
            set { SetProperty(ref this._Merlin_Citas_Detalle_Archivos, value); }
        }
    }
}
