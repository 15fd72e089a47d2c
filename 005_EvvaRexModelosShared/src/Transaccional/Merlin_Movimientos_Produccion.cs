/*
 * Holds one production movement line as a sqlite-net row. The scalar properties without an Ignore
 * attribute map to columns, and every property marked Ignore lives only in memory. Each setter
 * passes its backing field by ref to BaseModel.SetProperty. The related lookup entities (concepts,
 * warehouse, movement type, document header, cost centre, units), the exploded production tree
 * values and the serial list are never loaded or computed inside this class, so they hold whatever
 * other code assigns.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{

    /// <summary>
    /// No constructor is declared, so every reference-type member, navigation properties and
    /// Merlin_Serie included, starts as null on a new instance.
    /// </summary>
    public class Merlin_Movimientos_Produccion : BaseModel
    {
        /// <summary>
        /// Backing fields for the stored columns. A value-type field starts at 0, so an unset id or
        /// amount reads as 0, while the nullable ones (_IntIdCentroDeCostos, _IdFichatecnica) read
        /// as null until assigned, which keeps "not given" apart from zero.
        /// </summary>
        private decimal _NumIdTransaccion;
        private string _StrIdDocumento;
        private decimal _NumIdConcepto;
        private decimal _NumCantidadConcepto;
        private decimal _NumIdConceptoMaterial;
        private decimal _NumConsumoEstandar;
        private int _IntIdUmConsumoEstandar;
        private int _IntIdUM;
        private decimal _NumCantidadUMConsumo;
        private decimal _NumCantidad;
        private decimal _NumCostoUnitaro;
        private decimal _NumCostoTotal;
        private int _IntIdBodega;
        /// <summary>
        /// Nullable, so a movement can be stored with no cost-centre id; test HasValue rather than
        /// comparing with 0.
        /// </summary>
        private int? _IntIdCentroDeCostos;
        private int _IntIdMovimientoInv;
        private string _StrLote;
        private string _StrOrdenProduccion;
        /// <summary>
        /// Held as a string, unlike the decimal quantities around it, so any arithmetic on it needs
        /// an explicit parse first.
        /// </summary>
        private string _NumCantidadRequisicion;
        private string _IdProduccion;
        /// <summary>
        /// Decimal? here, while Merlin_Movimientos_Produccion_ComponentesVariables.IdFichaTecnica
        /// is a plain decimal, so copying a value from this class to that one needs a null check or
        /// .Value.
        /// </summary>
        private decimal? _IdFichatecnica;
        /// <summary>
        /// Two pairs of navigation fields share a type: two Merlin_ConceptosFacturacion and two
        /// Merlin_UnidadesDeMedida. Code that fills them must keep each pair's members distinct,
        /// since the compiler cannot catch a swap.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacionMaterial;
        private Merlin_INV_Bodegas _Merlin_INV_Bodegas;
        private Merlin_INV_TipoMovimiento _Merlin_INV_TipoMovimiento;
        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        private Merlin_ParametrosEmpresa_CentrosDeCosto _Merlin_ParametrosEmpresa_CentrosDeCosto;
        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida;
        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedidaConsumoEstandar;


        /// <summary>
        /// Assigning the field directly instead of through these properties skips SetProperty
        /// entirely, so whatever BaseModel does on a change would not run.
        /// </summary>
        public decimal NumIdTransaccion { get => _NumIdTransaccion; set => SetProperty(ref _NumIdTransaccion, value); }
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        public decimal NumCantidadConcepto { get => _NumCantidadConcepto; set => SetProperty(ref _NumCantidadConcepto, value); }
        public decimal NumIdConceptoMaterial { get => _NumIdConceptoMaterial; set => SetProperty(ref _NumIdConceptoMaterial, value); }
        public decimal NumConsumoEstandar { get => _NumConsumoEstandar; set => SetProperty(ref _NumConsumoEstandar, value); }
        public int IntIdUmConsumoEstandar { get => _IntIdUmConsumoEstandar; set => SetProperty(ref _IntIdUmConsumoEstandar, value); }
        public int IntIdUM { get => _IntIdUM; set => SetProperty(ref _IntIdUM, value); }
        public decimal NumCantidadUMConsumo { get => _NumCantidadUMConsumo; set => SetProperty(ref _NumCantidadUMConsumo, value); }
        public decimal NumCantidad { get => _NumCantidad; set => SetProperty(ref _NumCantidad, value); }
        public decimal NumCostoUnitaro { get => _NumCostoUnitaro; set => SetProperty(ref _NumCostoUnitaro, value); }
        public decimal NumCostoTotal { get => _NumCostoTotal; set => SetProperty(ref _NumCostoTotal, value); }
        public int IntIdBodega { get => _IntIdBodega; set => SetProperty(ref _IntIdBodega, value); }
        public int? IntIdCentroDeCostos { get => _IntIdCentroDeCostos; set => SetProperty(ref _IntIdCentroDeCostos, value); }
        public int IntIdMovimientoInv { get => _IntIdMovimientoInv; set => SetProperty(ref _IntIdMovimientoInv, value); }
        public string StrLote { get => _StrLote; set => SetProperty(ref _StrLote, value); }
        public string StrOrdenProduccion { get => _StrOrdenProduccion; set => SetProperty(ref _StrOrdenProduccion, value); }
        public string NumCantidadRequisicion { get => _NumCantidadRequisicion; set => SetProperty(ref _NumCantidadRequisicion, value); }
        public string IdProduccion { get => _IdProduccion; set => SetProperty(ref _IdProduccion, value); }
        public decimal? IdFichatecnica { get => _IdFichatecnica; set => SetProperty(ref _IdFichatecnica, value); }

        /// <summary>
        /// Ignore keeps sqlite-net from treating these object references as columns. They are
        /// virtual, so a subclass can override them, and they stay null until something assigns
        /// them.
        /// </summary>
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); }
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacionMaterial { get => _Merlin_ConceptosFacturacionMaterial; set => SetProperty(ref _Merlin_ConceptosFacturacionMaterial, value); }
        [Ignore]
        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas { get => _Merlin_INV_Bodegas; set => SetProperty(ref _Merlin_INV_Bodegas, value); }
        [Ignore]
        public virtual Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento { get => _Merlin_INV_TipoMovimiento; set => SetProperty(ref _Merlin_INV_TipoMovimiento, value); }
        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { get => _Merlin_MovimientoDocumentosFacturacion_Enc; set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        [Ignore]
        public virtual Merlin_ParametrosEmpresa_CentrosDeCosto Merlin_ParametrosEmpresa_CentrosDeCosto { get => _Merlin_ParametrosEmpresa_CentrosDeCosto; set => SetProperty(ref _Merlin_ParametrosEmpresa_CentrosDeCosto, value); }
        [Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida { get => _Merlin_UnidadesDeMedida; set => SetProperty(ref _Merlin_UnidadesDeMedida, value); }
        [Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedidaConsumoEstandar { get => _Merlin_UnidadesDeMedidaConsumoEstandar; set => SetProperty(ref _Merlin_UnidadesDeMedidaConsumoEstandar, value); }


        /// <summary>
        /// The production tree as the engine explodes it (item, parent, level, sheet and quantities);
        /// held in memory, not stored.
        /// </summary>
        [SQLite.Ignore]
        public decimal? IntNumCodigo { get => _IntNumCodigo; set => SetProperty(ref _IntNumCodigo, value); }
        /// <summary>
        /// In this block each backing field sits just after its property. None of these values is
        /// stored, so a row read back from SQLite has them all at their defaults (0, false, null).
        /// </summary>
        private decimal? _IntNumCodigo;
        [SQLite.Ignore]
        public decimal IntIdITEM { get => _IntIdITEM; set => SetProperty(ref _IntIdITEM, value); }
        private decimal _IntIdITEM;
        [SQLite.Ignore]
        public int TipoMovimiento { get => _TipoMovimiento; set => SetProperty(ref _TipoMovimiento, value); }
        private int _TipoMovimiento;
        [SQLite.Ignore]
        public int Bodega { get => _Bodega; set => SetProperty(ref _Bodega, value); }
        private int _Bodega;
        [SQLite.Ignore]
        public int IntIdFichaTecnicaProduccion { get => _IntIdFichaTecnicaProduccion; set => SetProperty(ref _IntIdFichaTecnicaProduccion, value); }
        private int _IntIdFichaTecnicaProduccion;
        /// <summary>
        /// IntIdItemPadre is nullable and can tell a node without a parent item, whereas
        /// IntNumCODIGO_PADRE cannot be null and reads 0 when unset.
        /// </summary>
        [SQLite.Ignore]
        public decimal IntNumCODIGO_PADRE { get => _IntNumCODIGO_PADRE; set => SetProperty(ref _IntNumCODIGO_PADRE, value); }
        private decimal _IntNumCODIGO_PADRE;
        [SQLite.Ignore]
        public decimal SecuenciaComponenteFT { get => _SecuenciaComponenteFT; set => SetProperty(ref _SecuenciaComponenteFT, value); }
        private decimal _SecuenciaComponenteFT;
        [SQLite.Ignore]
        public decimal? IntIdItemPadre { get => _IntIdItemPadre; set => SetProperty(ref _IntIdItemPadre, value); }
        private decimal? _IntIdItemPadre;
        /// <summary>
        /// Independent of NumCantidad and NumCantidadConcepto. Nothing in this class derives one
        /// quantity from another, so code that changes one must update the others itself.
        /// </summary>
        [SQLite.Ignore]
        public decimal NumCantidadAProducir { get => _NumCantidadAProducir; set => SetProperty(ref _NumCantidadAProducir, value); }
        private decimal _NumCantidadAProducir;
        [SQLite.Ignore]
        public bool BitSeriesConsecutivas { get => _BitSeriesConsecutivas; set => SetProperty(ref _BitSeriesConsecutivas, value); }
        private bool _BitSeriesConsecutivas;
        [SQLite.Ignore]
        public bool TrataSeriesInventario { get => _TrataSeriesInventario; set => SetProperty(ref _TrataSeriesInventario, value); }
        private bool _TrataSeriesInventario;
        /// <summary>
        /// Both flags have three states: null means not set and is distinct from false, so test
        /// with == true rather than a cast or GetValueOrDefault when null must count differently.
        /// </summary>
        [SQLite.Ignore]
        public bool? BitProduccionComponentesVariables { get => _BitProduccionComponentesVariables; set => SetProperty(ref _BitProduccionComponentesVariables, value); }
        private bool? _BitProduccionComponentesVariables;
        [SQLite.Ignore]
        public bool? BitComponenteVariable { get => _BitComponenteVariable; set => SetProperty(ref _BitComponenteVariable, value); }
        private bool? _BitComponenteVariable;
        /// <summary>
        /// Level and counter default to 0, so a freshly created node reports level 0 and counter 0
        /// until the code building the tree sets them.
        /// </summary>
        [SQLite.Ignore]
        public int NivelArbol { get => _NivelArbol; set => SetProperty(ref _NivelArbol, value); }
        private int _NivelArbol;
        [SQLite.Ignore]
        public int NumContador { get => _NumContador; set => SetProperty(ref _NumContador, value); }
        private int _NumContador;
        [SQLite.Ignore]
        public decimal NumCantidadFTPadre { get => _NumCantidadFTPadre; set => SetProperty(ref _NumCantidadFTPadre, value); }
        private decimal _NumCantidadFTPadre;
        /// <summary>
        /// Unstored and separate from the stored NumCostoUnitaro; setting one does not change the
        /// other.
        /// </summary>
        [SQLite.Ignore]
        public decimal PrecioUnitario { get => _PrecioUnitario; set => SetProperty(ref _PrecioUnitario, value); }
        private decimal _PrecioUnitario;
        /// <summary>
        /// Unlike the navigation properties above, this one is not virtual. It is null until
        /// assigned and is lost when the row is reloaded.
        /// </summary>
        [SQLite.Ignore]
        public Merlin_vw_Produccion_FT_Materiales_Producir Merlin_vw_Produccion_FT_Materiales { get => _Merlin_vw_Produccion_FT_Materiales; set => SetProperty(ref _Merlin_vw_Produccion_FT_Materiales, value); }
        private Merlin_vw_Produccion_FT_Materiales_Producir _Merlin_vw_Produccion_FT_Materiales;

        /// <summary>
        /// Serials in stock of the material that the production movement consumes.
        /// </summary>
        [Ignore]
        public System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Seriales> Merlin_Serie { get => _Merlin_Serie; set => SetProperty(ref _Merlin_Serie, value); }
        private System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Seriales> _Merlin_Serie;
    }

}
