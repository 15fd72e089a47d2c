/*
 * A geographic location record that also serves search lists and the tagging system. It implements
 * ISearchable through Key and DisplayField, and IEtiquetable through the block of [Ignore] members
 * at the end. Scalar fields hold codes, a name, a parent code, a level and a category id. The
 * [Ignore] references link to its category, its type and five collections of related records.
 * StrCodigoGeo is the identity throughout: Key, TagIdEntidad and the KeyName string all resolve to
 * it, so changing that column means changing all three together.
 */
using EvvaRex.Common.Interfaces;
#region Imports
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using SQLite;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Geo_Ubicaciones:BaseModel, IEtiquetable, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaUbicGeograficas).
        public object Key { get => StrCodigoGeo; set { } }
        /// <summary>
        /// Reads StrNombregeografico. Like the setter on Key, this setter discards what is
        /// assigned, so set StrNombregeografico to change the displayed text.
        /// </summary>
        public string DisplayField { get => StrNombregeografico; set { } }
        /// <summary>
        /// Creates the five navigation collections empty. Etiquetas, Tags and FiltroGrupo are not
        /// created and stay null until assigned, and the category and type references also start
        /// null.
        /// </summary>
        public Merlin_Geo_Ubicaciones()
        {
            Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
            Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            Merlin_Terceros_DatosPaciente = new ObservableCollection<Merlin_Terceros_DatosPaciente>();
            Merlin_ParametrosEmpresa = new ObservableCollection<Merlin_ParametrosEmpresa>();
            Merlin_Contratos1 = new ObservableCollection<Merlin_Contratos>();
        }
       

        private short _IntIdCategoria;
        public short IntIdCategoria
        {
            get => _IntIdCategoria;
            set => SetProperty(ref _IntIdCategoria, value);
        }
        private string _StrCodigoGeo;

        public string StrCodigoGeo
        {
            get => _StrCodigoGeo;
            set => SetProperty(ref _StrCodigoGeo, value);
        }
        private string _StrCodigoGeo2;

        public string StrCodigoGeo2
        {
            get => _StrCodigoGeo2;
            set => SetProperty(ref _StrCodigoGeo2, value);
        }
        private string _StrNombregeografico;

        public string StrNombregeografico
        {
            get => _StrNombregeografico;
            set => SetProperty(ref _StrNombregeografico, value);
        }
        /// <summary>
        /// The parent code is kept as a plain string; this class resolves no parent object from it,
        /// and IntNivel is stored without being checked against it.
        /// </summary>
        private string _StrCodigoGeoParent;
        public string StrCodigoGeoParent
        {
            get => _StrCodigoGeoParent;
            set => SetProperty(ref _StrCodigoGeoParent, value);
        }
        private short _IntNivel;

        public short IntNivel
        {
            get => _IntNivel;
            set => SetProperty(ref _IntNivel, value);
        }
        /// <summary>
        /// DescripcionEntidad returns this for tags, while DisplayField shows StrNombregeografico,
        /// so search lists and tag screens can show different texts for the same location.
        /// </summary>
        private string _StrUbicacionGeografica;
        public string StrUbicacionGeografica
        {
            get => _StrUbicacionGeografica;
            set => SetProperty(ref _StrUbicacionGeografica, value);
        }
        private string _StrCodigoInternacional;

        public string StrCodigoInternacional
        {
            get => _StrCodigoInternacional;
            set => SetProperty(ref _StrCodigoInternacional, value);
        }
        private EvvaRex.Modelos.Shared.Transaccional.Merlin_Geo_Categorias _Merlin_Geo_Categorias;

        [Ignore]
        public virtual EvvaRex.Modelos.Shared.Transaccional.Merlin_Geo_Categorias Merlin_Geo_Categorias
        {
            get => _Merlin_Geo_Categorias;
            set => SetProperty(ref _Merlin_Geo_Categorias, value);
        }

        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos> _Merlin_Contratos;

        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos> Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);
        }

        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;

        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
        }

        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Terceros_DatosPaciente> _Merlin_Terceros_DatosPaciente;

        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Terceros_DatosPaciente> Merlin_Terceros_DatosPaciente
        {
            get => _Merlin_Terceros_DatosPaciente;
            set => SetProperty(ref _Merlin_Terceros_DatosPaciente, value);
        }

        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_ParametrosEmpresa> _Merlin_ParametrosEmpresa;

        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_ParametrosEmpresa> Merlin_ParametrosEmpresa
        {
            get => _Merlin_ParametrosEmpresa;
            set => SetProperty(ref _Merlin_ParametrosEmpresa, value);
        }

        /// <summary>
        /// A second, separate collection of the same contract type, created in the constructor as
        /// its own instance; filling one does not fill the other.
        /// </summary>
        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos> _Merlin_Contratos1;

        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos> Merlin_Contratos1
        {
            get => _Merlin_Contratos1;
            set => SetProperty(ref _Merlin_Contratos1, value);
        }


        /// <summary>
        /// Returns StrCodigoGeo boxed as object, the same value as Key.
        /// </summary>
        [Ignore]
        public object TagIdEntidad
        {
            get { return StrCodigoGeo; }
        }
        /// <summary>
        /// FiltroGrupo, LockQueryTags and Tags are plain auto-properties that don't go through
        /// SetProperty, unlike Etiquetas below.
        /// </summary>
        [Ignore]
        public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }
        /// <summary>
        /// A hard-coded string equal to the class name; it does not follow a rename of the class.
        /// </summary>
        [Ignore]
        public string ClassName
        {
            get
            {
                return "Merlin_Geo_Ubicaciones";
            }
        }

        /// <summary>
        /// Must equal the name of the property that TagIdEntidad reads; renaming StrCodigoGeo
        /// without updating this string leaves the two out of step.
        /// </summary>
        [Ignore]
        public string KeyName { get { return "StrCodigoGeo"; } }
        /// <summary>
        /// Casts the enum member to its int value.
        /// </summary>
        [Ignore]
        public int TagTipoEntidad { get { return (int)TipoEntidadEtiquetable.Merlin_Geo_Ubicaciones; } }

        [Ignore]
        public string DescripcionEntidad
        {
            get
            {
                return StrUbicacionGeografica;
            }
        }
        [Ignore]
        public string Titulo
        {
            get
            {
                return "Etiquetas paises, ciudades, etc";
            }
        }
        [Ignore]
        public bool LockQueryTags { get; set; }

        [Ignore]
        public List<EvvaRex_Tags> Tags { get; set; }

        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;
        [Ignore]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas
        {
            get
            {
                return _Etiquetas;
            }
            set
            {
                SetProperty(ref _Etiquetas, value);
            }
        }

        /// <summary>
        /// Builds a new collection on every read, so changes made to a returned instance are lost
        /// and two reads never return the same object. It holds one group: IdGrupoTag 9,
        /// CanUserAddNew false, CantidadEsperada 1 and Multiplicidad "=".
        /// </summary>
        [Ignore]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos
        {
            get
            {
                return new ObservableCollection<EvvaRex_GrupoTag>()
                {
                    new EvvaRex_GrupoTag(){IdGrupoTag=9,CanUserAddNew=false,NombreGrupoTag="FACE Paises ISO 3166-1",CantidadEsperada=1, Multiplicidad="="},
                };

            }
        }

        private Merlin_Geo_Ubicaciones_Tipos _Merlin_Geo_Ubicaciones_TipoCOP;

        /// <summary>Type of the location; TerceroFuncs gives every loaded contract's location one.</summary>
        [Ignore]
        public virtual Merlin_Geo_Ubicaciones_Tipos Merlin_Geo_Ubicaciones_TipoCOP
        {
            get => _Merlin_Geo_Ubicaciones_TipoCOP;
            set => SetProperty(ref _Merlin_Geo_Ubicaciones_TipoCOP, value);
        }
    }
}
