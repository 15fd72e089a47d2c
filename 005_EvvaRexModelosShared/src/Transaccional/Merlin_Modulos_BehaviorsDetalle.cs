/*
 * Stores the settings for one detail row that belongs to a customization: mostly boolean flags,
 * plus three string aliases, an integer origin value and a group description. Each property writes
 * its private backing field through the SetProperty method inherited from BaseModel, so every
 * assignment takes that shared path. The related Merlin_Modulos_BehaviorsCustomization object
 * travels with the row but is excluded from the SQLite mapping, so only the scalar values map to
 * columns. Nothing here reads the flags or checks them against one another; the class only holds
 * and exposes them.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// BaseModel supplies SetProperty. Apart from the backing fields and an empty constructor, the
    /// class adds no logic of its own.
    /// </summary>
    public class Merlin_Modulos_BehaviorsDetalle : BaseModel
    {
        /// <summary>
        /// Every backing field starts at its type default (false, 0 or null) until a setter or a
        /// loader assigns it, so an alias that was never set reads as null.
        /// </summary>
        private bool    _ValorTotalEditable    ;
        /// <summary>
        /// Id is a decimal, not an integer type, so code that compares it with int keys or converts
        /// it has to handle that difference.
        /// </summary>
        private decimal _Id                    ;
        /// <summary>
        /// IdCustomization is a plain int that nothing here ties to the customization object below.
        /// </summary>
        private int     _IdCustomization       ;
        private string  _AliasCantidad         ;
        private string  _AliasCantidad2        ;
        private string  _AliasBodega           ;
        private bool    _CapturarCantidad2     ;
        private bool    _CapturarCantidadRechazada;   
        private bool    _MostrarCostoUnitario  ;
        private bool    _CapturarPrecioVenta   ;
        private bool    _CapturarBodega        ;
        private int     _OrigenMovimiento      ;
        private string  _GroupDescription      ;
        private bool    _CapturarGrupoEmpaque  ;
        private bool    _CapturarPO            ;
        private bool    _CapturarSP            ;
        private bool    _CapturarCustCode      ;
        private bool    _CapturarPurchaseOrder ;
        private bool    _CapturarBoxType       ;
        private bool    _CapturarDetalle       ;
        private bool    _CapturarCantidadXEmpaque;
        private bool    _CapturarCantidadEmpaques;
        private bool    _CapturarTerceroDetalle;
        private bool    _CapturarDocumentoReferencia;
        private bool    _CapturarValorTotal    ;
        private bool    _MostrarColumnaSaldo   ;
        private bool    _MostrarColumnaCantidad;
        private bool    _CapturarIdDbCr        ;
        private bool    _MostrarDocumentoCruce ;
        private bool    _CapturarPeriodosAlquiler;
        private bool    _MostrarColumnaImpuestos;

        /// <summary>
        /// The parent customization object is kept apart from _IdCustomization, and this class
        /// never sets one from the other. The two can disagree unless callers keep them matched.
        /// </summary>
        private Merlin_Modulos_BehaviorsCustomization _Merlin_Modulos_BehaviorsCustomization;


        /// <summary>
        /// Each setter passes its field by ref so SetProperty can assign it directly; anything else
        /// a write triggers is decided by BaseModel.
        /// </summary>
        public bool     ValorTotalEditable     { get => _ValorTotalEditable     ; set => SetProperty(ref _ValorTotalEditable     , value); }
        public decimal  Id                     { get => _Id                     ; set => SetProperty(ref _Id                     , value); }
        public int      IdCustomization        { get => _IdCustomization        ; set => SetProperty(ref _IdCustomization        , value); }
        public string   AliasCantidad          { get => _AliasCantidad          ; set => SetProperty(ref _AliasCantidad          , value); }
        public string   AliasCantidad2         { get => _AliasCantidad2         ; set => SetProperty(ref _AliasCantidad2         , value); }
        public string   AliasBodega            { get => _AliasBodega            ; set => SetProperty(ref _AliasBodega            , value); }
        public bool     CapturarCantidad2      { get => _CapturarCantidad2      ; set => SetProperty(ref _CapturarCantidad2      , value); }
        public bool    CapturarCantidadRechazada{ get => _CapturarCantidadRechazada;set => SetProperty(ref _CapturarCantidadRechazada,value); }
        public bool     MostrarCostoUnitario   { get => _MostrarCostoUnitario   ; set => SetProperty(ref _MostrarCostoUnitario   , value); }
        public bool     CapturarPrecioVenta    { get => _CapturarPrecioVenta    ; set => SetProperty(ref _CapturarPrecioVenta    , value); }
        public bool     CapturarBodega         { get => _CapturarBodega         ; set => SetProperty(ref _CapturarBodega         , value); }
        /// <summary>
        /// OrigenMovimiento has no range check here, so any int is stored exactly as given.
        /// </summary>
        public int      OrigenMovimiento       { get => _OrigenMovimiento       ; set => SetProperty(ref _OrigenMovimiento       , value); }
        public string   GroupDescription       { get => _GroupDescription       ; set => SetProperty(ref _GroupDescription       , value); }
        public bool     CapturarGrupoEmpaque   { get => _CapturarGrupoEmpaque   ; set => SetProperty(ref _CapturarGrupoEmpaque   , value); }
        public bool     CapturarPO             { get => _CapturarPO             ; set => SetProperty(ref _CapturarPO             , value); }
        public bool     CapturarSP             { get => _CapturarSP             ; set => SetProperty(ref _CapturarSP             , value); }
        public bool     CapturarCustCode       { get => _CapturarCustCode       ; set => SetProperty(ref _CapturarCustCode       , value); }
        public bool     CapturarPurchaseOrder  { get => _CapturarPurchaseOrder  ; set => SetProperty(ref _CapturarPurchaseOrder  , value); }
        public bool     CapturarBoxType        { get => _CapturarBoxType        ; set => SetProperty(ref _CapturarBoxType        , value); }
        public bool     CapturarDetalle        { get => _CapturarDetalle        ; set => SetProperty(ref _CapturarDetalle        , value); }
        public bool     CapturarCantidadXEmpaque{get => _CapturarCantidadXEmpaque; set => SetProperty(ref _CapturarCantidadXEmpaque, value); }
        public bool     CapturarCantidadEmpaques{ get => _CapturarCantidadEmpaques; set => SetProperty(ref _CapturarCantidadEmpaques, value); }
        public bool     CapturarTerceroDetalle { get => _CapturarTerceroDetalle ; set => SetProperty(ref _CapturarTerceroDetalle , value); }
        public bool     CapturarDocumentoReferencia { get => _CapturarDocumentoReferencia ; set => SetProperty(ref _CapturarDocumentoReferencia , value); }
        public bool     CapturarValorTotal     { get => _CapturarValorTotal     ; set => SetProperty(ref _CapturarValorTotal     , value); } 
        public bool     MostrarColumnaSaldo    { get => _MostrarColumnaSaldo    ; set => SetProperty(ref _MostrarColumnaSaldo    , value); }
        public bool     MostrarColumnaCantidad { get => _MostrarColumnaCantidad ; set => SetProperty(ref _MostrarColumnaCantidad , value); }
        public bool     CapturarIdDbCr         { get => _CapturarIdDbCr         ; set => SetProperty(ref _CapturarIdDbCr         , value); }
        public bool     MostrarDocumentoCruce  { get => _MostrarDocumentoCruce  ; set => SetProperty(ref _MostrarDocumentoCruce  , value); }
        public bool     CapturarPeriodosAlquiler{ get => _CapturarPeriodosAlquiler; set => SetProperty(ref _CapturarPeriodosAlquiler, value); }
        public bool     MostrarColumnaImpuestos { get => _MostrarColumnaImpuestos ; set => SetProperty(ref _MostrarColumnaImpuestos , value); }

        /// <summary>
        /// SQLite.Ignore makes sqlite-net leave this property out of the table mapping, so it is
        /// neither saved nor filled when rows are read; callers must load and assign it themselves.
        /// Because it is virtual, a subclass may override the accessors.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_Modulos_BehaviorsCustomization Merlin_Modulos_BehaviorsCustomization
        { get => _Merlin_Modulos_BehaviorsCustomization; set => SetProperty(ref _Merlin_Modulos_BehaviorsCustomization, value); }


        /// <summary>
        /// This public parameterless constructor lets generic code such as sqlite-net queries
        /// create an instance before filling its properties. It initializes nothing, so every field
        /// keeps its default.
        /// </summary>
        public Merlin_Modulos_BehaviorsDetalle()
        { }
    }
}
