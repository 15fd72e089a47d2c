/*
 * A SQLite-net model for a tag row, which also serves as an ISearchable item. Its Key and
 * DisplayField read IdTag and NombreTag live. DescripcionCompleta is computed on each read from
 * Codigo and NombreTag rather than taken from its field. Scalar setters go through BaseModel's
 * SetProperty, and the constructor starts ten related collections empty. The group reference and
 * all collections carry Ignore, so SQLite-net maps only the scalar properties.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Search;
using SQLite;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public partial class EvvaRex_Tags : BaseModel, EvvaRex.Common.Interfaces.ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaTags).
        public object Key { get => IdTag; set { } }
        /// <summary>
        /// Both interface setters are empty, so assigning Key or DisplayField has no effect. They
        /// always reflect the current IdTag and NombreTag, and Key returns IdTag boxed as an
        /// object.
        /// </summary>
        public string DisplayField { get => NombreTag; set { } }

        #region Declaraciones

        /// <summary>
        /// The getter of DescripcionCompleta does not read this field. Only its setter writes here.
        /// </summary>
        private string _DescripcionCompleta;
        private string _ValorAdjunto;
        private IEasySearchParms _QuickSearchParms;
        private int _IdGrupoTag;
        private int _IdTag;
        private string _NombreTag;
        private bool _RequiereValorAdjunto;
        private string _Asset;
        private string _Color;
        private string _Codigo;
        private string _Descripcion;
        private string _Anotaciones;
        private Nullable<decimal> _RangoValorInicial;
        private Nullable<decimal> _RangoValorFinal;
        private Nullable<decimal> _CantidadMaxima;
        private string _IdExterno;
        private Nullable<int> _IdTagParent;
        private string _Searchkey;
        private EvvaRex_GrupoTag _EvvaRex_GrupoTag;
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _EvvaRex_Tags_EntidadesEtiquetadas;
        private ObservableCollection<Merlin_BR_Mesas> _Merlin_BR_Mesas;
        private ObservableCollection<EvvaRex_ContabilidadDrivers_Fields> _EvvaRex_ContabilidadDrivers_Fields;
        private ObservableCollection<Merlin_Produccion_FT_Materiales> _Merlin_Produccion_FT_Materiales;
        private ObservableCollection<CertificadosPorDocumento> _CertificadosPorDocumento;
        private ObservableCollection<EvvaRex_TagsEmpresa> _EvvaRex_TagsEmpresa;
        private ObservableCollection<EvvaRex_TagsXItem> _EvvaRex_TagsXItem;
        private ObservableCollection<EvvaRex_TagsXTag> _EvvaRex_TagsXTag;
        private ObservableCollection<EvvaRex_TagsXTag> _EvvaRex_TagsXTag1;
        private ObservableCollection<EvvaRex_TagsXTercero> _EvvaRex_TagsXTercero;
        #endregion Declaraciones

        #region Propiedades

        /// <summary>
        /// The getter is recomputed on every read by GetDescCompleta. A value assigned through the
        /// setter therefore does not change what this property returns. Having no Ignore, it is a
        /// mapped column.
        /// </summary>
        public string DescripcionCompleta
        {
            get
            {
                return GetDescCompleta();
            }
            set { SetProperty(ref _DescripcionCompleta, value); }
        }

        public string ValorAdjunto
        {
            get { return _ValorAdjunto; }
            set { SetProperty(ref _ValorAdjunto, value); }
        }

        /// <summary>
        /// Ignore here, so SQLite-net does not map this interface-typed property as a column.
        /// </summary>
        [Ignore]
        public IEasySearchParms QuickSearchParms
        {
            get { return _QuickSearchParms; }
            set { SetProperty(ref _QuickSearchParms, value); }
        }

        /// <summary>
        /// Obtener la descripción completa  deñ tag
        /// </summary>
        private string GetDescCompleta()
        {
            // If Codigo has text, both parts are trimmed and wrapped in parentheses: Codigo " A1 "
            // and NombreTag "Rojo " give "(A1 Rojo)". Otherwise NombreTag comes back untrimmed,
            // and possibly null. NombreTag must be non-null whenever Codigo has text, because it
            // is trimmed in that branch.
            return Codigo.IsNullOrEmptyOrWhiteSpace() ? this.NombreTag : "(" + this.Codigo.Trim() + " " + this.NombreTag.Trim() + ")";
        }

        /// <summary>
        /// The ten collections are created so a new tag exposes empty lists, not null.
        /// EvvaRex_GrupoTag is not created and stays null until assigned.
        /// </summary>
        public EvvaRex_Tags()
        {
            EvvaRex_Tags_EntidadesEtiquetadas = new ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas>();
            Merlin_BR_Mesas = new ObservableCollection<Merlin_BR_Mesas>();
            EvvaRex_ContabilidadDrivers_Fields = new ObservableCollection<EvvaRex_ContabilidadDrivers_Fields>();
            Merlin_Produccion_FT_Materiales = new ObservableCollection<Merlin_Produccion_FT_Materiales>();
            CertificadosPorDocumento = new ObservableCollection<CertificadosPorDocumento>();
            EvvaRex_TagsEmpresa = new ObservableCollection<EvvaRex_TagsEmpresa>();
            EvvaRex_TagsXItem = new ObservableCollection<EvvaRex_TagsXItem>();
            EvvaRex_TagsXTag = new ObservableCollection<EvvaRex_TagsXTag>();
            EvvaRex_TagsXTag1 = new ObservableCollection<EvvaRex_TagsXTag>();
            EvvaRex_TagsXTercero = new ObservableCollection<EvvaRex_TagsXTercero>();
        }

        public int IdGrupoTag
        {
            get { return _IdGrupoTag; }
            set { SetProperty(ref _IdGrupoTag, value); }
        }

        public int IdTag
        {
            get { return _IdTag; }
            set { SetProperty(ref _IdTag, value); }
        }

        public string NombreTag
        {
            get { return _NombreTag; }
            set { SetProperty(ref _NombreTag, value); }
        }

        public bool RequiereValorAdjunto
        {
            get { return _RequiereValorAdjunto; }
            set { SetProperty(ref _RequiereValorAdjunto, value); }
        }

        public string Asset
        {
            get { return _Asset; }
            set { SetProperty(ref _Asset, value); }
        }

        public string Color
        {
            get { return _Color; }
            set { SetProperty(ref _Color, value); }
        }

        public string Codigo
        {
            get { return _Codigo; }
            set { SetProperty(ref _Codigo, value); }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { SetProperty(ref _Descripcion, value); }
        }

        public string Anotaciones
        {
            get { return _Anotaciones; }
            set { SetProperty(ref _Anotaciones, value); }
        }

        /// <summary>
        /// Both range ends are nullable and independent. Nothing here checks that the start does
        /// not exceed the end, or that either is set when the other is.
        /// </summary>
        public Nullable<decimal> RangoValorInicial
        {
            get { return _RangoValorInicial; }
            set { SetProperty(ref _RangoValorInicial, value); }
        }

        public Nullable<decimal> RangoValorFinal
        {
            get { return _RangoValorFinal; }
            set { SetProperty(ref _RangoValorFinal, value); }
        }

        public Nullable<decimal> CantidadMaxima
        {
            get { return _CantidadMaxima; }
            set { SetProperty(ref _CantidadMaxima, value); }
        }

        public string IdExterno
        {
            get { return _IdExterno; }
            set { SetProperty(ref _IdExterno, value); }
        }

        /// <summary>
        /// Nullable, so a tag can have no value here. The class does not link it to any loaded
        /// EvvaRex_Tags instance.
        /// </summary>
        public Nullable<int> IdTagParent
        {
            get { return _IdTagParent; }
            set { SetProperty(ref _IdTagParent, value); }
        }

        /// <summary>
        /// Searchkey is an ordinary stored column. It is separate from DisplayField, which the
        /// search interface reads from NombreTag.
        /// </summary>
        public string Searchkey
        {
            get { return _Searchkey; }
            set { SetProperty(ref _Searchkey, value); }
        }

        /// <summary>
        /// Navigation reference left out of the mapping. It is not kept in step with IdGrupoTag, so
        /// setting one leaves the other unchanged.
        /// </summary>
        [Ignore]
        public virtual EvvaRex_GrupoTag EvvaRex_GrupoTag
        {
            get { return _EvvaRex_GrupoTag; }
            set { SetProperty(ref _EvvaRex_GrupoTag, value); }
        }

        [Ignore]
        public virtual ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> EvvaRex_Tags_EntidadesEtiquetadas
        {
            get { return _EvvaRex_Tags_EntidadesEtiquetadas; }
            set { SetProperty(ref _EvvaRex_Tags_EntidadesEtiquetadas, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_BR_Mesas> Merlin_BR_Mesas
        {
            get { return _Merlin_BR_Mesas; }
            set { SetProperty(ref _Merlin_BR_Mesas, value); }
        }

        [Ignore]
        public virtual ObservableCollection<EvvaRex_ContabilidadDrivers_Fields> EvvaRex_ContabilidadDrivers_Fields
        {
            get { return _EvvaRex_ContabilidadDrivers_Fields; }
            set { SetProperty(ref _EvvaRex_ContabilidadDrivers_Fields, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_Produccion_FT_Materiales> Merlin_Produccion_FT_Materiales
        {
            get { return _Merlin_Produccion_FT_Materiales; }
            set { SetProperty(ref _Merlin_Produccion_FT_Materiales, value); }
        }

        [Ignore]
        public virtual ObservableCollection<CertificadosPorDocumento> CertificadosPorDocumento
        {
            get { return _CertificadosPorDocumento; }
            set { SetProperty(ref _CertificadosPorDocumento, value); }
        }

        [Ignore]
        public virtual ObservableCollection<EvvaRex_TagsEmpresa> EvvaRex_TagsEmpresa
        {
            get { return _EvvaRex_TagsEmpresa; }
            set { SetProperty(ref _EvvaRex_TagsEmpresa, value); }
        }

        [Ignore]
        public virtual ObservableCollection<EvvaRex_TagsXItem> EvvaRex_TagsXItem
        {
            get { return _EvvaRex_TagsXItem; }
            set { SetProperty(ref _EvvaRex_TagsXItem, value); }
        }

        /// <summary>
        /// EvvaRex_TagsXTag and EvvaRex_TagsXTag1 share one element type, but they are separate
        /// lists created separately in the constructor. Adding to one does not affect the other.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_TagsXTag> EvvaRex_TagsXTag
        {
            get { return _EvvaRex_TagsXTag; }
            set { SetProperty(ref _EvvaRex_TagsXTag, value); }
        }

        [Ignore]
        public virtual ObservableCollection<EvvaRex_TagsXTag> EvvaRex_TagsXTag1
        {
            get { return _EvvaRex_TagsXTag1; }
            set { SetProperty(ref _EvvaRex_TagsXTag1, value); }
        }

        [Ignore]
        public virtual ObservableCollection<EvvaRex_TagsXTercero> EvvaRex_TagsXTercero
        {
            get { return _EvvaRex_TagsXTercero; }
            set { SetProperty(ref _EvvaRex_TagsXTercero, value); }
        }

        #endregion Propiedades
    }
}
