using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvaRex;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System.ComponentModel.DataAnnotations;
using System.CodeDom.Compiler;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Special or closed date. It implements IEtiquetable so it can carry tags, and the date itself
    /// is the entity key.
    /// </summary>
    public class Merlin_parametrosempresa_Fechas: BaseModel , IEtiquetable
    {
        private DateTime _DatFecha;
        public  DateTime DatFecha
        {
            get
            {
                return _DatFecha;
            }
            set
            {
                // Because the date is the tag key, changing it moves the record's tags to a
                // different identity.
                SetProperty(ref _DatFecha, value, "DatFecha");
                
            }
        }
        private bool _BitCerrado;
        public  bool BitCerrado
        {
            get
            {
                return _BitCerrado;
            }
            set
            {
                SetProperty(ref _BitCerrado, value, "BitCerrado");
                
            }
        }
        /// <summary>
        /// Nullable closing time; this class does not keep it consistent with BitCerrado.
        /// </summary>
        private DateTime? _DatFechaCierre;
        public  DateTime? DatFechaCierre
        {
            get
            {
                return _DatFechaCierre;
            }
            set
            {
                SetProperty(ref _DatFechaCierre, value, "DatFechaCierre");
                
            }
        }
        private string _StrUsuarioCierra;
        public  string StrUsuarioCierra
        {
            get
            {
                return _StrUsuarioCierra;
            }
            set
            {
                SetProperty(ref _StrUsuarioCierra, value, "StrUsuarioCierra");
                
            }
        }
        private bool _DiaSinIvaDecreto682;
        public  bool DiaSinIvaDecreto682
        {
            get
            {
                return _DiaSinIvaDecreto682;
            }
            set
            {
                SetProperty(ref _DiaSinIvaDecreto682, value, "DiaSinIvaDecreto682");
                
            }
        }
        /// <summary>
         /// Esta clase tiene implementado el <see cref="IEtiquetable"/> para el manejo de <see cref="EvvaRex_Tags"/>.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public object TagIdEntidad
        {
            // Returns the DateTime boxed as object. Tag lookups compare against this value, so the
            // time part counts as well as the day.
            get {    /* Devolver Id(s) */ return this.DatFecha; }
        }
        /// <summary>
        /// Filtro utilizado para grupo de etiquetas especificas
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public System.Collections.Generic.List<EvvaRexTagsGroups> FiltroGrupo { get; set; }
        /// <summary>
        /// Nombre de la clase que implementa el <see cref="IEtiquetable"/>, utilizado para el manejo de <see cref="EvvaRex_Tags"/>
        /// </summary>
         [SQLite.IgnoreAttribute()]
        public string ClassName
        {
            get { return "Merlin_parametrosempresa_Fechas"; }
        }
        /// <summary>
        /// Nombre de la propiedad del Identificador de la entidad, puede crear un arreglo si la llave es multiple
        /// </summary>
         [SQLite.IgnoreAttribute()]
        public string KeyName
        {
            // Must match the property returned by TagIdEntidad; if DatFecha is renamed, this
            // literal has to change too.
            get {    /* Devolver Nombre Propiedad Key(s) */ return "DatFecha"; }
        }
        /// <summary>
        /// Codigo interno que identifica al grupo de tags
        /// </summary>
         [SQLite.IgnoreAttribute()]
        public int TagTipoEntidad
        {
            // Fixed code for the tag entity type; it must not be reused by another taggable class.
            get { return (int)TipoEntidadEtiquetable.Merlin_parametrosempresa_Fechas; }
        }
        /// <summary>
        /// Descripcion que identifica el registro (Codigo-Nombre en la mayoria de los casos)
        /// </summary>
         [SQLite.IgnoreAttribute()]
        public string DescripcionEntidad
        {
            // Uses the current culture's default format, so the text varies between machines.
            get { return DatFecha.ToString(); }
        }
        /// <summary>
        ///Titulo del Tag en forms, vista u otras (Adjuntos , etiquetas , entre otros)
        /// </summary>
         [SQLite.IgnoreAttribute()]
        public string Titulo
        {
            get { return "Fechas especiales"; }
        }
        /// <summary>
        /// Bandera para por Default se abra o no las etiquetas, este debe ser aplicado en el Grupo de Tag Global para todos.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public bool LockQueryTags { get; set; }
        /// <summary>
        /// retorna solo los tags asignados. 
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public List<EvvaRex_Tags> Tags
		{
		  get;
		  set;
		}
        /// <summary>
        /// Estas son las entidades etiquetas (Tags_EntidadesEtiquetadas) de la entidad, no son todas  las entidades etiquetas, solo las de esta entidad
        /// </summary>
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;
         [SQLite.IgnoreAttribute()]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas
        {
            get	{ return _Etiquetas; }
            set { SetProperty(ref _Etiquetas, value, "Etiquetas"); }
        }
        /// <summary>
        /// Estos son los grupos asigando para manejar los tags.
        /// </summary>
         [SQLite.IgnoreAttribute()]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos
        {
            // Builds a new collection on every read, so changes made to the returned group are
            // lost. The group id 45 is fixed.
            get {
                return new ObservableCollection<EvvaRex_GrupoTag>
					{
						new EvvaRex_GrupoTag
						{
							IdGrupoTag = 45,
							CanUserAddNew = true,
							NombreGrupoTag = "Fechas Especiales",
							CantidadEsperada = 0,
							Multiplicidad = "+"
						}
					};
            }
        }

        public  Merlin_parametrosempresa_Fechas()
		{
		}
    } 
} 
