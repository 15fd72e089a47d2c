/*
 * Describes a fixed asset record that SQLite-net maps to a table and that the tagging system can
 * label. Scalar properties store values through BaseModel.SetProperty, while members marked
 * [Ignore] (related lookups, child collections, tag data and computed tag metadata) stay out of
 * the table mapping and are filled or read by callers. Through IEtiquetable the asset exposes its
 * id, a type code, a display text and a fixed tag group, so tagging code can handle it without
 * knowing the class. The constructor creates the depreciation-table and movement collections, and
 * Dt_AF_Depreciaciones is created once per instance and has no setter.
 */
using System;
using System.Collections.Generic;
using SQLite;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// The IEtiquetable members run from TagIdEntidad down to TagGrupos; all are marked [Ignore] so
    /// they never become columns.
    /// </summary>
    public class Merlin_AF_ActivosFijos : BaseModel, IEtiquetable
    {
        /// <summary>
        /// Debe usarse como propiead Temporal. Guarda una copia del activo n veces.
        /// </summary>
        private decimal _CantidadReplicas;
        /// <summary>
        /// Stored through SetProperty like the mapped fields; nothing in this class reads it, so
        /// producing the copies is up to callers.
        /// </summary>
        public decimal CantidadReplicas { get => _CantidadReplicas; set => SetProperty(ref _CantidadReplicas, value); }

        /// <summary>
        /// Debe usarse como propiead Temporal. guarda true si el activo es nuevo
        /// </summary>
        public bool Nuevo { get; set; } = false;
        
        /// <summary>
        /// Creates both child collections empty so callers can add depreciation rows and movements
        /// without a null check; the three single related objects, Etiquetas, Tags and FiltroGrupo
        /// still start null.
        /// </summary>
        public Merlin_AF_ActivosFijos()
        {
            Merlin_AF_TablaDepreciacion = new ObservableCollection<Merlin_AF_TablaDepreciacion>();
            Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
        }

        /// <summary>
        /// TagIdEntidad returns this value and KeyName names it, so the tagging members follow
        /// whatever is set here.
        /// </summary>
        private decimal _NumIdActivo = default(decimal);
        public decimal NumIdActivo
        {
            get => _NumIdActivo;
            set => SetProperty(ref _NumIdActivo, value);
        }

        private string _StrPlaca = default;
        public string StrPlaca
        {
            get => _StrPlaca;
            set => SetProperty(ref _StrPlaca, value);
        }

        private decimal _NumIdConcepto = default(decimal);
        public decimal NumIdConcepto
        {
            get => _NumIdConcepto;
            set => SetProperty(ref _NumIdConcepto, value);
        }

        /// <summary>
        /// Only the id is stored; the Merlin_AF_MetodosDepreciacion reference below is not kept in
        /// step with it by any code here, and the same holds for IntIdTipoActivo and Intidpoliza.
        /// </summary>
        private int? _IntIdmetodoDepreciacion = default(int?);
        public int? IntIdmetodoDepreciacion
        {
            get => _IntIdmetodoDepreciacion;
            set => SetProperty(ref _IntIdmetodoDepreciacion, value);
        }

        private decimal? _NumValorVidaUtil = default(decimal?);
        public decimal? NumValorVidaUtil
        {
            get => _NumValorVidaUtil;
            set => SetProperty(ref _NumValorVidaUtil, value);
        }

        private int? _IntIdUmVidaUtil = default(int?);
        public int? IntIdUmVidaUtil
        {
            get => _IntIdUmVidaUtil;
            set => SetProperty(ref _IntIdUmVidaUtil, value);
        }

        private string _StrSerie = default;
        public string StrSerie
        {
            get => _StrSerie;
            set => SetProperty(ref _StrSerie, value);
        }

        private string _StrIdParte = default;
        public string StrIdParte
        {
            get => _StrIdParte;
            set => SetProperty(ref _StrIdParte, value);
        }

        private string _StrIdMarca = default;
        public string StrIdMarca
        {
            get => _StrIdMarca;
            set => SetProperty(ref _StrIdMarca, value);
        }

        private string _StrIdModelo = default;
        public string StrIdModelo
        {
            get => _StrIdModelo;
            set => SetProperty(ref _StrIdModelo, value);
        }

        private DateTime? _DatFechaCompra = default(DateTime?);
        public DateTime? DatFechaCompra
        {
            get => _DatFechaCompra;
            set => SetProperty(ref _DatFechaCompra, value);
        }

        private string _StrIdDocumentoCompra = default;
        public string StrIdDocumentoCompra
        {
            get => _StrIdDocumentoCompra;
            set => SetProperty(ref _StrIdDocumentoCompra, value);
        }

        private int? _IntiDCentroDeCostos = default(int?);
        public int? IntiDCentroDeCostos
        {
            get => _IntiDCentroDeCostos;
            set => SetProperty(ref _IntiDCentroDeCostos, value);
        }

        private DateTime? _DatFechaFingarantia = default(DateTime?);
        public DateTime? DatFechaFingarantia
        {
            get => _DatFechaFingarantia;
            set => SetProperty(ref _DatFechaFingarantia, value);
        }

        private int? _IntIdTipoActivo = default(int?);
        public int? IntIdTipoActivo
        {
            get => _IntIdTipoActivo;
            set => SetProperty(ref _IntIdTipoActivo, value);
        }

        private int? _Intidpoliza = default(int?);
        public int? Intidpoliza
        {
            get => _Intidpoliza;
            set => SetProperty(ref _Intidpoliza, value);
        }      
      

        private int? _IntEstado = default(int?);
        public int? IntEstado
        {
            get => _IntEstado;
            set => SetProperty(ref _IntEstado, value);
        }

        /// <summary>
        /// A whole-number percentage, so a fractional rate can't be held here, unlike the decimal
        /// NumPorcDepreciacionPermisible.
        /// </summary>
        private int? _IntporcentajeDeprecia = default(int?);
        public int? IntporcentajeDeprecia
        {
            get => _IntporcentajeDeprecia;
            set => SetProperty(ref _IntporcentajeDeprecia, value);
        }

        private DateTime? _DatFechaBaja = default(DateTime?);
        public DateTime? DatFechaBaja
        {
            get => _DatFechaBaja;
            set => SetProperty(ref _DatFechaBaja, value);
        }

        private string _StrMotivoBaja = default;
        public string StrMotivoBaja
        {
            get => _StrMotivoBaja;
            set => SetProperty(ref _StrMotivoBaja, value);
        }

        /// <summary>
        /// Related lookup objects marked [Ignore] so SQLite-net does not treat them as columns;
        /// they start null, and nothing in this class copies ids between them and the int? id
        /// properties.
        /// </summary>
        private Merlin_AF_MetodosDepreciacion _Merlin_AF_MetodosDepreciacion;
        [Ignore]
        public virtual Merlin_AF_MetodosDepreciacion Merlin_AF_MetodosDepreciacion
        {
            get => _Merlin_AF_MetodosDepreciacion;
            set => SetProperty(ref _Merlin_AF_MetodosDepreciacion, value);
        }

        private Merlin_AF_PolizaSeguro _Merlin_AF_PolizaSeguro;
        [Ignore]
        public virtual Merlin_AF_PolizaSeguro Merlin_AF_PolizaSeguro
        {
            get => _Merlin_AF_PolizaSeguro;
            set => SetProperty(ref _Merlin_AF_PolizaSeguro, value);
        }

        private Merlin_AF_TiposDeActivos _Merlin_AF_TiposDeActivos;
        [Ignore]
        public virtual Merlin_AF_TiposDeActivos Merlin_AF_TiposDeActivos
        {
            get => _Merlin_AF_TiposDeActivos;
            set => SetProperty(ref _Merlin_AF_TiposDeActivos, value);
        }

        /// <summary>
        /// Replacing the collection goes through SetProperty, while adding or removing rows raises
        /// the ObservableCollection's own CollectionChanged instead.
        /// </summary>
        private ObservableCollection<Merlin_AF_TablaDepreciacion> _Merlin_AF_TablaDepreciacion;
        [Ignore]
        public virtual ObservableCollection<Merlin_AF_TablaDepreciacion> Merlin_AF_TablaDepreciacion
        {
            get => _Merlin_AF_TablaDepreciacion;
            set => SetProperty(ref _Merlin_AF_TablaDepreciacion, value);
        }

        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos
        {
            get => _Merlin_Movimientos;
            set => SetProperty(ref _Merlin_Movimientos, value);
        }


        /// <summary>
        /// Read live from NumIdActivo, so it is 0 until the id is set.
        /// </summary>
        [Ignore]
        public object TagIdEntidad
        {
            get
            {
                return NumIdActivo;
            }
        }

        [Ignore]
        public List<EvvaRex.Modelos.Shared.Enums.EvvaRexTagsGroups> FiltroGrupo { get; set; }
        /// <summary>
        /// Literal strings that must match the class name and the key property's name; renaming
        /// either member does not update them.
        /// </summary>
        [Ignore]
        public string ClassName 
        { 
            get
            {
                return "Merlin_AF_ActivosFijos";
            }
        }

        [Ignore]
        public string KeyName
        {
            get
            {
                return "NumIdActivo";
            }
        }


        /// <summary>
        /// Integer value of the TipoEntidadEtiquetable member for this class, so renumbering that
        /// enum changes the tag type reported here.
        /// </summary>
        [Ignore]
        public int TagTipoEntidad 
        {
            get
            {
                return (int)TipoEntidadEtiquetable.Merlin_AF_ActivosFijos;
            }
        }

        /// <summary>
        /// Uses the plate as the display text, so it is null until StrPlaca is set.
        /// </summary>
        [Ignore]
        public string DescripcionEntidad 
        { 
            get
            {
                return StrPlaca;
            }
        }

        [Ignore]
        public string Titulo
        {
            get
            {
                return "Activos Fijos";
            }
        }

        [Ignore]
        public bool LockQueryTags { get; set; }
        
        [Ignore]
        public List<EvvaRex_Tags> Tags { get; set; }
        /// <summary>
        /// Unlike Tags, Etiquetas goes through SetProperty; it starts null and the constructor does
        /// not create it.
        /// </summary>
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas = default;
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
        /// Builds a new collection on every read, so items added to a returned collection are lost
        /// on the next read and two reads never return the same instance.
        /// </summary>
        [Ignore]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos
        {
            get
            {
                ObservableCollection<EvvaRex_GrupoTag> ListaGrupos = new ObservableCollection<EvvaRex_GrupoTag>();
                // The single group: MarcasItem tags that users may add to, with CantidadEsperada 1
                // and Multiplicidad "="; how these values are enforced is up to the tagging code.
                ListaGrupos.Add(new EvvaRex_GrupoTag()
                {
                    IdGrupoTag = (int)EvvaRexTagsGroups.MarcasItem,
                    CanUserAddNew = true,
                    NombreGrupoTag = "Marcas Item",
                    CantidadEsperada = 1,
                    Multiplicidad = "="
                });

                return ListaGrupos;
            }
        }

        /// <summary>
        /// Highest share of the asset's value that may be depreciated, in percent.
        /// </summary>
        public decimal NumPorcDepreciacionPermisible { get => _NumPorcDepreciacionPermisible; set => SetProperty(ref _NumPorcDepreciacionPermisible, value); }
        private decimal _NumPorcDepreciacionPermisible;

        /// <summary>
        /// Purchase value of the asset: the net value of a depreciation row is this value less the
        /// accumulated depreciation.
        /// </summary>
        public decimal? NumValorCompra { get => _NumValorCompra; set => SetProperty(ref _NumValorCompra, value); }
        /// <summary>
        /// Nullable, unlike the other amounts, so a missing purchase value is null rather than 0;
        /// subtracting from it with lifted decimal operators gives null, for example null less 100
        /// of depreciation is null.
        /// </summary>
        private decimal? _NumValorCompra;

        /// <summary>
        /// Depreciation accumulated before the asset's depreciation rows (brought from before the
        /// asset was registered).
        /// </summary>
        public decimal NumDepreciacionAcumuladaAnterior { get => _NumDepreciacionAcumuladaAnterior; set => SetProperty(ref _NumDepreciacionAcumuladaAnterior, value); }
        /// <summary>
        /// Plain decimal that defaults to 0, so an asset with nothing brought from before starts
        /// from zero accumulated depreciation.
        /// </summary>
        private decimal _NumDepreciacionAcumuladaAnterior;

        /// <summary>
        /// The asset's dated depreciation rows.
        /// </summary>
        [Ignore]
        public TablaDepreciaciones Dt_AF_Depreciaciones { get; } = new TablaDepreciaciones();
    }
}
