/*
 * Lookup row for identity-document types, with code, description, audit columns and a default
 * flag, and collections of the contracts and company parameter rows that use it. A second partial
 * part implements the tagging members of IEtiquetable. They expose the id, a class name and a key
 * name. They also hold the attached tags and one fixed tag group. Only Etiquetas among those
 * members goes through SetProperty; Tags, FiltroGrupo and LockQueryTags are plain auto-properties.
 * All tagging members carry IgnoreAttribute, so none of them is a column.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public partial class Merlin_Terceros_Tipos_De_Identificacion : BaseModel , IEtiquetable
    {
        /// <summary>
        /// The id is a short. It is also returned, boxed, by TagIdEntidad.
        /// </summary>
        private short _IntIdTipoIdentificacion;
        private string _StrCodigoTipoIdentificacion;
        private string _StrDescripcionTipoIdentificacion;
        private string _StrUsuariocrea;
        private DateTime _DatfechaCrea;
        private string _StrUsuarioModifica;
        private Nullable<DateTime> _DatfechaModifica;
        private string _StrCodigoDian;
        /// <summary>
        /// A plain int that starts at 0 when no value is assigned.
        /// </summary>
        private int _LongMaximaRips;
        /// <summary>
        /// A per-row flag. Nothing in this class stops several rows from being marked as default at
        /// once.
        /// </summary>
        private bool _IsDefault;
        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos;
        private ObservableCollection<Merlin_ParametrosEmpresa> _Merlin_ParametrosEmpresa;
        /// <summary>
        /// Creates both collections empty so they are never null on a new instance. Adding to them
        /// does not set any id on the contract or parameter objects.
        /// </summary>
        public Merlin_Terceros_Tipos_De_Identificacion()
        {

            this.Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
            this.Merlin_ParametrosEmpresa = new ObservableCollection<Merlin_ParametrosEmpresa>();
        }

    
        public short IntIdTipoIdentificacion
        {
            get
            {
                return _IntIdTipoIdentificacion;
            }
            set
            {
                SetProperty(ref _IntIdTipoIdentificacion, value);
            }
        }
    
        public string StrCodigoTipoIdentificacion
        {
            get
            {
                return _StrCodigoTipoIdentificacion;
            }
            set
            {
                SetProperty(ref _StrCodigoTipoIdentificacion, value);
            }
        }
    
        public string StrDescripcionTipoIdentificacion
        {
            get
            {
                return _StrDescripcionTipoIdentificacion;
            }
            set
            {
                SetProperty(ref _StrDescripcionTipoIdentificacion, value);
            }
        }
    
        public string StrUsuariocrea
        {
            get
            {
                return _StrUsuariocrea;
            }
            set
            {
                SetProperty(ref _StrUsuariocrea, value);
            }
        }
    
        public DateTime DatfechaCrea
        {
            get
            {
                return _DatfechaCrea;
            }
            set
            {
                SetProperty(ref _DatfechaCrea, value);
            }
        }
    
        public string StrUsuarioModifica
        {
            get
            {
                return _StrUsuarioModifica;
            }
            set
            {
                SetProperty(ref _StrUsuarioModifica, value);
            }
        }
    
        public Nullable<DateTime> DatfechaModifica
        {
            get
            {
                return _DatfechaModifica;
            }
            set
            {
                SetProperty(ref _DatfechaModifica, value);
            }
        }
    
        public string StrCodigoDian
        {
            get
            {
                return _StrCodigoDian;
            }
            set
            {
                SetProperty(ref _StrCodigoDian, value);
            }
        }
    
        public int LongMaximaRips
        {
            get
            {
                return _LongMaximaRips;
            }
            set
            {
                SetProperty(ref _LongMaximaRips, value);
            }
        }
    
        public bool IsDefault
        {
            get
            {
                return _IsDefault;
            }
            set
            {
                SetProperty(ref _IsDefault, value);
            }
        }
    
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos
        {
            get
            {
                return _Merlin_Contratos;
            }
            set
            {
                SetProperty(ref _Merlin_Contratos, value);
            }
        }
    
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_ParametrosEmpresa> Merlin_ParametrosEmpresa
        {
            get
            {
                return _Merlin_ParametrosEmpresa;
            }
            set
            {
                SetProperty(ref _Merlin_ParametrosEmpresa, value);
            }
        }

    }

    public partial class Merlin_Terceros_Tipos_De_Identificacion : BaseModel
    {
        #region Propiedades Etiquetables
        /// <summary>
        /// Boxes the short id. Code that compares it with a boxed int through Equals gets false,
        /// for example ((object)(short)3).Equals((object)3). Compare as the same numeric type.
        /// </summary>
        [IgnoreAttribute]
        public Object TagIdEntidad => IntIdTipoIdentificacion;
        [IgnoreAttribute]
        public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }
        /// <summary>
        /// ClassName and KeyName are string literals, not nameof. Renaming the class or
        /// IntIdTipoIdentificacion leaves them stale, and the compiler does not report it.
        /// </summary>
        [IgnoreAttribute]
        public string ClassName => "Merlin_Terceros_Tipos_De_Identificacion";
        [IgnoreAttribute]
        public string KeyName => "IntIdTipoIdentificacion";
        /// <summary>
        /// Entity type is taken from EvvaRexTagsEntities, and the group is taken from
        /// EvvaRexTagsGroups, a different enum.
        /// </summary>
        [IgnoreAttribute]
        public int TagTipoEntidad => (int)TipoEntidadEtiquetable.Merlin_Terceros_Tipos_De_Identificacion;
        /// <summary>
        /// Reads the description on each access, so it follows later edits and is null while the
        /// description is null.
        /// </summary>
        [IgnoreAttribute]
        public string DescripcionEntidad => this.StrDescripcionTipoIdentificacion;
        [IgnoreAttribute]
        public string Titulo => "Etiquetas tipos de identificacion";
        /// <summary>
        /// Auto-property: changing it does not go through SetProperty the way Etiquetas does.
        /// </summary>
        [IgnoreAttribute]
        public bool LockQueryTags { get; set; }
        [IgnoreAttribute]
        public List<EvvaRex_Tags> Tags { get; set; }
         
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;
        [IgnoreAttribute]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas 
        { 
            get => _Etiquetas;
            set => SetProperty(ref _Etiquetas, value);
        }


        /// <summary>
        /// The getter builds a new collection on every read. Changes made to a returned group are
        /// therefore lost, and two reads never return the same instance.
        /// </summary>
        [IgnoreAttribute]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos => new ObservableCollection<EvvaRex_GrupoTag>()
        {
            new EvvaRex_GrupoTag(){
                // The group id comes from EvvaRexTagsGroups. CanUserAddNew, CantidadEsperada and
                // Multiplicidad are fixed here and passed on as they are.
                IdGrupoTag = (int)EvvaRexTagsGroups.TiposDocumentoIdentidad,
                CanUserAddNew = false,
                NombreGrupoTag = "FACE Tipos documentos de identidad",
                CantidadEsperada = 1,
                Multiplicidad = "="
            }
        };
        #endregion
    }
}
