/*
 * Holds one module's configuration as a bindable model. Each scalar setting is kept in a private
 * field, and every setter with a backing field passes that field by reference to SetProperty from
 * BaseModel. Related records are kept in observable collections and objects marked SQLite.Ignore,
 * so sqlite-net leaves them out of its column mapping. Through ISearchable, a module is identified
 * by IntIdModulo and shown by StrDescripcion. On construction the Children initializer runs first,
 * then the constructor body fills the other collections, so a fresh instance has empty collections
 * and null single related records.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Clase que representa los módulos transaccionales
    /// </summary>
    public class Merlin_Modulos : BaseModel, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaModulos).
        public object Key { get => IntIdModulo; set { } }
        /// <summary>
        /// DisplayField reads StrDescripcion on every call, so it always reflects the current
        /// description, including null before one is loaded. Like Key just above, its setter body
        /// is empty, so assigning either one is silently discarded; change IntIdModulo or
        /// StrDescripcion instead. Key boxes IntIdModulo into a new object on every read, so
        /// compare keys with Equals, not ==. With IntIdModulo = 5, Key.Equals(5) is true, but Key
        /// == Key is false because two separate boxes are compared by reference.
        /// </summary>
        public string DisplayField { get => StrDescripcion; set { } }
        #region "Propiedades..."

        /// <summary>
        /// Unlike every other member, this is a plain auto-property with its own initializer.
        /// Replacing the whole collection does not go through SetProperty, so it raises no change
        /// notification; only adding or removing items is observable through the
        /// ObservableCollection itself. Like the related collections further down, it carries the
        /// SQLite.Ignore attribute.
        /// </summary>
        [SQLite.Ignore]
        public System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos> Children { get; set; } = new System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos>();

        /// <summary>
        /// The id is a non-nullable int, so a new instance reads 0 until a value is assigned. Key
        /// reports that same 0, which means two unsaved modules have equal keys under Equals.
        /// </summary>
        private int _IntIdModulo;
        public int IntIdModulo
        {
            get { return _IntIdModulo; }
            set
            {
                // Passing the field by ref lets SetProperty write the new value into it. The
                // getter then simply returns that field, and this setter adds no check of its own,
                // so zero or negative ids are accepted.
                SetProperty(ref _IntIdModulo, value);
            }
        }

        /// <summary>
        /// Like every string field in this class, it starts as null, not empty. Code that trims,
        /// compares or formats it before it is loaded must allow for null.
        /// </summary>
        private string _StrCodigo;
        public string StrCodigo
        {
            get { return _StrCodigo; }
            set
            {
                SetProperty(ref _StrCodigo, value);
            }
        }

        /// <summary>
        /// This is the search text behind DisplayField. It is read, not copied, so a change made
        /// here shows up in DisplayField at once, with nothing else to keep in step.
        /// </summary>
        private string _StrDescripcion;
        public string StrDescripcion
        {
            get { return _StrDescripcion; }
            set
            {
                SetProperty(ref _StrDescripcion, value);
            }
        }

        /// <summary>
        /// Stored as free text. The setter accepts any string, null included, and checks it against
        /// no fixed list of values.
        /// </summary>
        private string _EnumDescripcion;
        public string EnumDescripcion
        {
            get { return _EnumDescripcion; }
            set
            {
                SetProperty(ref _EnumDescripcion, value);
            }
        }

        /// <summary>
        /// No length or format rule is applied on assignment; whatever string is given is what the
        /// getter returns.
        /// </summary>
        private string _NombreCorto;
        public string NombreCorto
        {
            get { return _NombreCorto; }
            set
            {
                SetProperty(ref _NombreCorto, value);
            }
        }

        /// <summary>
        /// A plain int, 0 by default, with no range check. The Merlin_Modulos_Naturaleza collection
        /// further down is held separately, and this setter neither reads nor filters it.
        /// </summary>
        private int _IntNaturaleza;
        public int IntNaturaleza
        {
            get { return _IntNaturaleza; }
            set
            {
                SetProperty(ref _IntNaturaleza, value);
            }
        }

        /// <summary>
        /// A non-nullable bool, so a fresh instance reads false and there is no "not set" state.
        /// Contrast it with the bool? flags further down, where null is a third value.
        /// </summary>
        private bool _BitAceptaNotasCrDb;
        public bool BitAceptaNotasCrDb
        {
            get { return _BitAceptaNotasCrDb; }
            set
            {
                SetProperty(ref _BitAceptaNotasCrDb, value);
            }
        }

        /// <summary>
        /// Null until assigned. StrDocumentoAlterno, further down, is a separate string, and
        /// neither setter reads or writes the other.
        /// </summary>
        private string _StrDocumentoPorDefecto;
        public string StrDocumentoPorDefecto
        {
            get { return _StrDocumentoPorDefecto; }
            set
            {
                SetProperty(ref _StrDocumentoPorDefecto, value);
            }
        }
        
        /// <summary>
        /// This value and its _default companion below are independent fields. Writing one never
        /// copies into the other, so restoring the default means assigning
        /// StrIdCrDb_totales_default to this property explicitly.
        /// </summary>
        private string _StrIdCrDb_totales;
        public string StrIdCrDb_totales
        {
            get { return _StrIdCrDb_totales; }
            set
            {
                SetProperty(ref _StrIdCrDb_totales, value);
            }
        }

        /// <summary>
        /// Holds the fallback for StrIdCrDb_totales. Nothing in this class applies it automatically
        /// when StrIdCrDb_totales is null.
        /// </summary>
        private string _StrIdCrDb_totales_default;
        public string StrIdCrDb_totales_default
        {
            get { return _StrIdCrDb_totales_default; }
            set
            {
                SetProperty(ref _StrIdCrDb_totales_default, value);
            }
        }


        /// <summary>
        /// The detail-level pair follows the same pattern as the totals pair above: the value and
        /// its _Default live in separate fields and are never synchronised by these setters.
        /// </summary>
        private string _StrIdCrDb_Detalle;
        public string StrIdCrDb_Detalle
        {
            get { return _StrIdCrDb_Detalle; }
            set
            {
                SetProperty(ref _StrIdCrDb_Detalle, value);
            }
        }

        /// <summary>
        /// Null until set. A caller that wants the default in effect must copy it into
        /// StrIdCrDb_Detalle itself.
        /// </summary>
        private string _StrIdCrDb_Detalle_Default;
        public string StrIdCrDb_Detalle_Default
        {
            get { return _StrIdCrDb_Detalle_Default; }
            set
            {
                SetProperty(ref _StrIdCrDb_Detalle_Default, value);
            }
        }

        /// <summary>
        /// The block of Bit flags from here on are all plain bools, each with its own field.
        /// Setting one never changes another, so any rule that two flags must agree has to be
        /// enforced by the caller.
        /// </summary>
        private bool _BitAplicaInterfase;
        public bool BitAplicaInterfase
        {
            get { return _BitAplicaInterfase; }
            set
            {
                SetProperty(ref _BitAplicaInterfase, value);
            }
        }

        private bool _BitAplicaVentas;
        public bool BitAplicaVentas
        {
            get { return _BitAplicaVentas; }
            set
            {
                SetProperty(ref _BitAplicaVentas, value);
            }
        }

        private bool _BitAplicaRecaudos;
        public bool BitAplicaRecaudos
        {
            get { return _BitAplicaRecaudos; }
            set
            {
                SetProperty(ref _BitAplicaRecaudos, value);
            }
        }

        /// <summary>
        /// Stored independently of IntIdMovimientoInv below. Setting this flag to false does not
        /// clear the movement id, and setting the id does not turn this flag on.
        /// </summary>
        private bool _BitAfectaInventario;
        public bool BitAfectaInventario
        {
            get { return _BitAfectaInventario; }
            set
            {
                SetProperty(ref _BitAfectaInventario, value);
            }
        }

        /// <summary>
        /// Nullable, so null, not 0, means no value, and a fresh instance reads null. The
        /// Merlin_INV_TipoMovimiento object further down is a separate field, and this setter
        /// passes only its own field, so the object is neither loaded nor cleared when the id
        /// changes.
        /// </summary>
        private int? _IntIdMovimientoInv;
        public int? IntIdMovimientoInv
        {
            get { return _IntIdMovimientoInv; }
            set
            {
                SetProperty(ref _IntIdMovimientoInv, value);
            }
        }

        private bool _BitAplicaExclusivoVentas;
        public bool BitAplicaExclusivoVentas
        {
            get { return _BitAplicaExclusivoVentas; }
            set
            {
                SetProperty(ref _BitAplicaExclusivoVentas, value);
            }
        }

        /// <summary>
        /// BitCxCDirecta and BitAfectaCuentasxCobrar are separate fields. Any combination of the
        /// two, including true and false, is accepted as assigned.
        /// </summary>
        private bool _BitCxCDirecta;
        public bool BitCxCDirecta
        {
            get { return _BitCxCDirecta; }
            set
            {
                SetProperty(ref _BitCxCDirecta, value);
            }
        }

        private bool _BitAfectaCuentasxCobrar;
        public bool BitAfectaCuentasxCobrar
        {
            get { return _BitAfectaCuentasxCobrar; }
            set
            {
                SetProperty(ref _BitAfectaCuentasxCobrar, value);
            }
        }

        private bool _BitAfectaCuentasPorPagar;
        public bool BitAfectaCuentasPorPagar
        {
            get { return _BitAfectaCuentasPorPagar; }
            set
            {
                SetProperty(ref _BitAfectaCuentasPorPagar, value);
            }
        }

        private bool _BitAplicaCompras;
        public bool BitAplicaCompras
        {
            get { return _BitAplicaCompras; }
            set
            {
                SetProperty(ref _BitAplicaCompras, value);
            }
        }

        /// <summary>
        /// The payable-side flags BitCxPDirecta and BitAfectaCuentasPorPagar mirror the receivable
        /// pair above and are equally unlinked.
        /// </summary>
        private bool _BitCxPDirecta;
        public bool BitCxPDirecta
        {
            get { return _BitCxPDirecta; }
            set
            {
                SetProperty(ref _BitCxPDirecta, value);
            }
        }

        private bool _BitEsDevolucion;
        public bool BitEsDevolucion
        {
            get { return _BitEsDevolucion; }
            set
            {
                SetProperty(ref _BitEsDevolucion, value);
            }
        }

        /// <summary>
        /// A second nullable movement id, independent of IntIdMovimientoInv and
        /// IntIdMovimientoInv_02. Each can be null or set on its own.
        /// </summary>
        private int? _IntIdMovimientoInvKit;
        public int? IntIdMovimientoInvKit
        {
            get { return _IntIdMovimientoInvKit; }
            set
            {
                SetProperty(ref _IntIdMovimientoInvKit, value);
            }
        }

        /// <summary>
        /// A short? holds -32768 to 32767 and defaults to null. Assigning from an int needs a cast,
        /// and in an unchecked context (short)40000 becomes -25536, so an out-of-range id would
        /// arrive here already altered.
        /// </summary>
        private short? _IntIdTipoTransaccion;
        public short? IntIdTipoTransaccion
        {
            get { return _IntIdTipoTransaccion; }
            set
            {
                SetProperty(ref _IntIdTipoTransaccion, value);
            }
        }

        private bool _BitRemisionesVentas;
        public bool BitRemisionesVentas
        {
            get { return _BitRemisionesVentas; }
            set
            {
                SetProperty(ref _BitRemisionesVentas, value);
            }
        }

        private bool _BitSaldosIniciales;
        public bool BitSaldosIniciales
        {
            get { return _BitSaldosIniciales; }
            set
            {
                SetProperty(ref _BitSaldosIniciales, value);
            }
        }

        /// <summary>
        /// A plain bool, separate from BitAceptaNotasCrDb near the top. The two are not kept
        /// consistent here.
        /// </summary>
        private bool _BitEsNotaDbCr;
        public bool BitEsNotaDbCr
        {
            get { return _BitEsNotaDbCr; }
            set
            {
                SetProperty(ref _BitEsNotaDbCr, value);
            }
        }

        private bool _BitAfectaValorBrutoComprasVentas;
        public bool BitAfectaValorBrutoComprasVentas
        {
            get { return _BitAfectaValorBrutoComprasVentas; }
            set
            {
                SetProperty(ref _BitAfectaValorBrutoComprasVentas, value);
            }
        }

        private bool _BitOtrosIngresosEgresos;
        public bool BitOtrosIngresosEgresos
        {
            get { return _BitOtrosIngresosEgresos; }
            set
            {
                SetProperty(ref _BitOtrosIngresosEgresos, value);
            }
        }

        /// <summary>
        /// A group code held as text, null until set. No related group object is kept alongside it
        /// in this class.
        /// </summary>
        private string _StrCodigoGrupoModulo;
        public string StrCodigoGrupoModulo
        {
            get { return _StrCodigoGrupoModulo; }
            set
            {
                SetProperty(ref _StrCodigoGrupoModulo, value);
            }
        }

        /// <summary>
        /// This is the first bool? flag. It has three states: with null, both x == true and x ==
        /// false are false, and x.Value throws InvalidOperationException. GetValueOrDefault() reads
        /// null as false.
        /// </summary>
        private bool? _BitOtrosItemsIngresoEgresoAfectanCartera;
        public bool? BitOtrosItemsIngresoEgresoAfectanCartera
        {
            get { return _BitOtrosItemsIngresoEgresoAfectanCartera; }
            set
            {
                SetProperty(ref _BitOtrosItemsIngresoEgresoAfectanCartera, value);
            }
        }

        /// <summary>
        /// A free-text mode, null by default. No set of allowed values is checked on assignment.
        /// </summary>
        private string _StrModoControlDocumental;
        public string StrModoControlDocumental
        {
            get { return _StrModoControlDocumental; }
            set
            {
                SetProperty(ref _StrModoControlDocumental, value);
            }
        }

        /// <summary>
        /// The third nullable movement id. It starts null like the other two and has no related
        /// object held for it in this class.
        /// </summary>
        private int? _IntIdMovimientoInv_02;
        public int? IntIdMovimientoInv_02
        {
            get { return _IntIdMovimientoInv_02; }
            set
            {
                SetProperty(ref _IntIdMovimientoInv_02, value);
            }
        }

        private bool _BitModuloInventarios;
        public bool BitModuloInventarios
        {
            get { return _BitModuloInventarios; }
            set
            {
                SetProperty(ref _BitModuloInventarios, value);
            }
        }

        /// <summary>
        /// The two DocMgr_Calc flags for taxes and withholdings are plain bools that default to
        /// false and are set independently.
        /// </summary>
        private bool _BitDocMgr_CalcImpuestos;
        public bool BitDocMgr_CalcImpuestos
        {
            get { return _BitDocMgr_CalcImpuestos; }
            set
            {
                SetProperty(ref _BitDocMgr_CalcImpuestos, value);
            }
        }

        private bool _BitDocMgr_CalcRetenciones;
        public bool BitDocMgr_CalcRetenciones
        {
            get { return _BitDocMgr_CalcRetenciones; }
            set
            {
                SetProperty(ref _BitDocMgr_CalcRetenciones, value);
            }
        }

        private string _StrDocumentoAlterno;
        public string StrDocumentoAlterno
        {
            get { return _StrDocumentoAlterno; }
            set
            {
                SetProperty(ref _StrDocumentoAlterno, value);
            }
        }

        private bool _BitRemisionesCompras;
        public bool BitRemisionesCompras
        {
            get { return _BitRemisionesCompras; }
            set
            {
                SetProperty(ref _BitRemisionesCompras, value);
            }
        }

        /// <summary>
        /// A plain bool and so false on a new instance. Nothing in this class sets it as a
        /// consequence of the other DocMgr_ members.
        /// </summary>
        private bool _DocMgr_Disponible;
        public bool DocMgr_Disponible
        {
            get { return _DocMgr_Disponible; }
            set
            {
                SetProperty(ref _DocMgr_Disponible, value);
            }
        }

        /// <summary>
        /// The DocMgr_ string members from here down are all nullable text with no validation in
        /// their setters. Each starts null.
        /// </summary>
        private string _DocMgr_TipoTercero;
        public string DocMgr_TipoTercero
        {
            get { return _DocMgr_TipoTercero; }
            set
            {
                SetProperty(ref _DocMgr_TipoTercero, value);
            }
        }

        private string _DocMgr_TablaMovimiento;
        public string DocMgr_TablaMovimiento
        {
            get { return _DocMgr_TablaMovimiento; }
            set
            {
                SetProperty(ref _DocMgr_TablaMovimiento, value);
            }
        }

        private string _DocMgr_TipoConceptoTransaccional;
        public string DocMgr_TipoConceptoTransaccional
        {
            get { return _DocMgr_TipoConceptoTransaccional; }
            set
            {
                SetProperty(ref _DocMgr_TipoConceptoTransaccional, value);
            }
        }

        private string _DocMgr_OrigenPlazoPago;
        public string DocMgr_OrigenPlazoPago
        {
            get { return _DocMgr_OrigenPlazoPago; }
            set
            {
                SetProperty(ref _DocMgr_OrigenPlazoPago, value);
            }
        }

        private string _DocMgr_Id_Cr_Db;
        public string DocMgr_Id_Cr_Db
        {
            get { return _DocMgr_Id_Cr_Db; }
            set
            {
                SetProperty(ref _DocMgr_Id_Cr_Db, value);
            }
        }

        private string _DocMgr_Modoretenciones;
        public string DocMgr_Modoretenciones
        {
            get { return _DocMgr_Modoretenciones; }
            set
            {
                SetProperty(ref _DocMgr_Modoretenciones, value);
            }
        }

        private string _DocMgr_TipoModulo;
        public string DocMgr_TipoModulo
        {
            get { return _DocMgr_TipoModulo; }
            set
            {
                SetProperty(ref _DocMgr_TipoModulo, value);
            }
        }

        private string _DocMgr_GrupoScripts;
        public string DocMgr_GrupoScripts
        {
            get { return _DocMgr_GrupoScripts; }
            set
            {
                SetProperty(ref _DocMgr_GrupoScripts, value);
            }
        }

        /// <summary>
        /// MovCaja_BitRequiereGui, MovCaja_BitGuiUsaBarraEdicion and MovCaja_BitMostrarCajaBanco
        /// are all bool?. Null is distinct from false, so read them with == true or
        /// GetValueOrDefault() rather than .Value.
        /// </summary>
        private bool? _MovCaja_BitRequiereGui;
        public bool? MovCaja_BitRequiereGui
        {
            get { return _MovCaja_BitRequiereGui; }
            set
            {
                SetProperty(ref _MovCaja_BitRequiereGui, value);
            }
        }

        private bool? _MovCaja_BitGuiUsaBarraEdicion;
        public bool? MovCaja_BitGuiUsaBarraEdicion
        {
            get { return _MovCaja_BitGuiUsaBarraEdicion; }
            set
            {
                SetProperty(ref _MovCaja_BitGuiUsaBarraEdicion, value);
            }
        }

        /// <summary>
        /// The only MovCaja_ member that is a string, not a bool?. It starts null.
        /// </summary>
        private string _MovCaja_StrTipoMovimiento;
        public string MovCaja_StrTipoMovimiento
        {
            get { return _MovCaja_StrTipoMovimiento; }
            set
            {
                SetProperty(ref _MovCaja_StrTipoMovimiento, value);
            }
        }

        private bool? _MovCaja_BitMostrarCajaBanco;
        public bool? MovCaja_BitMostrarCajaBanco
        {
            get { return _MovCaja_BitMostrarCajaBanco; }
            set
            {
                SetProperty(ref _MovCaja_BitMostrarCajaBanco, value);
            }
        }

        private string _DocMgr_ModoCosteo;
        public string DocMgr_ModoCosteo
        {
            get { return _DocMgr_ModoCosteo; }
            set
            {
                SetProperty(ref _DocMgr_ModoCosteo, value);
            }
        }

        private string _DocMgr_StrSentidoInventario;
        public string DocMgr_StrSentidoInventario
        {
            get { return _DocMgr_StrSentidoInventario; }
            set
            {
                SetProperty(ref _DocMgr_StrSentidoInventario, value);
            }
        }

        /// <summary>
        /// A single string, not a collection. Any list it holds is kept as one text value, and the
        /// setter does not split or validate it.
        /// </summary>
        private string _Distr_ListaColumnas;
        public string Distr_ListaColumnas
        {
            get { return _Distr_ListaColumnas; }
            set
            {
                SetProperty(ref _Distr_ListaColumnas, value);
            }
        }

        private bool _BitAceptaTraslados_CxC;
        public bool BitAceptaTraslados_CxC
        {
            get { return _BitAceptaTraslados_CxC; }
            set
            {
                SetProperty(ref _BitAceptaTraslados_CxC, value);
            }
        }

        /// <summary>
        /// DocMgr_SubtotalItem_QxVunit, DocMgr_LiquidaComisiones, DocMgr_BitProcesarOP and
        /// DocMgr_BitForzarOp are all bool? and start null. Each setter is independent, so nothing
        /// here keeps BitForzarOp consistent with BitProcesarOP.
        /// </summary>
        private bool? _DocMgr_SubtotalItem_QxVunit;
        public bool? DocMgr_SubtotalItem_QxVunit
        {
            get { return _DocMgr_SubtotalItem_QxVunit; }
            set
            {
                SetProperty(ref _DocMgr_SubtotalItem_QxVunit, value);
            }
        }

        private bool? _DocMgr_LiquidaComisiones;
        public bool? DocMgr_LiquidaComisiones
        {
            get { return _DocMgr_LiquidaComisiones; }
            set
            {
                SetProperty(ref _DocMgr_LiquidaComisiones, value);
            }
        }

        private bool? _DocMgr_BitProcesarOP;
        public bool? DocMgr_BitProcesarOP
        {
            get { return _DocMgr_BitProcesarOP; }
            set
            {
                SetProperty(ref _DocMgr_BitProcesarOP, value);
            }
        }

        private bool? _DocMgr_BitForzarOp;
        public bool? DocMgr_BitForzarOp
        {
            get { return _DocMgr_BitForzarOp; }
            set
            {
                SetProperty(ref _DocMgr_BitForzarOp, value);
            }
        }

        /// <summary>
        /// From here the DocMgr_ flags return to non-nullable bool, so they read false, not null,
        /// until assigned.
        /// </summary>
        private bool _DocMgr_OperacionValidaParaPedidos;
        public bool DocMgr_OperacionValidaParaPedidos
        {
            get { return _DocMgr_OperacionValidaParaPedidos; }
            set
            {
                SetProperty(ref _DocMgr_OperacionValidaParaPedidos, value);
            }
        }

        private bool _DocMgr_OnPrint_Calc_Pagado;
        public bool DocMgr_OnPrint_Calc_Pagado
        {
            get { return _DocMgr_OnPrint_Calc_Pagado; }
            set
            {
                SetProperty(ref _DocMgr_OnPrint_Calc_Pagado, value);
            }
        }

        /// <summary>
        /// A non-nullable short that starts at 0. Values above 32767 cannot be stored, and an
        /// unchecked cast of a larger int wraps, for example (short)32768 gives -32768.
        /// </summary>
        private short _DocMgr_OnPrint_EstiloImpresion;
        public short DocMgr_OnPrint_EstiloImpresion
        {
            get { return _DocMgr_OnPrint_EstiloImpresion; }
            set
            {
                SetProperty(ref _DocMgr_OnPrint_EstiloImpresion, value);
            }
        }

        /// <summary>
        /// A second, independent print style number. Changing DocMgr_OnPrint_EstiloImpresion does
        /// not change this one, and the reverse is also true.
        /// </summary>
        private short _DocMgr_OnPrint_EstiloImpresionRecaudos;
        public short DocMgr_OnPrint_EstiloImpresionRecaudos
        {
            get { return _DocMgr_OnPrint_EstiloImpresionRecaudos; }
            set
            {
                SetProperty(ref _DocMgr_OnPrint_EstiloImpresionRecaudos, value);
            }
        }

        private bool _Distr_IncluirEnLiquidacion;
        public bool Distr_IncluirEnLiquidacion
        {
            get { return _Distr_IncluirEnLiquidacion; }
            set
            {
                SetProperty(ref _Distr_IncluirEnLiquidacion, value);
            }
        }

        /// <summary>
        /// Text held as assigned, null by default, with no check against other members.
        /// </summary>
        private string _Str_Operacion_AF;
        public string Str_Operacion_AF
        {
            get { return _Str_Operacion_AF; }
            set
            {
                SetProperty(ref _Str_Operacion_AF, value);
            }
        }

        /// <summary>
        /// Stored independently of the two style numbers above. Setting it true does not clear or
        /// change them.
        /// </summary>
        private bool _DocMgr_OnPrint_BitPreguntarEstiloImpresion;
        public bool DocMgr_OnPrint_BitPreguntarEstiloImpresion
        {
            get { return _DocMgr_OnPrint_BitPreguntarEstiloImpresion; }
            set
            {
                SetProperty(ref _DocMgr_OnPrint_BitPreguntarEstiloImpresion, value);
            }
        }

        /// <summary>
        /// The DocMgr_OnPrint_Bit flags below are separate plain bools. Several can be true at the
        /// same time, since no setter turns another off.
        /// </summary>
        private bool _DocMgr_OnPrint_BitCalcularSaldoCxC;
        public bool DocMgr_OnPrint_BitCalcularSaldoCxC
        {
            get { return _DocMgr_OnPrint_BitCalcularSaldoCxC; }
            set
            {
                SetProperty(ref _DocMgr_OnPrint_BitCalcularSaldoCxC, value);
            }
        }

        private bool _DocMgr_OnPrint_BitCalcularSubtotalesProduccion;
        public bool DocMgr_OnPrint_BitCalcularSubtotalesProduccion
        {
            get { return _DocMgr_OnPrint_BitCalcularSubtotalesProduccion; }
            set
            {
                SetProperty(ref _DocMgr_OnPrint_BitCalcularSubtotalesProduccion, value);
            }
        }

        private bool _DocMgr_OnPrint_BitCalcularPropina;
        public bool DocMgr_OnPrint_BitCalcularPropina
        {
            get { return _DocMgr_OnPrint_BitCalcularPropina; }
            set
            {
                SetProperty(ref _DocMgr_OnPrint_BitCalcularPropina, value);
            }
        }

        private bool _DocMgr_OnPrint_BitModuloDistribucion;
        public bool DocMgr_OnPrint_BitModuloDistribucion
        {
            get { return _DocMgr_OnPrint_BitModuloDistribucion; }
            set
            {
                SetProperty(ref _DocMgr_OnPrint_BitModuloDistribucion, value);
            }
        }
        
        private bool _DocMgr_OnPrint_BitReimprimirComanda;
        public bool DocMgr_OnPrint_BitReimprimirComanda
        {
            get { return _DocMgr_OnPrint_BitReimprimirComanda; }
            set
            {
                SetProperty(ref _DocMgr_OnPrint_BitReimprimirComanda, value);
            }
        }

        private bool _DocMgr_OnPrint_BitDiscriminaImpuestos;
        public bool DocMgr_OnPrint_BitDiscriminaImpuestos
        {
            get { return _DocMgr_OnPrint_BitDiscriminaImpuestos; }
            set
            {
                SetProperty(ref _DocMgr_OnPrint_BitDiscriminaImpuestos, value);
            }
        }

        /// <summary>
        /// A plain bool, separate from the bool? DocMgr_BitProcesarOP and DocMgr_BitForzarOp above.
        /// Mixing the two kinds means null handling differs between them.
        /// </summary>
        private bool _DocMgr_BitInventarioPorOp;
        public bool DocMgr_BitInventarioPorOp
        {
            get { return _DocMgr_BitInventarioPorOp; }
            set
            {
                SetProperty(ref _DocMgr_BitInventarioPorOp, value);
            }
        }

        /// <summary>
        /// Each of the three Bit_ flags starting here is a plain bool that defaults to false and
        /// has no link to the others.
        /// </summary>
        private bool _Bit_PermitirBaseImptosEnCero;
        public bool Bit_PermitirBaseImptosEnCero
        {
            get { return _Bit_PermitirBaseImptosEnCero; }
            set
            {
                SetProperty(ref _Bit_PermitirBaseImptosEnCero, value);
            }
        }

        private bool _Bit_MantenerUltimoCosto;
        public bool Bit_MantenerUltimoCosto
        {
            get { return _Bit_MantenerUltimoCosto; }
            set
            {
                SetProperty(ref _Bit_MantenerUltimoCosto, value);
            }
        }


        private bool _Bit_TomarPorcentajeComisionAlRecaudo;
        public bool Bit_TomarPorcentajeComisionAlRecaudo
        {
            get { return _Bit_TomarPorcentajeComisionAlRecaudo; }
            set
            {
                SetProperty(ref _Bit_TomarPorcentajeComisionAlRecaudo, value);
            }
        }

        /// <summary>
        /// A separate field from DocMgr_OnPrint_BitCalcularPropina above. Setting one leaves the
        /// other as it was.
        /// </summary>
        private bool _DocMgr_CalcularPropina;
        public bool DocMgr_CalcularPropina
        {
            get { return _DocMgr_CalcularPropina; }
            set
            {
                SetProperty(ref _DocMgr_CalcularPropina, value);
            }
        }

        private bool _DocMgr_NoAfectaDisponibleInventario;
        public bool DocMgr_NoAfectaDisponibleInventario
        {
            get { return _DocMgr_NoAfectaDisponibleInventario; }
            set
            {
                SetProperty(ref _DocMgr_NoAfectaDisponibleInventario, value);
            }
        }

        private bool _DocMgr_CalculaDescuentos;
        public bool DocMgr_CalculaDescuentos
        {
            get { return _DocMgr_CalculaDescuentos; }
            set
            {
                SetProperty(ref _DocMgr_CalculaDescuentos, value);
            }
        }

        private bool _DocMgr_SugerirCambioPrecioVenta;
        public bool DocMgr_SugerirCambioPrecioVenta
        {
            get { return _DocMgr_SugerirCambioPrecioVenta; }
            set
            {
                SetProperty(ref _DocMgr_SugerirCambioPrecioVenta, value);
            }
        }


        /// <summary>
        /// A plain int, 0 by default. There is no range check, so any int, for example -1, is
        /// stored and returned unchanged.
        /// </summary>
        private int _DocMgr_ModoImpuestosVentasCompras;
        public int DocMgr_ModoImpuestosVentasCompras
        {
            get { return _DocMgr_ModoImpuestosVentasCompras; }
            set
            {
                SetProperty(ref _DocMgr_ModoImpuestosVentasCompras, value);
            }
        }

        /// <summary>
        /// This flag and DocMgr_IgnorarRedondeoMonedaExcluirTotal below are separate bools. Setting
        /// ExcluirTotal true while this one is false is accepted, since nothing here ties them.
        /// </summary>
        private bool _DocMgr_IgnorarRedondeoMoneda;
        public bool DocMgr_IgnorarRedondeoMoneda
        {
            get { return _DocMgr_IgnorarRedondeoMoneda; }
            set
            {
                SetProperty(ref _DocMgr_IgnorarRedondeoMoneda, value);
            }
        }

        private bool _DocMgr_IgnorarRedondeoMonedaExcluirTotal;
        public bool DocMgr_IgnorarRedondeoMonedaExcluirTotal
        {
            get { return _DocMgr_IgnorarRedondeoMonedaExcluirTotal; }
            set
            {
                SetProperty(ref _DocMgr_IgnorarRedondeoMonedaExcluirTotal, value);
            }
        }

        /// <summary>
        /// The requirement flags DocMgr_ListaPreciosRequerida and DocMgr_RequiereVendedor are only
        /// stored here. This class performs no check against them.
        /// </summary>
        private bool _DocMgr_ListaPreciosRequerida;
        public bool DocMgr_ListaPreciosRequerida
        {
            get { return _DocMgr_ListaPreciosRequerida; }
            set
            {
                SetProperty(ref _DocMgr_ListaPreciosRequerida, value);
            }
        }

        private bool _DocMgr_RequiereVendedor;
        public bool DocMgr_RequiereVendedor
        {
            get { return _DocMgr_RequiereVendedor; }
            set
            {
                SetProperty(ref _DocMgr_RequiereVendedor, value);
            }
        }

        private string _DocMgr_ModuloContable;
        public string DocMgr_ModuloContable
        {
            get { return _DocMgr_ModuloContable; }
            set
            {
                SetProperty(ref _DocMgr_ModuloContable, value);
            }
        }

        /// <summary>
        /// Only a stored flag. No member of this class reads it, so a module marked Deprecated
        /// still reports its Key and DisplayField and keeps its collections as before.
        /// </summary>
        private bool _Deprecated;
        public bool Deprecated
        {
            get { return _Deprecated; }
            set
            {
                SetProperty(ref _Deprecated, value);
            }
        }

        /// <summary>
        /// DocMgr_PermiteGenerarOrdenProduccion and DocMgr_GenerarOpAlVender below are independent.
        /// The second can be true while the first is false.
        /// </summary>
        private bool _DocMgr_PermiteGenerarOrdenProduccion;
        public bool DocMgr_PermiteGenerarOrdenProduccion
        {
            get { return _DocMgr_PermiteGenerarOrdenProduccion; }
            set
            {
                SetProperty(ref _DocMgr_PermiteGenerarOrdenProduccion, value);
            }
        }


        private bool _DocMgr_GenerarOpAlVender;
        public bool DocMgr_GenerarOpAlVender
        {
            get { return _DocMgr_GenerarOpAlVender; }
            set
            {
                SetProperty(ref _DocMgr_GenerarOpAlVender, value);
            }
        }


        private bool _DocMgr_CapturarShipTo;
        public bool DocMgr_CapturarShipTo
        {
            get { return _DocMgr_CapturarShipTo; }
            set
            {
                SetProperty(ref _DocMgr_CapturarShipTo, value);
            }
        }


        /// <summary>
        /// Colors are held as decimal? and are null until set. Converting one to an int-based color
        /// needs an explicit cast, which throws OverflowException for values outside int range, for
        /// example 3000000000m.
        /// </summary>
        private decimal? _DocMgr_BackGroundColor;
        public decimal? DocMgr_BackGroundColor
        {
            get { return _DocMgr_BackGroundColor; }
            set
            {
                SetProperty(ref _DocMgr_BackGroundColor, value);
            }
        }

        /// <summary>
        /// Independent of the background value above. Either color can be null while the other is
        /// set.
        /// </summary>
        private decimal? _DocMgr_ForeGroundColor;
        public decimal? DocMgr_ForeGroundColor
        {
            get { return _DocMgr_ForeGroundColor; }
            set
            {
                SetProperty(ref _DocMgr_ForeGroundColor, value);
            }
        }

        /// <summary>
        /// DocMgr_ModoImportarRemisiones, ModoAplicarDocACartera and RubroCartera are plain ints
        /// that start at 0 and accept any int value without checks.
        /// </summary>
        private int _DocMgr_ModoImportarRemisiones;
        public int DocMgr_ModoImportarRemisiones
        {
            get { return _DocMgr_ModoImportarRemisiones; }
            set
            {
                SetProperty(ref _DocMgr_ModoImportarRemisiones, value);
            }
        }

        private int _ModoAplicarDocACartera;
        public int ModoAplicarDocACartera
        {
            get { return _ModoAplicarDocACartera; }
            set
            {
                SetProperty(ref _ModoAplicarDocACartera, value);
            }
        }

        private int _RubroCartera;
        public int RubroCartera
        {
            get { return _RubroCartera; }
            set
            {
                SetProperty(ref _RubroCartera, value);
            }
        }

        
        /// <summary>
        /// DefaultHeaderBehavior and DefaultDetailBehavior are plain strings. The
        /// Merlin_Modulos_BehaviorsCustomization collection further down is separate, and these
        /// setters do not consult it.
        /// </summary>
        private string _DefaultHeaderBehavior;
        public string DefaultHeaderBehavior
        {
            get { return _DefaultHeaderBehavior; }
            set
            {
                SetProperty(ref _DefaultHeaderBehavior, value);
            }
        }


        private string _DefaultDetailBehavior;
        public string DefaultDetailBehavior
        {
            get { return _DefaultDetailBehavior; }
            set
            {
                SetProperty(ref _DefaultDetailBehavior, value);
            }
        }


        /// <summary>
        /// A string, unrelated in storage to the int IntNaturaleza above. The two are never
        /// converted into each other here.
        /// </summary>
        private string _NaturalezaCaja;
        public string NaturalezaCaja
        {
            get { return _NaturalezaCaja; }
            set
            {
                SetProperty(ref _NaturalezaCaja, value);
            }
        }
        

        /// <summary>
        /// Although it is an int rather than a bool, its setter applies no range, so any integer is
        /// kept as given.
        /// </summary>
        private int _RevisarCupoCartera;
        public int RevisarCupoCartera
        {
            get { return _RevisarCupoCartera; }
            set
            {
                SetProperty(ref _RevisarCupoCartera, value);
            }
        }
        

        /// <summary>
        /// This is a nullable id. The matching record is held separately in
        /// EvvaRex_GruposEstadoResultados, and setting one never updates the other.
        /// </summary>
        private int? _IdGrupoEstadoResultados;
        public int? IdGrupoEstadoResultados
        {
            get { return _IdGrupoEstadoResultados; }
            set
            {
                SetProperty(ref _IdGrupoEstadoResultados, value);
            }
        }

        /// <summary>
        /// ExigirCantidadDecimalesItem and ProcesaProduccionIndirectamente are plain bools that
        /// start false. The setter enforces nothing on item quantities.
        /// </summary>
        private bool _ExigirCantidadDecimalesItem;
        public bool ExigirCantidadDecimalesItem
        {
            get { return _ExigirCantidadDecimalesItem; }
            set
            {
                SetProperty(ref _ExigirCantidadDecimalesItem, value);
            }
        }

        private bool _ProcesaProduccionIndirectamente;    
        public bool ProcesaProduccionIndirectamente
        {
            get { return _ProcesaProduccionIndirectamente; }
            set
            {
                SetProperty(ref _ProcesaProduccionIndirectamente, value);
            }
        }


        /// <summary>
        /// A nullable id with no matching related object in this class, unlike
        /// IdGrupoEstadoResultados, which has EvvaRex_GruposEstadoResultados below.
        /// </summary>
        private int? _IdGrupoTipoOperacion;
        public int? IdGrupoTipoOperacion
        {
            get { return _IdGrupoTipoOperacion; }
            set
            {
                SetProperty(ref _IdGrupoTipoOperacion, value);
            }
        }

        /// <summary>
        /// Holds the whole related object, not an id. Being virtual lets a derived type override
        /// both accessors. SQLite.Ignore keeps it out of sqlite-net's column mapping, so it must be
        /// filled by other means after a load.
        /// </summary>
        private EvvaRex_GruposEstadoResultados _EvvaRex_GruposEstadoResultados;
        [SQLite.Ignore]
        public virtual EvvaRex_GruposEstadoResultados EvvaRex_GruposEstadoResultados
        {
            get { return _EvvaRex_GruposEstadoResultados; }
            set
            {
                SetProperty(ref _EvvaRex_GruposEstadoResultados, value);
            }
        }

        /// <summary>
        /// The constructor gives this collection an empty instance. Replacing the instance goes
        /// through SetProperty, while Add or Remove raise CollectionChanged only on the instance
        /// they are called on, so a handler attached to an old collection hears nothing after a
        /// swap. Assigning null is accepted, and a later Add then throws NullReferenceException.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set
            {
                SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
            }
        }


        /// <summary>
        /// Same pattern as the collection above: ignored by sqlite-net, virtual, filled with an
        /// empty instance by the constructor, and replaceable through SetProperty.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<EvvaRex_Sedes_Parametros_x_Modulo> _EvvaRex_Sedes_Parametros_x_Modulo;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<EvvaRex_Sedes_Parametros_x_Modulo> EvvaRex_Sedes_Parametros_x_Modulo
        {
            get { return _EvvaRex_Sedes_Parametros_x_Modulo; }
            set
            {
                SetProperty(ref _EvvaRex_Sedes_Parametros_x_Modulo, value);
            }
        }

        /// <summary>
        /// Starts empty after construction. Entries added here are not written to storage by this
        /// class, because the property is ignored by sqlite-net.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Merlin_ParametrosEmpresa_x_Modulo> _Merlin_ParametrosEmpresa_x_Modulo;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<Merlin_ParametrosEmpresa_x_Modulo> Merlin_ParametrosEmpresa_x_Modulo
        {
            get { return _Merlin_ParametrosEmpresa_x_Modulo; }
            set
            {
                SetProperty(ref _Merlin_ParametrosEmpresa_x_Modulo, value);
            }
        }


        /// <summary>
        /// Another ignored collection. Reading Count right after construction gives 0 rather than
        /// throwing.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Merlin_LotesContabilizados_ParametrosModulos> _Merlin_LotesContabilizados_ParametrosModulos;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<Merlin_LotesContabilizados_ParametrosModulos> Merlin_LotesContabilizados_ParametrosModulos
        {
            get { return _Merlin_LotesContabilizados_ParametrosModulos; }
            set
            {
                SetProperty(ref _Merlin_LotesContabilizados_ParametrosModulos, value);
            }
        }

        /// <summary>
        /// Holds customization records separately from the DefaultHeaderBehavior and
        /// DefaultDetailBehavior strings. Adding entries here does not change those strings.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos_BehaviorsCustomization> _Merlin_Modulos_BehaviorsCustomization;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos_BehaviorsCustomization> Merlin_Modulos_BehaviorsCustomization
        {
            get { return _Merlin_Modulos_BehaviorsCustomization; }
            set
            {
                SetProperty(ref _Merlin_Modulos_BehaviorsCustomization, value);
            }
        }


        private Merlin_INV_TipoMovimiento _Merlin_INV_TipoMovimiento;
        /// <summary>
        /// Like EvvaRex_GruposEstadoResultados, this single related record is ignored by SQLite
        /// and starts out null.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento
        {
            get { return _Merlin_INV_TipoMovimiento; }
            set
            {
                SetProperty(ref _Merlin_INV_TipoMovimiento, value);
            }
        }


        /// <summary>
        /// Kept alongside the int IntNaturaleza. Neither one updates the other.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos_Naturaleza> _Merlin_Modulos_Naturaleza;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos_Naturaleza> Merlin_Modulos_Naturaleza
        {
            get { return _Merlin_Modulos_Naturaleza; }
            set
            {
                SetProperty(ref _Merlin_Modulos_Naturaleza, value);
            }
        }



        /// <summary>
        /// Print settings kept as related records, separate from the DocMgr_OnPrint_ scalar members
        /// above, which are not derived from this collection.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos_PrintingSettings> _Merlin_Modulos_PrintingSettings;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos_PrintingSettings> Merlin_Modulos_PrintingSettings
        {
            get { return _Merlin_Modulos_PrintingSettings; }
            set
            {
                SetProperty(ref _Merlin_Modulos_PrintingSettings, value);
            }
        }



        /// <summary>
        /// Empty after construction and ignored by sqlite-net, like the other related collections.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos_TiposregistrosReales> _Merlin_Modulos_TiposregistrosReales;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos_TiposregistrosReales> Merlin_Modulos_TiposregistrosReales
        {
            get { return _Merlin_Modulos_TiposregistrosReales; }
            set
            {
                SetProperty(ref _Merlin_Modulos_TiposregistrosReales, value);
            }
        }

        /// <summary>
        /// Kit component records are held here, separate from the nullable id
        /// IntIdMovimientoInvKit, which this collection does not set or read.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Kit_Componentes> _Merlin_Movimientos_Kit_Componentes;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Kit_Componentes> Merlin_Movimientos_Kit_Componentes
        {
            get { return _Merlin_Movimientos_Kit_Componentes; }
            set
            {
                SetProperty(ref _Merlin_Movimientos_Kit_Componentes, value);
            }
        }


        /// <summary>
        /// Its own empty collection, not a view over Merlin_Movimientos_Kit_Componentes above.
        /// Items added to one do not appear in the other.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades> _Merlin_Movimientos_Kit_Componentes_Novedades;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades> Merlin_Movimientos_Kit_Componentes_Novedades
        {
            get { return _Merlin_Movimientos_Kit_Componentes_Novedades; }
            set
            {
                SetProperty(ref _Merlin_Movimientos_Kit_Componentes_Novedades, value);
            }
        }


        /// <summary>
        /// A third single related record. The constructor does not assign it either, so it starts
        /// null and reads of its members need a null check.
        /// </summary>
        private Merlin_ConceptosTransaccionales_Tipos _Merlin_ConceptosTransaccionales_Tipos;
        [SQLite.Ignore]
        public virtual Merlin_ConceptosTransaccionales_Tipos Merlin_ConceptosTransaccionales_Tipos
        {
            get { return _Merlin_ConceptosTransaccionales_Tipos; }
            set
            {
                SetProperty(ref _Merlin_ConceptosTransaccionales_Tipos, value);
            }
        }

        #region "Propiedades Contables"

        /// <summary>
        /// The accounting collections from here on follow the same pattern: virtual, ignored by
        /// sqlite-net, and given an empty instance by the constructor.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_Detalle> _EvvaRex_Contabilidad_Detalle;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_Detalle> EvvaRex_Contabilidad_Detalle
        {
            get { return _EvvaRex_Contabilidad_Detalle; }
            set
            {
                SetProperty(ref _EvvaRex_Contabilidad_Detalle, value);
            }
        }


        /// <summary>
        /// Starts empty. Replacing it with another instance discards the reference to the old one
        /// held by this module.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_ClasificacionReglas> _EvvaRex_Contabilidad_ClasificacionReglas;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_ClasificacionReglas> EvvaRex_Contabilidad_ClasificacionReglas
        {
            get { return _EvvaRex_Contabilidad_ClasificacionReglas; }
            set
            {
                SetProperty(ref _EvvaRex_Contabilidad_ClasificacionReglas, value);
            }
        }



        /// <summary>
        /// Separate from EvvaRex_Contabilidad_ClasificacionReglas and
        /// EvvaRex_Contabilidad_ValidacionReglas. No item is shared or copied between them here.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_ReglasModulo> _EvvaRex_Contabilidad_ReglasModulo;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_ReglasModulo> EvvaRex_Contabilidad_ReglasModulo
        {
            get { return _EvvaRex_Contabilidad_ReglasModulo; }
            set
            {
                SetProperty(ref _EvvaRex_Contabilidad_ReglasModulo, value);
            }
        }



        /// <summary>
        /// Empty after construction. Adding templates affects only this module's instance.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_PostingTemplates> _EvvaRex_Contabilidad_PostingTemplates;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_PostingTemplates> EvvaRex_Contabilidad_PostingTemplates
        {
            get { return _EvvaRex_Contabilidad_PostingTemplates; }
            set
            {
                SetProperty(ref _EvvaRex_Contabilidad_PostingTemplates, value);
            }
        }


        /// <summary>
        /// This is the last collection the constructor initializes, and it begins empty like the
        /// rest.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_ValidacionReglas> _EvvaRex_Contabilidad_ValidacionReglas;
        [SQLite.Ignore]
        public virtual System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_ValidacionReglas> EvvaRex_Contabilidad_ValidacionReglas
        {
            get { return _EvvaRex_Contabilidad_ValidacionReglas; }
            set
            {
                SetProperty(ref _EvvaRex_Contabilidad_ValidacionReglas, value);
            }
        }


        #endregion "Propiedades Contables"


        #endregion

        #region "Contructor..."

        /// <summary>
        /// Each related collection is assigned through its property rather than its backing field,
        /// so every assignment goes through SetProperty like any later change would. After
        /// construction these fifteen collections are empty, never null, unless a caller later sets
        /// one to null. The two single related records, EvvaRex_GruposEstadoResultados and
        /// Merlin_INV_TipoMovimiento, get no value here and start out null.
        /// </summary>
        public Merlin_Modulos()
        {
            // Children is not in this list because its field initializer has already run before
            // this body starts. Each line creates a fresh empty collection, regardless of any
            // value a field initializer might have set.
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new System.Collections.ObjectModel.ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            this.EvvaRex_Sedes_Parametros_x_Modulo = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Sedes_Parametros_x_Modulo>();
            this.Merlin_ParametrosEmpresa_x_Modulo = new System.Collections.ObjectModel.ObservableCollection<Merlin_ParametrosEmpresa_x_Modulo>();
            this.Merlin_LotesContabilizados_ParametrosModulos = new System.Collections.ObjectModel.ObservableCollection<Merlin_LotesContabilizados_ParametrosModulos>();
            this.Merlin_Modulos_BehaviorsCustomization = new System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos_BehaviorsCustomization>();
            this.Merlin_Modulos_Naturaleza = new System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos_Naturaleza>();
            this.Merlin_Modulos_PrintingSettings = new System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos_PrintingSettings>();
            this.Merlin_Modulos_TiposregistrosReales = new System.Collections.ObjectModel.ObservableCollection<Merlin_Modulos_TiposregistrosReales>();
            this.Merlin_Movimientos_Kit_Componentes = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Kit_Componentes>();
            this.Merlin_Movimientos_Kit_Componentes_Novedades = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades>();
            this.EvvaRex_Contabilidad_Detalle = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_Detalle>();
            this.EvvaRex_Contabilidad_ClasificacionReglas = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_ClasificacionReglas>();
            this.EvvaRex_Contabilidad_ReglasModulo = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_ReglasModulo>();
            this.EvvaRex_Contabilidad_PostingTemplates = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_PostingTemplates>();
            this.EvvaRex_Contabilidad_ValidacionReglas = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Contabilidad_ValidacionReglas>();
        }

        #endregion
        /// <summary>
        /// This is declared after the constructor, but field defaults apply before the constructor
        /// body runs, so this int and IntIdTipoModuloReferencia both start at 0. The
        /// expression-bodied setter routes through SetProperty exactly like the block-bodied
        /// setters above.
        /// </summary>
        private int _IntEntraMovimientoInv;
        public int IntEntraMovimientoInv { get => _IntEntraMovimientoInv; set => SetProperty(ref _IntEntraMovimientoInv, value); }
        /// <summary>
        /// It carries no SQLite.Ignore, so sqlite-net maps it as a column like the other scalar
        /// properties. It is a non-nullable int, so 0 is its only "no value".
        /// </summary>
        private int _IntIdTipoModuloReferencia;
        public int IntIdTipoModuloReferencia { get => _IntIdTipoModuloReferencia; set => SetProperty(ref _IntIdTipoModuloReferencia, value); }
    }


}
