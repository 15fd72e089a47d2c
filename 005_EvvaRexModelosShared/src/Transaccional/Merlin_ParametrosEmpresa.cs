/*
 * Holds one company's parameter record as a bindable object and a sqlite-net row. Each of its 176
 * scalar settings pairs a private field with a property. Each such setter passes the field by
 * reference, the new value and nameof the property to SetProperty from BaseModel, and those
 * properties carry no attribute, so sqlite-net's default mapping applies to them. Navigation
 * references, child collections and the tagging members are marked [Ignore], so they stay out of
 * the table and are filled only by callers or the constructor. The constructor gives every
 * collection navigation an empty ObservableCollection, while single references stay null. Tagging
 * members key the record by IntIdEmpresa, describe it by StrRazonSocial and rebuild a fixed list
 * of seven tag groups on every read of TagGrupos.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;
using SQLite;
using System.Collections.ObjectModel;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    // Parámetros de la empresa matriz que se ejecuta el merlin
    public class Merlin_ParametrosEmpresa : BaseModel,IEtiquetable
    {
        #region Variables

                    
        /// <summary>
        /// Key of the record: KeyName names IntIdEmpresa and TagIdEntidad returns its value, so the
        /// tagging members identify the company through this field. As a non-nullable int it reads
        /// 0 on a freshly constructed instance until something assigns it.
        /// </summary>
        int _IntIdEmpresa;
               
        /// <summary>
        /// Read by DescripcionEntidad on each call, so the description follows the latest value; a
        /// null here gives a null description, and nothing substitutes a default.
        /// </summary>
        string _StrRazonSocial;
               
        /// <summary>
        /// Stored as free text with no format or length check in this class; IntDigitoVerificacion
        /// is a separate field and is not derived from this one here, so whoever sets them keeps
        /// the two consistent.
        /// </summary>
        string _StrNit;
               
        string _StrDireccion;
               
        string _Strtelefono;
               
        string _StrRepresentanteLegal;
               
        string _StrNitrepresentantelegal;
               
        /// <summary>
        /// Non-nullable DateTime, so an instance that was never assigned holds DateTime.MinValue
        /// rather than an empty value; nothing in this class stamps the current time when the
        /// object is created.
        /// </summary>
        DateTime _DatFechacrea;
               
        string _TipUsuarioCrea;
               
        /// <summary>
        /// The property over this field keeps the lower-case spelling bitCurrent, and nameof passes
        /// exactly that spelling to SetProperty, so anything that refers to it by name, including
        /// the mapped column, uses the lower-case form.
        /// </summary>
        bool _bitCurrent;
               
        bool _BitGenerarCobroAnticipado;
               
        /// <summary>
        /// Only a flag; BitProRateaFraccionDeMesDiasGracia, which shares part of its name, is a
        /// separate int that this flag does not gate anywhere in this class.
        /// </summary>
        bool _BitProRateaFraccionDeMes;
               
        /// <summary>
        /// Kept as plain text next to the Segu_Contextos reference; no code here copies one into
        /// the other, so assigning the reference leaves this string unchanged and the reverse holds
        /// too.
        /// </summary>
        string _StrContexto;
               
        bool _BitCobrarInteresFinancAnticipado;
               
        /// <summary>
        /// Nullable, so null can be told apart from 0: an unset number of days reads null, while an
        /// explicit zero reads 0. Callers check HasValue before doing arithmetic with it.
        /// </summary>
        int? _IntDiasGraciaAntesDeCorte;
               
        bool _BitPermitirContratosPreexistentes;
               
        /// <summary>
        /// IntListaPreciosPredeterminada further down is a separate int; this class neither
        /// compares nor links the two price-list values.
        /// </summary>
        int _IntIdListaPreciosSistema;
               
        /// <summary>
        /// A three-state flag: true, false or null. A test written as == true treats null the same
        /// as false, and GetValueOrDefault also yields false for null, so the null case disappears
        /// unless a caller checks it explicitly.
        /// </summary>
        bool? _BitPermiteModificarNitContrato;
               
        /// <summary>
        /// Both counts are nullable and stored independently; nothing here orders the suspension
        /// count against the definitive-cut count, so any pair, including equal values or two
        /// nulls, is accepted.
        /// </summary>
        int? _IntVencimientosParaSuspension;
               
        int? _IntVencimientosParaCorteDefinitivo;
               
        bool _BitPermitirAnularLotesContablesConfirmados;
               
        /// <summary>
        /// Identifiers such as this one are held as nullable decimal rather than int; null means no
        /// value assigned, and a caller matching it against an int key has to convert one side
        /// first.
        /// </summary>
        decimal? _NumIdEscenarioInterfaseContable;
               
        /// <summary>
        /// Stored separately from the Merlin_Monedas reference: setting one does not update the
        /// other, so a loaded reference and this id can disagree if only one of them is changed.
        /// </summary>
        int _IntIdMoneda;
               
        /// <summary>
        /// Email strings are stored without any format check in this class; null and empty text are
        /// both accepted by the setters.
        /// </summary>
        string _Stremail;
               
        string _StremailRepresentanteLegal;
               
        /// <summary>
        /// Nullable int rather than bool, so it can hold more than two states; the values it may
        /// take are not defined in this class.
        /// </summary>
        int? _IntRetenedorFuente;
               
        int? _IntRetenedorImpuestos;
               
        /// <summary>
        /// Nullable percentage stored exactly as given; the scale, for example 10 against 0.10, is
        /// not fixed by this class, and null means no rate was assigned.
        /// </summary>
        decimal? _NumPorcentajeRetencionImpuestos;
               
        bool? _BitEsDeclarante;
               
        /// <summary>
        /// Held apart from both the Merlin_INV_Bodegas1 single reference and the Merlin_INV_Bodegas
        /// collection; nothing here ties this value to either of them.
        /// </summary>
        int _IntIdBodega;
               
        /// <summary>
        /// The three commercial-discount flags are independent; BitPedirAutorizacionDsctoComercial
        /// can be true while BitPermiteDesctoComercial is false, since no setter clears or sets the
        /// others.
        /// </summary>
        bool _BitPermiteDesctoComercial;
               
        bool _BitPedirAutorizacionDsctoComercial;
               
        bool _BitPermiteFijarTasaDesctoComercialDuranteFactura;
               
        /// <summary>
        /// Non-nullable decimals, so an unset rate or minimum reads 0 rather than null; a value
        /// never configured and one configured as zero look the same to callers.
        /// </summary>
        decimal _NumTasaMaximaDesctoComercial;
               
        decimal _NumValorMinimoFraParaAplicarDsctoComercial;
               
        /// <summary>
        /// These six shorts hold lower and upper lengths for item, reference and barcode capture.
        /// Each setter stores its value alone, so this class does not keep a Min at or below its
        /// matching Max; a pair such as Min 8 and Max 4 is stored as is. Being short, each value is
        /// capped at 32767.
        /// </summary>
        short _NumCapturaItm_LongItemMin;
               
        short _NumCapturaItm_LongItemMax;
               
        short _NumCapturaItm_LongReferMin;
               
        short _NumCapturaItm_LongReferMax;
               
        short _NumCapturaItm_LongCbarrMin;
               
        short _NumCapturaItm_LongCbarrMax;
               
        bool _BitPermitirCambioPreciosEnVentas;
               
        bool _BitHabilitarEsquemaDeServiciosPublicos;
               
        /// <summary>
        /// Flag only; this class does not link it to IntIdPuc or to the Merlin_Contab_PucEncabezado
        /// reference.
        /// </summary>
        bool _BitVldCtasContabVsPucReglamentario;
               
        /// <summary>
        /// A short id, kept apart from the Merlin_Contab_PucEncabezado reference; its range of
        /// -32768 to 32767 is narrower than that of the int ids elsewhere in this class.
        /// </summary>
        short _IntIdPuc;
               
        bool _BitIgnorarBaseRetDevolVtas;
               
        bool _BitIgnorarBaseRetDevolCpras;
               
        bool _BitCalculoAutomRetVentas;
               
        bool _BitCalculoAutomRetCompras;
               
        bool _BitNoCalcImpuestosVentas;
               
        /// <summary>
        /// Nullable concept ids for sales and purchases; null means none is assigned for that side,
        /// which callers check before using either as a key.
        /// </summary>
        int? _IntIdConceptoTransaccionalVentas;
               
        int? _IntIdConceptoTransaccionalCompras;
               
        /// <summary>
        /// Declared bool, so it stores only true or false; the value is a flag, not an id.
        /// </summary>
        bool _IntidCapturaDocumentoReferenciaVentas;
               
        bool _BitCapturaReferenciaCliente;
               
        bool _BitActualizarPrecioPedidoEnRemision;
               
        bool _BitActualizarPrecioRemisionEnFactura;
               
        /// <summary>
        /// Text code stored next to the Merlin_Geo_Ubicaciones reference; the two are independent
        /// in this class.
        /// </summary>
        string _StrCodigoGeo;
               
        string _StrFax;
               
        /// <summary>
        /// The flag and the nullable currency id below are independent fields; setting the flag
        /// true neither requires nor fills IntIdMonedaChequear, which may still be null.
        /// </summary>
        bool _BitChequearTrmAlEntrar;
               
        int? _IntIdMonedaChequear;
               
        int _IntIdModeloCapturaPedidosVenta;
               
        decimal? _NumIdConceptoEmpaqueStandar;
               
        decimal? _NumIdEscenarioInterfaseContableNits;
               
        /// <summary>
        /// The automatic-coding flag does not change the digit counts that follow; they keep
        /// whatever was last assigned whether the flag is true or false.
        /// </summary>
        bool _BitCodificarAutomaticamente;
               
        /// <summary>
        /// Seven shorts give digit counts per coding level and their heritable parts. Each is
        /// stored on its own, so nothing here keeps a Heredables count at or below its level count
        /// or adds the levels into a total length.
        /// </summary>
        short _IntDigitosClase;
               
        short _IntDigitosClaseHeredables;
               
        short _IntDigitosLinea;
               
        short _IntDigitosLineaHeredables;
               
        short _IntDigitosGrupo;
               
        short _IntDigitosGrupoHeredables;
               
        short _IntDigitosReferencia;
               
        bool _BitManejarCodigosDeBarras;
               
        /// <summary>
        /// The compound-barcode settings from here on are independent fields; for example,
        /// ValorCantidad and ValorPrecio can both be true at once, since neither setter clears the
        /// other.
        /// </summary>
        string _StrCodBarrCmpto_Identificador;
               
        short _IntCodBarrCmpto_DigitosIdProducto;
               
        /// <summary>
        /// A short count of decimals with no bound applied in this class, so a negative value is
        /// stored as given.
        /// </summary>
        short _IntCodBarrCmpto_DecimalesValor;
               
        bool _BitCodBarrCmpto_ValorCantidad;
               
        bool _BitCodBarrCmpto_ValorPrecio;
               
        bool _BitCodBarrCmpto_DigitoVerifIncluido;
               
        /// <summary>
        /// Non-nullable, so an unset value reads DateTime.MinValue, which compares as older than
        /// any real date.
        /// </summary>
        DateTime _DatFechaCorroboraPrecios;
               
        /// <summary>
        /// The POS flags from here through the drawer-opening flag are plain bools that default to
        /// false, so on a new instance every one of them is off until set.
        /// </summary>
        bool _BitPOS_CerrarCajaConEsperas;
               
        bool _BitPOS_CambiarModoDevolucionAutom;
               
        bool _BitPOS_PreferenciasPorEstacion;
               
        bool _BitPOS_SupervisarDevolucion;
               
        bool _BitPOS_SupervisarCerrarfacturaEnProceso;
               
        bool _BitPOS_SupervisarCancelarFacturaEnProceso;
               
        bool _BitPOS_SupervisarDescuentos;
               
        bool _BitPOS_PermitirFacturasEnEspera;
               
        bool _BitPOS_RequiereTurno;
               
        bool _BitPOS_SupervisarDescarteProducto;
               
        bool _BitPOS_SupervisarAperturaCajon;
               
        bool _BitUsarModeloContableDerecaudo;
               
        string _StrRazonSocial2;
               
        /// <summary>
        /// Nullable short, so a stored digit of 0 differs from no digit at all, which reads null.
        /// </summary>
        short? _IntDigitoVerificacion;
               
        bool _BitDvAutomaticoTerceros;
               
        /// <summary>
        /// The OTBR flags and counts below are independent settings; enabling
        /// BitOTBR_HAbilitarLogistica does not switch on the authentication flags or the Mesa and
        /// Domicilio logistics flags further down.
        /// </summary>
        bool _BitOTBR_HAbilitarLogistica;
               
        bool _BitOTBR_AutenticarPedidos;
               
        bool _BitOTBR_AutenticarRemision;
               
        bool _BitOTBR_AutenticarFacturacion;
               
        /// <summary>
        /// A short whose allowed values are not defined in this class; the setter accepts any
        /// short.
        /// </summary>
        short _IntOTBR_QuickListOrder;
               
        short _IntOTBR_NivelesCapturaItem;
               
        /// <summary>
        /// Free text held as is; this class does not parse it.
        /// </summary>
        string _StrMetricaDemoraPedidos;
               
        /// <summary>
        /// The file-database name and the two flags after it are separate fields;
        /// BitBdArchivosExiste is not recomputed from the name here, so it reflects only what was
        /// last assigned.
        /// </summary>
        string _StrNombreBDatosArchivos;
               
        bool _BitBdArchivosExiste;
               
        bool _BitBdArchivosMerlin;
               
        /// <summary>
        /// Non-nullable decimal defaulting to 0, so a new instance suggests no tip until a rate is
        /// set; the scale of the rate is not fixed here.
        /// </summary>
        decimal _NumTasaPropinaSugerida;
               
        /// <summary>
        /// An int mode selector; the modes it stands for are not defined in this class, and the
        /// setter accepts any int.
        /// </summary>
        int _IntModoAproximarPropina;
               
        bool? _BitActividadesSimultaneas;
               
        decimal? _NumIdConceptoPropina;
               
        /// <summary>
        /// BitAsumirImpuestosObsequios and BitNoCalcularImpuestosSobreObsequios further down are
        /// separate flags; this class lets both be true together and derives neither from the
        /// other.
        /// </summary>
        bool _BitPermitirObsequios;
               
        bool _BitAsumirImpuestosObsequios;
               
        /// <summary>
        /// Nullable interval with no unit recorded in this class; null means no interval was set,
        /// which is distinct from 0.
        /// </summary>
        int? _NumTiempoEntreCitas;
               
        bool? _BitAvisarTiempoSuperado;
               
        /// <summary>
        /// Like bitCurrent, this field keeps a lower-case b, and the property name passed through
        /// nameof keeps it as well.
        /// </summary>
        bool? _bitPermitirIncumplirCitas;
               
        bool _Bit_TS_EmularEstacion;
               
        decimal? _NumIdConcepto_CreditosPOS;
               
        bool _BitPos_PermitirTraslados_a_CxC;
               
        /// <summary>
        /// Non-nullable int defaulting to 0; IntIdListaPreciosSistema above is stored independently
        /// of it.
        /// </summary>
        int _IntListaPreciosPredeterminada;
               
        bool _BitPermitirCrearCitasFechasAnteriores;
               
        string _StrListaDescartesNombretercero;
               
        /// <summary>
        /// Stored as text, so leading zeros in a code are kept, which a numeric type would drop.
        /// </summary>
        string _StrCodigoEAN;
               
        string _StrCodRecaudoModoIdentificar;
               
        bool _BitPosSupervisarCambioPrecio;
               
        bool _BitCapturaCentrosDeCostos;
               
        bool _BitCapturaUnidadesDeNegocio;
               
        /// <summary>
        /// Declared int although its name carries the Bit prefix, so it holds a count rather than a
        /// flag.
        /// </summary>
        int _BitProRateaFraccionDeMesDiasGracia;
               
        /// <summary>
        /// The global-rate flag, the nullable concept id and the nullable rate are three
        /// independent fields; turning the flag on leaves the other two null until they are
        /// assigned.
        /// </summary>
        bool _BitUsarTasaInteresGlobal;
               
        decimal? _NumIdConceptoInteresGlobal;
               
        decimal? _NumTasaInteresMoraGlobal;
               
        bool _BitHabilitarFechaRecargo;
               
        /// <summary>
        /// Two short mode selectors whose values are not defined in this class; any short is stored
        /// as given.
        /// </summary>
        short _IntModoRecargo;
               
        short _IntBaseAplicableIntereseDeMora;
               
        bool _BitCorteAlVencimiento;
               
        int _IntOTBR_NumPromedioPersonasXMesa;
               
        bool _BitPermitirVehiculos;
               
        /// <summary>
        /// Stored independently of BitPermitirVehiculos; this class allows it to be true while
        /// vehicles are not permitted.
        /// </summary>
        bool _BitRecordarUltimoVehiculo;
               
        bool _BitLiquidarFletesAutomaticamente;
               
        /// <summary>
        /// A short day count; nothing here requires it to be positive, so 0 or a negative value is
        /// stored as given.
        /// </summary>
        short _NumDiasCicloNomina;
               
        /// <summary>
        /// The minimum and maximum times for shift registration and extra hours are stored
        /// separately; this class neither keeps NumTiempoMinimoHorasExtras at or below
        /// NumTiempoMaximoHorasExtras nor records their unit.
        /// </summary>
        int _NumTiempoMinimoRegistroTurno;
               
        int _NumTiempoMinimoHorasExtras;
               
        int _NumValorFAR;
               
        string _StrMetricaEventos;
               
        int _NumTiempoMaximoHorasExtras;
               
        /// <summary>
        /// The identifier contains an accented á, and nameof passes the accented spelling to
        /// SetProperty; any code or column that refers to it by name must use the same character.
        /// </summary>
        string _StrSeparadorMensajesAutomáticos;
               
        /// <summary>
        /// Unit-of-measure id stored apart from the Merlin_UnidadesDeMedida reference; changing
        /// either one leaves the other as it was.
        /// </summary>
        int _IntIdUM_ControlDeAcceso;
               
        /// <summary>
        /// Int id with no matching navigation reference in this class.
        /// </summary>
        int _NumIdSubConceptoNomina_HoraHordinaria_ControlDeAcceso;
               
        /// <summary>
        /// Held apart from the Merlin_nm_MetodosAsignacionTurnos reference, which this class
        /// neither loads from nor updates with the id.
        /// </summary>
        int _IntIdMetodoAsignacionTurnos;
               
        /// <summary>
        /// A non-nullable int day count that defaults to 0; nothing here bounds it to the days of a
        /// calendar month.
        /// </summary>
        int _IntNumeroDiasMes;
               
        short _NumDiasLiquidarNominaAntes;
               
        /// <summary>
        /// The item count and month span for the quick list are shorts with no bounds applied; 0 is
        /// stored like any other value.
        /// </summary>
        short _IntOTBR_QuickList_NumeroItems;
               
        short _IntOTBR_QuickList_NumeroMesesEstadistica;
               
        /// <summary>
        /// The start and end of the bar schedule are shorts, with the bool MismoDiaHasta beside
        /// them; this class does not compare Desde with Hasta, so an end below the start is stored
        /// as given.
        /// </summary>
        short _IntOTBR_HorarioBar_Desde;
               
        /// <summary>
        /// The property over this field is spelled IntOTBR_HorarioBAr_Hasta, with a capital A, and
        /// nameof passes that exact spelling.
        /// </summary>
        short _IntOTBR_HorarioBAr_Hasta;
               
        /// <summary>
        /// Declared bool, so it holds a flag despite the Int prefix.
        /// </summary>
        bool _IntOTBR_HorarioBar_MismoDiaHasta;
               
        bool _BitOtbrAutoServicio;
               
        /// <summary>
        /// The maximum and current self-service turns are two shorts set independently; nothing
        /// here keeps the current turn at or below the maximum or wraps it back once it passes the
        /// maximum.
        /// </summary>
        short _IntOtbrAutoServicioTurnoMaximo;
               
        short _IntOtbrAutoServicioTurnoActual;
               
        /// <summary>
        /// Nullable decimal id; null means no third party is set for self-service.
        /// </summary>
        decimal? _NumOtbrAutoServicioIdtercero;
               
        /// <summary>
        /// Nullable int id with no navigation reference held in this class.
        /// </summary>
        int? _IntIdPlantillaTurnoAsociada;
               
        decimal? _NumIdConceptoDescuentoPieFac;
               
        /// <summary>
        /// Nullable, unlike the other BitPOS_Supervisar flags, which are plain bool; null here is a
        /// third state those flags cannot take.
        /// </summary>
        bool? _BitPOS_SupervisarTrasladoCxC;
               
        bool _BitOTBR_Logistica_Mesa;
               
        bool _BitOTBR_Logistica_Domicilio;
               
        /// <summary>
        /// An int proportion whose scale is not fixed in this class.
        /// </summary>
        int _IntNm_ProporcionTiempo_In_Out;
               
        int _NumRegistrosDia;
               
        int _NumCiclosArrastrar;
               
        /// <summary>
        /// Four rounding fractions, for start and end times before and after; each is set alone,
        /// and none is checked against the others or for sign.
        /// </summary>
        int _NumFraccionTiempoIniRedondearPre;
               
        int _NumFraccionTiempoIniRedondearPos;
               
        int _NumFraccionTiempoFinRedondearPre;
               
        int _NumFraccionTiempoFinRedondearPos;
               
        decimal? _NumIdConceptoOperario;
               
        bool _BitLogisticaTallerSimple;
               
        bool _BitHabilitarPlantillaSmsTodosTerceros;
               
        bool _BitNoCalcularImpuestosSobreObsequios;
               
        /// <summary>
        /// The minimum and maximum surcharge times are separate ints; this class does not order
        /// them.
        /// </summary>
        int _NumTiempoMinimoRecargos;
               
        int _NumTiempoMaximoRecargos;
               
        /// <summary>
        /// Nullable short id stored apart from the Merlin_Terceros_Tipos_De_Identificacion
        /// reference, which it does not load.
        /// </summary>
        short? _IntIdTipoIdentificacion;

        /// <summary>
        /// The navigation fields start here. The constructor fills every collection field with an
        /// empty ObservableCollection, while single-reference fields such as the next one remain
        /// null until assigned.
        /// </summary>
        ObservableCollection<Merlin_Contratos> _Merlin_Contratos;

        Merlin_Geo_Ubicaciones _Merlin_Geo_Ubicaciones;

        ObservableCollection<Merlin_INV_Bodegas> _Merlin_INV_Bodegas;

        /// <summary>
        /// A second Merlin_INV_Bodegas member beside the collection field above; the collection and
        /// this single item are unrelated in this class.
        /// </summary>
        Merlin_INV_Bodegas _Merlin_INV_Bodegas1;

        ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;

        Merlin_nm_MetodosAsignacionTurnos _Merlin_nm_MetodosAsignacionTurnos;

        Merlin_Terceros_Tipos_De_Identificacion _Merlin_Terceros_Tipos_De_Identificacion;

        Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida;

        ObservableCollection<Merlin_ParametrosEmpresa_Tipos_de_retencion> _Merlin_ParametrosEmpresa_Tipos_de_retencion;

        ObservableCollection<Merlin_TiposDocumentos> _Merlin_TiposDocumentos;

        Merlin_Monedas _Merlin_Monedas;

        Merlin_Contab_PucEncabezado _Merlin_Contab_PucEncabezado;

        ObservableCollection<Merlin_Movimientos_Kit_Componentes> _Merlin_Movimientos_Kit_Componentes;

        ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades> _Merlin_Movimientos_Kit_Componentes_Novedades;

        /// <summary>
        /// Two references of the same type; which one pairs with IntIdConceptoTransaccionalVentas
        /// and which with IntIdConceptoTransaccionalCompras is not defined by this class, and
        /// neither is kept in step with an id.
        /// </summary>
        Merlin_ConceptosTransaccionales _Merlin_ConceptosTransaccionales;

        Merlin_ConceptosTransaccionales _Merlin_ConceptosTransaccionales1;

        ObservableCollection<Merlin_Citas_Encabezado> _Merlin_Citas_Encabezado;

        Segu_Contextos _Segu_Contextos;

        ObservableCollection<Merlin_ParametrosEmpresa_Denominaciones> _Merlin_ParametrosEmpresa_Denominaciones;

        ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;
        #endregion
        #region Propiedades 
        
        
        /// <summary>
        /// Scalar properties carry no attribute, so under sqlite-net's default mapping the property
        /// name becomes the column name; renaming one changes the column it reads and writes.
        /// </summary>
        public int IntIdEmpresa
        {
            get { return _IntIdEmpresa; }
            // Every scalar setter in this class has this shape: the backing field by reference,
            // the new value and nameof the property, so the name handed to SetProperty follows any
            // rename of the property.
            set { SetProperty(ref _IntIdEmpresa, value, nameof(IntIdEmpresa)); }
        }                
                
        public string StrRazonSocial
        {
            get { return _StrRazonSocial; }
            // DescripcionEntidad reads this property directly, so the next read of the description
            // sees a change made here without any extra step.
            set { SetProperty(ref _StrRazonSocial, value, nameof(StrRazonSocial)); }
        }                
                
        public string StrNit
        {
            get { return _StrNit; }
            set { SetProperty(ref _StrNit, value, nameof(StrNit)); }
        }                
                
        public string StrDireccion
        {
            get { return _StrDireccion; }
            set { SetProperty(ref _StrDireccion, value, nameof(StrDireccion)); }
        }                
                
        public string Strtelefono
        {
            get { return _Strtelefono; }
            set { SetProperty(ref _Strtelefono, value, nameof(Strtelefono)); }
        }                
                
        public string StrRepresentanteLegal
        {
            get { return _StrRepresentanteLegal; }
            set { SetProperty(ref _StrRepresentanteLegal, value, nameof(StrRepresentanteLegal)); }
        }                
                
        public string StrNitrepresentantelegal
        {
            get { return _StrNitrepresentantelegal; }
            set { SetProperty(ref _StrNitrepresentantelegal, value, nameof(StrNitrepresentantelegal)); }
        }                
                
        public DateTime DatFechacrea
        {
            get { return _DatFechacrea; }
            set { SetProperty(ref _DatFechacrea, value, nameof(DatFechacrea)); }
        }                
                
        public string TipUsuarioCrea
        {
            get { return _TipUsuarioCrea; }
            set { SetProperty(ref _TipUsuarioCrea, value, nameof(TipUsuarioCrea)); }
        }                
                
        public bool bitCurrent
        {
            get { return _bitCurrent; }
            set { SetProperty(ref _bitCurrent, value, nameof(bitCurrent)); }
        }                
                
        public bool BitGenerarCobroAnticipado
        {
            get { return _BitGenerarCobroAnticipado; }
            set { SetProperty(ref _BitGenerarCobroAnticipado, value, nameof(BitGenerarCobroAnticipado)); }
        }                
                
        public bool BitProRateaFraccionDeMes
        {
            get { return _BitProRateaFraccionDeMes; }
            set { SetProperty(ref _BitProRateaFraccionDeMes, value, nameof(BitProRateaFraccionDeMes)); }
        }                
                
        public string StrContexto
        {
            get { return _StrContexto; }
            set { SetProperty(ref _StrContexto, value, nameof(StrContexto)); }
        }                
                
        public bool BitCobrarInteresFinancAnticipado
        {
            get { return _BitCobrarInteresFinancAnticipado; }
            set { SetProperty(ref _BitCobrarInteresFinancAnticipado, value, nameof(BitCobrarInteresFinancAnticipado)); }
        }                
                
        /// <summary>
        /// The getter returns the nullable as stored and supplies no default, so callers read
        /// HasValue before using Value.
        /// </summary>
        public int? IntDiasGraciaAntesDeCorte
        {
            get { return _IntDiasGraciaAntesDeCorte; }
            set { SetProperty(ref _IntDiasGraciaAntesDeCorte, value, nameof(IntDiasGraciaAntesDeCorte)); }
        }                
                
        public bool BitPermitirContratosPreexistentes
        {
            get { return _BitPermitirContratosPreexistentes; }
            set { SetProperty(ref _BitPermitirContratosPreexistentes, value, nameof(BitPermitirContratosPreexistentes)); }
        }                
                
        public int IntIdListaPreciosSistema
        {
            get { return _IntIdListaPreciosSistema; }
            set { SetProperty(ref _IntIdListaPreciosSistema, value, nameof(IntIdListaPreciosSistema)); }
        }                
                
        public bool? BitPermiteModificarNitContrato
        {
            get { return _BitPermiteModificarNitContrato; }
            set { SetProperty(ref _BitPermiteModificarNitContrato, value, nameof(BitPermiteModificarNitContrato)); }
        }                
                
        public int? IntVencimientosParaSuspension
        {
            get { return _IntVencimientosParaSuspension; }
            set { SetProperty(ref _IntVencimientosParaSuspension, value, nameof(IntVencimientosParaSuspension)); }
        }                
                
        public int? IntVencimientosParaCorteDefinitivo
        {
            get { return _IntVencimientosParaCorteDefinitivo; }
            set { SetProperty(ref _IntVencimientosParaCorteDefinitivo, value, nameof(IntVencimientosParaCorteDefinitivo)); }
        }                
                
        public bool BitPermitirAnularLotesContablesConfirmados
        {
            get { return _BitPermitirAnularLotesContablesConfirmados; }
            set { SetProperty(ref _BitPermitirAnularLotesContablesConfirmados, value, nameof(BitPermitirAnularLotesContablesConfirmados)); }
        }                
                
        public decimal? NumIdEscenarioInterfaseContable
        {
            get { return _NumIdEscenarioInterfaseContable; }
            set { SetProperty(ref _NumIdEscenarioInterfaseContable, value, nameof(NumIdEscenarioInterfaseContable)); }
        }                
                
        public int IntIdMoneda
        {
            get { return _IntIdMoneda; }
            set { SetProperty(ref _IntIdMoneda, value, nameof(IntIdMoneda)); }
        }                
                
        public string Stremail
        {
            get { return _Stremail; }
            set { SetProperty(ref _Stremail, value, nameof(Stremail)); }
        }                
                
        public string StremailRepresentanteLegal
        {
            get { return _StremailRepresentanteLegal; }
            set { SetProperty(ref _StremailRepresentanteLegal, value, nameof(StremailRepresentanteLegal)); }
        }                
                
        public int? IntRetenedorFuente
        {
            get { return _IntRetenedorFuente; }
            set { SetProperty(ref _IntRetenedorFuente, value, nameof(IntRetenedorFuente)); }
        }                
                
        public int? IntRetenedorImpuestos
        {
            get { return _IntRetenedorImpuestos; }
            set { SetProperty(ref _IntRetenedorImpuestos, value, nameof(IntRetenedorImpuestos)); }
        }                
                
        public decimal? NumPorcentajeRetencionImpuestos
        {
            get { return _NumPorcentajeRetencionImpuestos; }
            set { SetProperty(ref _NumPorcentajeRetencionImpuestos, value, nameof(NumPorcentajeRetencionImpuestos)); }
        }                
                
        public bool? BitEsDeclarante
        {
            get { return _BitEsDeclarante; }
            set { SetProperty(ref _BitEsDeclarante, value, nameof(BitEsDeclarante)); }
        }                
                
        public int IntIdBodega
        {
            get { return _IntIdBodega; }
            set { SetProperty(ref _IntIdBodega, value, nameof(IntIdBodega)); }
        }                
                
        public bool BitPermiteDesctoComercial
        {
            get { return _BitPermiteDesctoComercial; }
            set { SetProperty(ref _BitPermiteDesctoComercial, value, nameof(BitPermiteDesctoComercial)); }
        }                
                
        public bool BitPedirAutorizacionDsctoComercial
        {
            get { return _BitPedirAutorizacionDsctoComercial; }
            set { SetProperty(ref _BitPedirAutorizacionDsctoComercial, value, nameof(BitPedirAutorizacionDsctoComercial)); }
        }                
                
        public bool BitPermiteFijarTasaDesctoComercialDuranteFactura
        {
            get { return _BitPermiteFijarTasaDesctoComercialDuranteFactura; }
            set { SetProperty(ref _BitPermiteFijarTasaDesctoComercialDuranteFactura, value, nameof(BitPermiteFijarTasaDesctoComercialDuranteFactura)); }
        }                
                
        public decimal NumTasaMaximaDesctoComercial
        {
            get { return _NumTasaMaximaDesctoComercial; }
            set { SetProperty(ref _NumTasaMaximaDesctoComercial, value, nameof(NumTasaMaximaDesctoComercial)); }
        }                
                
        public decimal NumValorMinimoFraParaAplicarDsctoComercial
        {
            get { return _NumValorMinimoFraParaAplicarDsctoComercial; }
            set { SetProperty(ref _NumValorMinimoFraParaAplicarDsctoComercial, value, nameof(NumValorMinimoFraParaAplicarDsctoComercial)); }
        }                
                
        public short NumCapturaItm_LongItemMin
        {
            get { return _NumCapturaItm_LongItemMin; }
            set { SetProperty(ref _NumCapturaItm_LongItemMin, value, nameof(NumCapturaItm_LongItemMin)); }
        }                
                
        public short NumCapturaItm_LongItemMax
        {
            get { return _NumCapturaItm_LongItemMax; }
            set { SetProperty(ref _NumCapturaItm_LongItemMax, value, nameof(NumCapturaItm_LongItemMax)); }
        }                
                
        public short NumCapturaItm_LongReferMin
        {
            get { return _NumCapturaItm_LongReferMin; }
            set { SetProperty(ref _NumCapturaItm_LongReferMin, value, nameof(NumCapturaItm_LongReferMin)); }
        }                
                
        public short NumCapturaItm_LongReferMax
        {
            get { return _NumCapturaItm_LongReferMax; }
            set { SetProperty(ref _NumCapturaItm_LongReferMax, value, nameof(NumCapturaItm_LongReferMax)); }
        }                
                
        public short NumCapturaItm_LongCbarrMin
        {
            get { return _NumCapturaItm_LongCbarrMin; }
            set { SetProperty(ref _NumCapturaItm_LongCbarrMin, value, nameof(NumCapturaItm_LongCbarrMin)); }
        }                
                
        public short NumCapturaItm_LongCbarrMax
        {
            get { return _NumCapturaItm_LongCbarrMax; }
            set { SetProperty(ref _NumCapturaItm_LongCbarrMax, value, nameof(NumCapturaItm_LongCbarrMax)); }
        }                
                
        public bool BitPermitirCambioPreciosEnVentas
        {
            get { return _BitPermitirCambioPreciosEnVentas; }
            set { SetProperty(ref _BitPermitirCambioPreciosEnVentas, value, nameof(BitPermitirCambioPreciosEnVentas)); }
        }                
                
        public bool BitHabilitarEsquemaDeServiciosPublicos
        {
            get { return _BitHabilitarEsquemaDeServiciosPublicos; }
            set { SetProperty(ref _BitHabilitarEsquemaDeServiciosPublicos, value, nameof(BitHabilitarEsquemaDeServiciosPublicos)); }
        }                
                
        public bool BitVldCtasContabVsPucReglamentario
        {
            get { return _BitVldCtasContabVsPucReglamentario; }
            set { SetProperty(ref _BitVldCtasContabVsPucReglamentario, value, nameof(BitVldCtasContabVsPucReglamentario)); }
        }                
                
        public short IntIdPuc
        {
            get { return _IntIdPuc; }
            set { SetProperty(ref _IntIdPuc, value, nameof(IntIdPuc)); }
        }                
                
        public bool BitIgnorarBaseRetDevolVtas
        {
            get { return _BitIgnorarBaseRetDevolVtas; }
            set { SetProperty(ref _BitIgnorarBaseRetDevolVtas, value, nameof(BitIgnorarBaseRetDevolVtas)); }
        }                
                
        public bool BitIgnorarBaseRetDevolCpras
        {
            get { return _BitIgnorarBaseRetDevolCpras; }
            set { SetProperty(ref _BitIgnorarBaseRetDevolCpras, value, nameof(BitIgnorarBaseRetDevolCpras)); }
        }                
                
        public bool BitCalculoAutomRetVentas
        {
            get { return _BitCalculoAutomRetVentas; }
            set { SetProperty(ref _BitCalculoAutomRetVentas, value, nameof(BitCalculoAutomRetVentas)); }
        }                
                
        public bool BitCalculoAutomRetCompras
        {
            get { return _BitCalculoAutomRetCompras; }
            set { SetProperty(ref _BitCalculoAutomRetCompras, value, nameof(BitCalculoAutomRetCompras)); }
        }                
                
        public bool BitNoCalcImpuestosVentas
        {
            get { return _BitNoCalcImpuestosVentas; }
            set { SetProperty(ref _BitNoCalcImpuestosVentas, value, nameof(BitNoCalcImpuestosVentas)); }
        }                
                
        public int? IntIdConceptoTransaccionalVentas
        {
            get { return _IntIdConceptoTransaccionalVentas; }
            set { SetProperty(ref _IntIdConceptoTransaccionalVentas, value, nameof(IntIdConceptoTransaccionalVentas)); }
        }                
                
        public int? IntIdConceptoTransaccionalCompras
        {
            get { return _IntIdConceptoTransaccionalCompras; }
            set { SetProperty(ref _IntIdConceptoTransaccionalCompras, value, nameof(IntIdConceptoTransaccionalCompras)); }
        }                
                
        /// <summary>
        /// Callers reading this property get a bool, so code that expects an id from it will not
        /// compile against this type.
        /// </summary>
        public bool IntidCapturaDocumentoReferenciaVentas
        {
            get { return _IntidCapturaDocumentoReferenciaVentas; }
            set { SetProperty(ref _IntidCapturaDocumentoReferenciaVentas, value, nameof(IntidCapturaDocumentoReferenciaVentas)); }
        }                
                
        public bool BitCapturaReferenciaCliente
        {
            get { return _BitCapturaReferenciaCliente; }
            set { SetProperty(ref _BitCapturaReferenciaCliente, value, nameof(BitCapturaReferenciaCliente)); }
        }                
                
        public bool BitActualizarPrecioPedidoEnRemision
        {
            get { return _BitActualizarPrecioPedidoEnRemision; }
            set { SetProperty(ref _BitActualizarPrecioPedidoEnRemision, value, nameof(BitActualizarPrecioPedidoEnRemision)); }
        }                
                
        public bool BitActualizarPrecioRemisionEnFactura
        {
            get { return _BitActualizarPrecioRemisionEnFactura; }
            set { SetProperty(ref _BitActualizarPrecioRemisionEnFactura, value, nameof(BitActualizarPrecioRemisionEnFactura)); }
        }                
                
        public string StrCodigoGeo
        {
            get { return _StrCodigoGeo; }
            set { SetProperty(ref _StrCodigoGeo, value, nameof(StrCodigoGeo)); }
        }                
                
        public string StrFax
        {
            get { return _StrFax; }
            set { SetProperty(ref _StrFax, value, nameof(StrFax)); }
        }                
                
        public bool BitChequearTrmAlEntrar
        {
            get { return _BitChequearTrmAlEntrar; }
            set { SetProperty(ref _BitChequearTrmAlEntrar, value, nameof(BitChequearTrmAlEntrar)); }
        }                
                
        public int? IntIdMonedaChequear
        {
            get { return _IntIdMonedaChequear; }
            set { SetProperty(ref _IntIdMonedaChequear, value, nameof(IntIdMonedaChequear)); }
        }                
                
        public int IntIdModeloCapturaPedidosVenta
        {
            get { return _IntIdModeloCapturaPedidosVenta; }
            set { SetProperty(ref _IntIdModeloCapturaPedidosVenta, value, nameof(IntIdModeloCapturaPedidosVenta)); }
        }                
                
        public decimal? NumIdConceptoEmpaqueStandar
        {
            get { return _NumIdConceptoEmpaqueStandar; }
            set { SetProperty(ref _NumIdConceptoEmpaqueStandar, value, nameof(NumIdConceptoEmpaqueStandar)); }
        }                
                
        public decimal? NumIdEscenarioInterfaseContableNits
        {
            get { return _NumIdEscenarioInterfaseContableNits; }
            set { SetProperty(ref _NumIdEscenarioInterfaseContableNits, value, nameof(NumIdEscenarioInterfaseContableNits)); }
        }                
                
        public bool BitCodificarAutomaticamente
        {
            get { return _BitCodificarAutomaticamente; }
            set { SetProperty(ref _BitCodificarAutomaticamente, value, nameof(BitCodificarAutomaticamente)); }
        }                
                
        public short IntDigitosClase
        {
            get { return _IntDigitosClase; }
            set { SetProperty(ref _IntDigitosClase, value, nameof(IntDigitosClase)); }
        }                
                
        public short IntDigitosClaseHeredables
        {
            get { return _IntDigitosClaseHeredables; }
            set { SetProperty(ref _IntDigitosClaseHeredables, value, nameof(IntDigitosClaseHeredables)); }
        }                
                
        public short IntDigitosLinea
        {
            get { return _IntDigitosLinea; }
            set { SetProperty(ref _IntDigitosLinea, value, nameof(IntDigitosLinea)); }
        }                
                
        public short IntDigitosLineaHeredables
        {
            get { return _IntDigitosLineaHeredables; }
            set { SetProperty(ref _IntDigitosLineaHeredables, value, nameof(IntDigitosLineaHeredables)); }
        }                
                
        public short IntDigitosGrupo
        {
            get { return _IntDigitosGrupo; }
            set { SetProperty(ref _IntDigitosGrupo, value, nameof(IntDigitosGrupo)); }
        }                
                
        public short IntDigitosGrupoHeredables
        {
            get { return _IntDigitosGrupoHeredables; }
            set { SetProperty(ref _IntDigitosGrupoHeredables, value, nameof(IntDigitosGrupoHeredables)); }
        }                
                
        public short IntDigitosReferencia
        {
            get { return _IntDigitosReferencia; }
            set { SetProperty(ref _IntDigitosReferencia, value, nameof(IntDigitosReferencia)); }
        }                
                
        public bool BitManejarCodigosDeBarras
        {
            get { return _BitManejarCodigosDeBarras; }
            set { SetProperty(ref _BitManejarCodigosDeBarras, value, nameof(BitManejarCodigosDeBarras)); }
        }                
                
        public string StrCodBarrCmpto_Identificador
        {
            get { return _StrCodBarrCmpto_Identificador; }
            set { SetProperty(ref _StrCodBarrCmpto_Identificador, value, nameof(StrCodBarrCmpto_Identificador)); }
        }                
                
        public short IntCodBarrCmpto_DigitosIdProducto
        {
            get { return _IntCodBarrCmpto_DigitosIdProducto; }
            set { SetProperty(ref _IntCodBarrCmpto_DigitosIdProducto, value, nameof(IntCodBarrCmpto_DigitosIdProducto)); }
        }                
                
        public short IntCodBarrCmpto_DecimalesValor
        {
            get { return _IntCodBarrCmpto_DecimalesValor; }
            set { SetProperty(ref _IntCodBarrCmpto_DecimalesValor, value, nameof(IntCodBarrCmpto_DecimalesValor)); }
        }                
                
        public bool BitCodBarrCmpto_ValorCantidad
        {
            get { return _BitCodBarrCmpto_ValorCantidad; }
            set { SetProperty(ref _BitCodBarrCmpto_ValorCantidad, value, nameof(BitCodBarrCmpto_ValorCantidad)); }
        }                
                
        public bool BitCodBarrCmpto_ValorPrecio
        {
            get { return _BitCodBarrCmpto_ValorPrecio; }
            set { SetProperty(ref _BitCodBarrCmpto_ValorPrecio, value, nameof(BitCodBarrCmpto_ValorPrecio)); }
        }                
                
        public bool BitCodBarrCmpto_DigitoVerifIncluido
        {
            get { return _BitCodBarrCmpto_DigitoVerifIncluido; }
            set { SetProperty(ref _BitCodBarrCmpto_DigitoVerifIncluido, value, nameof(BitCodBarrCmpto_DigitoVerifIncluido)); }
        }                
                
        public DateTime DatFechaCorroboraPrecios
        {
            get { return _DatFechaCorroboraPrecios; }
            set { SetProperty(ref _DatFechaCorroboraPrecios, value, nameof(DatFechaCorroboraPrecios)); }
        }                
                
        public bool BitPOS_CerrarCajaConEsperas
        {
            get { return _BitPOS_CerrarCajaConEsperas; }
            set { SetProperty(ref _BitPOS_CerrarCajaConEsperas, value, nameof(BitPOS_CerrarCajaConEsperas)); }
        }                
                
        public bool BitPOS_CambiarModoDevolucionAutom
        {
            get { return _BitPOS_CambiarModoDevolucionAutom; }
            set { SetProperty(ref _BitPOS_CambiarModoDevolucionAutom, value, nameof(BitPOS_CambiarModoDevolucionAutom)); }
        }                
                
        public bool BitPOS_PreferenciasPorEstacion
        {
            get { return _BitPOS_PreferenciasPorEstacion; }
            set { SetProperty(ref _BitPOS_PreferenciasPorEstacion, value, nameof(BitPOS_PreferenciasPorEstacion)); }
        }                
                
        public bool BitPOS_SupervisarDevolucion
        {
            get { return _BitPOS_SupervisarDevolucion; }
            set { SetProperty(ref _BitPOS_SupervisarDevolucion, value, nameof(BitPOS_SupervisarDevolucion)); }
        }                
                
        public bool BitPOS_SupervisarCerrarfacturaEnProceso
        {
            get { return _BitPOS_SupervisarCerrarfacturaEnProceso; }
            set { SetProperty(ref _BitPOS_SupervisarCerrarfacturaEnProceso, value, nameof(BitPOS_SupervisarCerrarfacturaEnProceso)); }
        }                
                
        public bool BitPOS_SupervisarCancelarFacturaEnProceso
        {
            get { return _BitPOS_SupervisarCancelarFacturaEnProceso; }
            set { SetProperty(ref _BitPOS_SupervisarCancelarFacturaEnProceso, value, nameof(BitPOS_SupervisarCancelarFacturaEnProceso)); }
        }                
                
        public bool BitPOS_SupervisarDescuentos
        {
            get { return _BitPOS_SupervisarDescuentos; }
            set { SetProperty(ref _BitPOS_SupervisarDescuentos, value, nameof(BitPOS_SupervisarDescuentos)); }
        }                
                
        public bool BitPOS_PermitirFacturasEnEspera
        {
            get { return _BitPOS_PermitirFacturasEnEspera; }
            set { SetProperty(ref _BitPOS_PermitirFacturasEnEspera, value, nameof(BitPOS_PermitirFacturasEnEspera)); }
        }                
                
        public bool BitPOS_RequiereTurno
        {
            get { return _BitPOS_RequiereTurno; }
            set { SetProperty(ref _BitPOS_RequiereTurno, value, nameof(BitPOS_RequiereTurno)); }
        }                
                
        public bool BitPOS_SupervisarDescarteProducto
        {
            get { return _BitPOS_SupervisarDescarteProducto; }
            set { SetProperty(ref _BitPOS_SupervisarDescarteProducto, value, nameof(BitPOS_SupervisarDescarteProducto)); }
        }                
                
        public bool BitPOS_SupervisarAperturaCajon
        {
            get { return _BitPOS_SupervisarAperturaCajon; }
            set { SetProperty(ref _BitPOS_SupervisarAperturaCajon, value, nameof(BitPOS_SupervisarAperturaCajon)); }
        }                
                
        public bool BitUsarModeloContableDerecaudo
        {
            get { return _BitUsarModeloContableDerecaudo; }
            set { SetProperty(ref _BitUsarModeloContableDerecaudo, value, nameof(BitUsarModeloContableDerecaudo)); }
        }                
                
        public string StrRazonSocial2
        {
            get { return _StrRazonSocial2; }
            set { SetProperty(ref _StrRazonSocial2, value, nameof(StrRazonSocial2)); }
        }                
                
        public short? IntDigitoVerificacion
        {
            get { return _IntDigitoVerificacion; }
            set { SetProperty(ref _IntDigitoVerificacion, value, nameof(IntDigitoVerificacion)); }
        }                
                
        public bool BitDvAutomaticoTerceros
        {
            get { return _BitDvAutomaticoTerceros; }
            set { SetProperty(ref _BitDvAutomaticoTerceros, value, nameof(BitDvAutomaticoTerceros)); }
        }                
                
        public bool BitOTBR_HAbilitarLogistica
        {
            get { return _BitOTBR_HAbilitarLogistica; }
            set { SetProperty(ref _BitOTBR_HAbilitarLogistica, value, nameof(BitOTBR_HAbilitarLogistica)); }
        }                
                
        public bool BitOTBR_AutenticarPedidos
        {
            get { return _BitOTBR_AutenticarPedidos; }
            set { SetProperty(ref _BitOTBR_AutenticarPedidos, value, nameof(BitOTBR_AutenticarPedidos)); }
        }                
                
        public bool BitOTBR_AutenticarRemision
        {
            get { return _BitOTBR_AutenticarRemision; }
            set { SetProperty(ref _BitOTBR_AutenticarRemision, value, nameof(BitOTBR_AutenticarRemision)); }
        }                
                
        public bool BitOTBR_AutenticarFacturacion
        {
            get { return _BitOTBR_AutenticarFacturacion; }
            set { SetProperty(ref _BitOTBR_AutenticarFacturacion, value, nameof(BitOTBR_AutenticarFacturacion)); }
        }                
                
        public short IntOTBR_QuickListOrder
        {
            get { return _IntOTBR_QuickListOrder; }
            set { SetProperty(ref _IntOTBR_QuickListOrder, value, nameof(IntOTBR_QuickListOrder)); }
        }                
                
        public short IntOTBR_NivelesCapturaItem
        {
            get { return _IntOTBR_NivelesCapturaItem; }
            set { SetProperty(ref _IntOTBR_NivelesCapturaItem, value, nameof(IntOTBR_NivelesCapturaItem)); }
        }                
                
        public string StrMetricaDemoraPedidos
        {
            get { return _StrMetricaDemoraPedidos; }
            set { SetProperty(ref _StrMetricaDemoraPedidos, value, nameof(StrMetricaDemoraPedidos)); }
        }                
                
        public string StrNombreBDatosArchivos
        {
            get { return _StrNombreBDatosArchivos; }
            set { SetProperty(ref _StrNombreBDatosArchivos, value, nameof(StrNombreBDatosArchivos)); }
        }                
                
        public bool BitBdArchivosExiste
        {
            get { return _BitBdArchivosExiste; }
            set { SetProperty(ref _BitBdArchivosExiste, value, nameof(BitBdArchivosExiste)); }
        }                
                
        public bool BitBdArchivosMerlin
        {
            get { return _BitBdArchivosMerlin; }
            set { SetProperty(ref _BitBdArchivosMerlin, value, nameof(BitBdArchivosMerlin)); }
        }                
                
        public decimal NumTasaPropinaSugerida
        {
            get { return _NumTasaPropinaSugerida; }
            set { SetProperty(ref _NumTasaPropinaSugerida, value, nameof(NumTasaPropinaSugerida)); }
        }                
                
        public int IntModoAproximarPropina
        {
            get { return _IntModoAproximarPropina; }
            set { SetProperty(ref _IntModoAproximarPropina, value, nameof(IntModoAproximarPropina)); }
        }                
                
        public bool? BitActividadesSimultaneas
        {
            get { return _BitActividadesSimultaneas; }
            set { SetProperty(ref _BitActividadesSimultaneas, value, nameof(BitActividadesSimultaneas)); }
        }                
                
        public decimal? NumIdConceptoPropina
        {
            get { return _NumIdConceptoPropina; }
            set { SetProperty(ref _NumIdConceptoPropina, value, nameof(NumIdConceptoPropina)); }
        }                
                
        public bool BitPermitirObsequios
        {
            get { return _BitPermitirObsequios; }
            set { SetProperty(ref _BitPermitirObsequios, value, nameof(BitPermitirObsequios)); }
        }                
                
        public bool BitAsumirImpuestosObsequios
        {
            get { return _BitAsumirImpuestosObsequios; }
            set { SetProperty(ref _BitAsumirImpuestosObsequios, value, nameof(BitAsumirImpuestosObsequios)); }
        }                
                
        public int? NumTiempoEntreCitas
        {
            get { return _NumTiempoEntreCitas; }
            set { SetProperty(ref _NumTiempoEntreCitas, value, nameof(NumTiempoEntreCitas)); }
        }                
                
        public bool? BitAvisarTiempoSuperado
        {
            get { return _BitAvisarTiempoSuperado; }
            set { SetProperty(ref _BitAvisarTiempoSuperado, value, nameof(BitAvisarTiempoSuperado)); }
        }                
                
        public bool? bitPermitirIncumplirCitas
        {
            get { return _bitPermitirIncumplirCitas; }
            set { SetProperty(ref _bitPermitirIncumplirCitas, value, nameof(bitPermitirIncumplirCitas)); }
        }                
                
        public bool Bit_TS_EmularEstacion
        {
            get { return _Bit_TS_EmularEstacion; }
            set { SetProperty(ref _Bit_TS_EmularEstacion, value, nameof(Bit_TS_EmularEstacion)); }
        }                
                
        public decimal? NumIdConcepto_CreditosPOS
        {
            get { return _NumIdConcepto_CreditosPOS; }
            set { SetProperty(ref _NumIdConcepto_CreditosPOS, value, nameof(NumIdConcepto_CreditosPOS)); }
        }                
                
        public bool BitPos_PermitirTraslados_a_CxC
        {
            get { return _BitPos_PermitirTraslados_a_CxC; }
            set { SetProperty(ref _BitPos_PermitirTraslados_a_CxC, value, nameof(BitPos_PermitirTraslados_a_CxC)); }
        }                
                
        public int IntListaPreciosPredeterminada
        {
            get { return _IntListaPreciosPredeterminada; }
            set { SetProperty(ref _IntListaPreciosPredeterminada, value, nameof(IntListaPreciosPredeterminada)); }
        }                
                
        public bool BitPermitirCrearCitasFechasAnteriores
        {
            get { return _BitPermitirCrearCitasFechasAnteriores; }
            set { SetProperty(ref _BitPermitirCrearCitasFechasAnteriores, value, nameof(BitPermitirCrearCitasFechasAnteriores)); }
        }                
                
        public string StrListaDescartesNombretercero
        {
            get { return _StrListaDescartesNombretercero; }
            set { SetProperty(ref _StrListaDescartesNombretercero, value, nameof(StrListaDescartesNombretercero)); }
        }                
                
        public string StrCodigoEAN
        {
            get { return _StrCodigoEAN; }
            set { SetProperty(ref _StrCodigoEAN, value, nameof(StrCodigoEAN)); }
        }                
                
        public string StrCodRecaudoModoIdentificar
        {
            get { return _StrCodRecaudoModoIdentificar; }
            set { SetProperty(ref _StrCodRecaudoModoIdentificar, value, nameof(StrCodRecaudoModoIdentificar)); }
        }                
                
        public bool BitPosSupervisarCambioPrecio
        {
            get { return _BitPosSupervisarCambioPrecio; }
            set { SetProperty(ref _BitPosSupervisarCambioPrecio, value, nameof(BitPosSupervisarCambioPrecio)); }
        }                
                
        public bool BitCapturaCentrosDeCostos
        {
            get { return _BitCapturaCentrosDeCostos; }
            set { SetProperty(ref _BitCapturaCentrosDeCostos, value, nameof(BitCapturaCentrosDeCostos)); }
        }                
                
        public bool BitCapturaUnidadesDeNegocio
        {
            get { return _BitCapturaUnidadesDeNegocio; }
            set { SetProperty(ref _BitCapturaUnidadesDeNegocio, value, nameof(BitCapturaUnidadesDeNegocio)); }
        }                
                
        /// <summary>
        /// Returns an int, so code that treats it as a flag has to compare it with a number, since
        /// C# has no implicit conversion from int to bool.
        /// </summary>
        public int BitProRateaFraccionDeMesDiasGracia
        {
            get { return _BitProRateaFraccionDeMesDiasGracia; }
            set { SetProperty(ref _BitProRateaFraccionDeMesDiasGracia, value, nameof(BitProRateaFraccionDeMesDiasGracia)); }
        }                
                
        public bool BitUsarTasaInteresGlobal
        {
            get { return _BitUsarTasaInteresGlobal; }
            set { SetProperty(ref _BitUsarTasaInteresGlobal, value, nameof(BitUsarTasaInteresGlobal)); }
        }                
                
        public decimal? NumIdConceptoInteresGlobal
        {
            get { return _NumIdConceptoInteresGlobal; }
            set { SetProperty(ref _NumIdConceptoInteresGlobal, value, nameof(NumIdConceptoInteresGlobal)); }
        }                
                
        public decimal? NumTasaInteresMoraGlobal
        {
            get { return _NumTasaInteresMoraGlobal; }
            set { SetProperty(ref _NumTasaInteresMoraGlobal, value, nameof(NumTasaInteresMoraGlobal)); }
        }                
                
        public bool BitHabilitarFechaRecargo
        {
            get { return _BitHabilitarFechaRecargo; }
            set { SetProperty(ref _BitHabilitarFechaRecargo, value, nameof(BitHabilitarFechaRecargo)); }
        }                
                
        public short IntModoRecargo
        {
            get { return _IntModoRecargo; }
            set { SetProperty(ref _IntModoRecargo, value, nameof(IntModoRecargo)); }
        }                
                
        public short IntBaseAplicableIntereseDeMora
        {
            get { return _IntBaseAplicableIntereseDeMora; }
            set { SetProperty(ref _IntBaseAplicableIntereseDeMora, value, nameof(IntBaseAplicableIntereseDeMora)); }
        }                
                
        public bool BitCorteAlVencimiento
        {
            get { return _BitCorteAlVencimiento; }
            set { SetProperty(ref _BitCorteAlVencimiento, value, nameof(BitCorteAlVencimiento)); }
        }                
                
        public int IntOTBR_NumPromedioPersonasXMesa
        {
            get { return _IntOTBR_NumPromedioPersonasXMesa; }
            set { SetProperty(ref _IntOTBR_NumPromedioPersonasXMesa, value, nameof(IntOTBR_NumPromedioPersonasXMesa)); }
        }                
                
        public bool BitPermitirVehiculos
        {
            get { return _BitPermitirVehiculos; }
            set { SetProperty(ref _BitPermitirVehiculos, value, nameof(BitPermitirVehiculos)); }
        }                
                
        public bool BitRecordarUltimoVehiculo
        {
            get { return _BitRecordarUltimoVehiculo; }
            set { SetProperty(ref _BitRecordarUltimoVehiculo, value, nameof(BitRecordarUltimoVehiculo)); }
        }
        
        public bool BitLiquidarFletesAutomaticamente
        {
            get { return _BitLiquidarFletesAutomaticamente; }
            set { SetProperty(ref _BitLiquidarFletesAutomaticamente, value, nameof(BitLiquidarFletesAutomaticamente)); }
        }                
                
        public short NumDiasCicloNomina
        {
            get { return _NumDiasCicloNomina; }
            set { SetProperty(ref _NumDiasCicloNomina, value, nameof(NumDiasCicloNomina)); }
        }                
                
        public int NumTiempoMinimoRegistroTurno
        {
            get { return _NumTiempoMinimoRegistroTurno; }
            set { SetProperty(ref _NumTiempoMinimoRegistroTurno, value, nameof(NumTiempoMinimoRegistroTurno)); }
        }                
                
        public int NumTiempoMinimoHorasExtras
        {
            get { return _NumTiempoMinimoHorasExtras; }
            set { SetProperty(ref _NumTiempoMinimoHorasExtras, value, nameof(NumTiempoMinimoHorasExtras)); }
        }                
                
        public int NumValorFAR
        {
            get { return _NumValorFAR; }
            set { SetProperty(ref _NumValorFAR, value, nameof(NumValorFAR)); }
        }                
                
        public string StrMetricaEventos
        {
            get { return _StrMetricaEventos; }
            set { SetProperty(ref _StrMetricaEventos, value, nameof(StrMetricaEventos)); }
        }                
                
        public int NumTiempoMaximoHorasExtras
        {
            get { return _NumTiempoMaximoHorasExtras; }
            set { SetProperty(ref _NumTiempoMaximoHorasExtras, value, nameof(NumTiempoMaximoHorasExtras)); }
        }                
                
        public string StrSeparadorMensajesAutomáticos
        {
            get { return _StrSeparadorMensajesAutomáticos; }
            set { SetProperty(ref _StrSeparadorMensajesAutomáticos, value, nameof(StrSeparadorMensajesAutomáticos)); }
        }                
                
        public int IntIdUM_ControlDeAcceso
        {
            get { return _IntIdUM_ControlDeAcceso; }
            set { SetProperty(ref _IntIdUM_ControlDeAcceso, value, nameof(IntIdUM_ControlDeAcceso)); }
        }                
                
        public int NumIdSubConceptoNomina_HoraHordinaria_ControlDeAcceso
        {
            get { return _NumIdSubConceptoNomina_HoraHordinaria_ControlDeAcceso; }
            set { SetProperty(ref _NumIdSubConceptoNomina_HoraHordinaria_ControlDeAcceso, value, nameof(NumIdSubConceptoNomina_HoraHordinaria_ControlDeAcceso)); }
        }                
                
        public int IntIdMetodoAsignacionTurnos
        {
            get { return _IntIdMetodoAsignacionTurnos; }
            set { SetProperty(ref _IntIdMetodoAsignacionTurnos, value, nameof(IntIdMetodoAsignacionTurnos)); }
        }                
                
        public int IntNumeroDiasMes
        {
            get { return _IntNumeroDiasMes; }
            set { SetProperty(ref _IntNumeroDiasMes, value, nameof(IntNumeroDiasMes)); }
        }                
                
        public short NumDiasLiquidarNominaAntes
        {
            get { return _NumDiasLiquidarNominaAntes; }
            set { SetProperty(ref _NumDiasLiquidarNominaAntes, value, nameof(NumDiasLiquidarNominaAntes)); }
        }                
                
        public short IntOTBR_QuickList_NumeroItems
        {
            get { return _IntOTBR_QuickList_NumeroItems; }
            set { SetProperty(ref _IntOTBR_QuickList_NumeroItems, value, nameof(IntOTBR_QuickList_NumeroItems)); }
        }                
                
        public short IntOTBR_QuickList_NumeroMesesEstadistica
        {
            get { return _IntOTBR_QuickList_NumeroMesesEstadistica; }
            set { SetProperty(ref _IntOTBR_QuickList_NumeroMesesEstadistica, value, nameof(IntOTBR_QuickList_NumeroMesesEstadistica)); }
        }                
                
        public short IntOTBR_HorarioBar_Desde
        {
            get { return _IntOTBR_HorarioBar_Desde; }
            set { SetProperty(ref _IntOTBR_HorarioBar_Desde, value, nameof(IntOTBR_HorarioBar_Desde)); }
        }                
                
        public short IntOTBR_HorarioBAr_Hasta
        {
            get { return _IntOTBR_HorarioBAr_Hasta; }
            set { SetProperty(ref _IntOTBR_HorarioBAr_Hasta, value, nameof(IntOTBR_HorarioBAr_Hasta)); }
        }                
                
        /// <summary>
        /// Returns bool, so callers test it directly rather than comparing it with a number.
        /// </summary>
        public bool IntOTBR_HorarioBar_MismoDiaHasta
        {
            get { return _IntOTBR_HorarioBar_MismoDiaHasta; }
            set { SetProperty(ref _IntOTBR_HorarioBar_MismoDiaHasta, value, nameof(IntOTBR_HorarioBar_MismoDiaHasta)); }
        }                
                
        public bool BitOtbrAutoServicio
        {
            get { return _BitOtbrAutoServicio; }
            set { SetProperty(ref _BitOtbrAutoServicio, value, nameof(BitOtbrAutoServicio)); }
        }                
                
        public short IntOtbrAutoServicioTurnoMaximo
        {
            get { return _IntOtbrAutoServicioTurnoMaximo; }
            set { SetProperty(ref _IntOtbrAutoServicioTurnoMaximo, value, nameof(IntOtbrAutoServicioTurnoMaximo)); }
        }                
                
        public short IntOtbrAutoServicioTurnoActual
        {
            get { return _IntOtbrAutoServicioTurnoActual; }
            set { SetProperty(ref _IntOtbrAutoServicioTurnoActual, value, nameof(IntOtbrAutoServicioTurnoActual)); }
        }                
                
        public decimal? NumOtbrAutoServicioIdtercero
        {
            get { return _NumOtbrAutoServicioIdtercero; }
            set { SetProperty(ref _NumOtbrAutoServicioIdtercero, value, nameof(NumOtbrAutoServicioIdtercero)); }
        }                
                
        public int? IntIdPlantillaTurnoAsociada
        {
            get { return _IntIdPlantillaTurnoAsociada; }
            set { SetProperty(ref _IntIdPlantillaTurnoAsociada, value, nameof(IntIdPlantillaTurnoAsociada)); }
        }                
                
        public decimal? NumIdConceptoDescuentoPieFac
        {
            get { return _NumIdConceptoDescuentoPieFac; }
            set { SetProperty(ref _NumIdConceptoDescuentoPieFac, value, nameof(NumIdConceptoDescuentoPieFac)); }
        }                
                
        public bool? BitPOS_SupervisarTrasladoCxC
        {
            get { return _BitPOS_SupervisarTrasladoCxC; }
            set { SetProperty(ref _BitPOS_SupervisarTrasladoCxC, value, nameof(BitPOS_SupervisarTrasladoCxC)); }
        }                
                
        public bool BitOTBR_Logistica_Mesa
        {
            get { return _BitOTBR_Logistica_Mesa; }
            set { SetProperty(ref _BitOTBR_Logistica_Mesa, value, nameof(BitOTBR_Logistica_Mesa)); }
        }                
                
        public bool BitOTBR_Logistica_Domicilio
        {
            get { return _BitOTBR_Logistica_Domicilio; }
            set { SetProperty(ref _BitOTBR_Logistica_Domicilio, value, nameof(BitOTBR_Logistica_Domicilio)); }
        }                
                
        public int IntNm_ProporcionTiempo_In_Out
        {
            get { return _IntNm_ProporcionTiempo_In_Out; }
            set { SetProperty(ref _IntNm_ProporcionTiempo_In_Out, value, nameof(IntNm_ProporcionTiempo_In_Out)); }
        }                
                
        public int NumRegistrosDia
        {
            get { return _NumRegistrosDia; }
            set { SetProperty(ref _NumRegistrosDia, value, nameof(NumRegistrosDia)); }
        }                
                
        public int NumCiclosArrastrar
        {
            get { return _NumCiclosArrastrar; }
            set { SetProperty(ref _NumCiclosArrastrar, value, nameof(NumCiclosArrastrar)); }
        }                
                
        public int NumFraccionTiempoIniRedondearPre
        {
            get { return _NumFraccionTiempoIniRedondearPre; }
            set { SetProperty(ref _NumFraccionTiempoIniRedondearPre, value, nameof(NumFraccionTiempoIniRedondearPre)); }
        }                
                
        public int NumFraccionTiempoIniRedondearPos
        {
            get { return _NumFraccionTiempoIniRedondearPos; }
            set { SetProperty(ref _NumFraccionTiempoIniRedondearPos, value, nameof(NumFraccionTiempoIniRedondearPos)); }
        }                
                
        public int NumFraccionTiempoFinRedondearPre
        {
            get { return _NumFraccionTiempoFinRedondearPre; }
            set { SetProperty(ref _NumFraccionTiempoFinRedondearPre, value, nameof(NumFraccionTiempoFinRedondearPre)); }
        }                
                
        public int NumFraccionTiempoFinRedondearPos
        {
            get { return _NumFraccionTiempoFinRedondearPos; }
            set { SetProperty(ref _NumFraccionTiempoFinRedondearPos, value, nameof(NumFraccionTiempoFinRedondearPos)); }
        }                
                
        public decimal? NumIdConceptoOperario
        {
            get { return _NumIdConceptoOperario; }
            set { SetProperty(ref _NumIdConceptoOperario, value, nameof(NumIdConceptoOperario)); }
        }                
                
        public bool BitLogisticaTallerSimple
        {
            get { return _BitLogisticaTallerSimple; }
            set { SetProperty(ref _BitLogisticaTallerSimple, value, nameof(BitLogisticaTallerSimple)); }
        }                
                
        public bool BitHabilitarPlantillaSmsTodosTerceros
        {
            get { return _BitHabilitarPlantillaSmsTodosTerceros; }
            set { SetProperty(ref _BitHabilitarPlantillaSmsTodosTerceros, value, nameof(BitHabilitarPlantillaSmsTodosTerceros)); }
        }                
                
        public bool BitNoCalcularImpuestosSobreObsequios
        {
            get { return _BitNoCalcularImpuestosSobreObsequios; }
            set { SetProperty(ref _BitNoCalcularImpuestosSobreObsequios, value, nameof(BitNoCalcularImpuestosSobreObsequios)); }
        }                
                
        public int NumTiempoMinimoRecargos
        {
            get { return _NumTiempoMinimoRecargos; }
            set { SetProperty(ref _NumTiempoMinimoRecargos, value, nameof(NumTiempoMinimoRecargos)); }
        }                
                
        public int NumTiempoMaximoRecargos
        {
            get { return _NumTiempoMaximoRecargos; }
            set { SetProperty(ref _NumTiempoMaximoRecargos, value, nameof(NumTiempoMaximoRecargos)); }
        }                
                
        /// <summary>
        /// Last scalar property; like the others it has no [Ignore], while every property after
        /// this one carries [Ignore] and stays out of the mapped table.
        /// </summary>
        public short? IntIdTipoIdentificacion
        {
            get { return _IntIdTipoIdentificacion; }
            set { SetProperty(ref _IntIdTipoIdentificacion, value, nameof(IntIdTipoIdentificacion)); }
        }
        
        #endregion     
        #region Propiedades Virtuales
                         
        /// <summary>
        /// [Ignore] keeps sqlite-net from treating this collection as a column; nothing in this
        /// class loads it, so it holds only what the constructor or callers put into it.
        /// </summary>
        [Ignore()] 
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos { get { return _Merlin_Contratos; } set { SetProperty(ref _Merlin_Contratos, value, nameof(Merlin_Contratos)); } }
                         
        /// <summary>
        /// Null until assigned, since the constructor initializes only the collection navigations.
        /// </summary>
        [Ignore()] 
        public virtual Merlin_Geo_Ubicaciones Merlin_Geo_Ubicaciones { get { return _Merlin_Geo_Ubicaciones; } set { SetProperty(ref _Merlin_Geo_Ubicaciones, value, nameof(Merlin_Geo_Ubicaciones)); } }
                         
        [Ignore()] 
        public virtual ObservableCollection<Merlin_INV_Bodegas> Merlin_INV_Bodegas { get { return _Merlin_INV_Bodegas; } set { SetProperty(ref _Merlin_INV_Bodegas, value, nameof(Merlin_INV_Bodegas)); } }
                         
        [Ignore()] 
        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas1 { get { return _Merlin_INV_Bodegas1; } set { SetProperty(ref _Merlin_INV_Bodegas1, value, nameof(Merlin_INV_Bodegas1)); } }
                         
        [Ignore()] 
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc { get { return _Merlin_MovimientoDocumentosFacturacion_Enc; } set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value, nameof(Merlin_MovimientoDocumentosFacturacion_Enc)); } }
                         
        [Ignore()] 
        public virtual Merlin_nm_MetodosAsignacionTurnos Merlin_nm_MetodosAsignacionTurnos { get { return _Merlin_nm_MetodosAsignacionTurnos; } set { SetProperty(ref _Merlin_nm_MetodosAsignacionTurnos, value, nameof(Merlin_nm_MetodosAsignacionTurnos)); } }
                         
        [Ignore()] 
        public virtual Merlin_Terceros_Tipos_De_Identificacion Merlin_Terceros_Tipos_De_Identificacion { get { return _Merlin_Terceros_Tipos_De_Identificacion; } set { SetProperty(ref _Merlin_Terceros_Tipos_De_Identificacion, value, nameof(Merlin_Terceros_Tipos_De_Identificacion)); } }
                         
        [Ignore()] 
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida { get { return _Merlin_UnidadesDeMedida; } set { SetProperty(ref _Merlin_UnidadesDeMedida, value, nameof(Merlin_UnidadesDeMedida)); } }
                         
        [Ignore()] 
        public virtual ObservableCollection<Merlin_ParametrosEmpresa_Tipos_de_retencion> Merlin_ParametrosEmpresa_Tipos_de_retencion { get { return _Merlin_ParametrosEmpresa_Tipos_de_retencion; } set { SetProperty(ref _Merlin_ParametrosEmpresa_Tipos_de_retencion, value, nameof(Merlin_ParametrosEmpresa_Tipos_de_retencion)); } }
                         
        [Ignore()] 
        public virtual ObservableCollection<Merlin_TiposDocumentos> Merlin_TiposDocumentos { get { return _Merlin_TiposDocumentos; } set { SetProperty(ref _Merlin_TiposDocumentos, value, nameof(Merlin_TiposDocumentos)); } }
                         
        /// <summary>
        /// Assigning a Merlin_Monedas object here leaves IntIdMoneda untouched, and because this
        /// property is ignored, only IntIdMoneda is written to the table.
        /// </summary>
        [Ignore()] 
        public virtual Merlin_Monedas Merlin_Monedas { get { return _Merlin_Monedas; } set { SetProperty(ref _Merlin_Monedas, value, nameof(Merlin_Monedas)); } }
                         
        [Ignore()] 
        public virtual Merlin_Contab_PucEncabezado Merlin_Contab_PucEncabezado { get { return _Merlin_Contab_PucEncabezado; } set { SetProperty(ref _Merlin_Contab_PucEncabezado, value, nameof(Merlin_Contab_PucEncabezado)); } }
                         
        [Ignore()] 
        public virtual ObservableCollection<Merlin_Movimientos_Kit_Componentes> Merlin_Movimientos_Kit_Componentes { get { return _Merlin_Movimientos_Kit_Componentes; } set { SetProperty(ref _Merlin_Movimientos_Kit_Componentes, value, nameof(Merlin_Movimientos_Kit_Componentes)); } }
                         
        [Ignore()] 
        public virtual ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades> Merlin_Movimientos_Kit_Componentes_Novedades { get { return _Merlin_Movimientos_Kit_Componentes_Novedades; } set { SetProperty(ref _Merlin_Movimientos_Kit_Componentes_Novedades, value, nameof(Merlin_Movimientos_Kit_Componentes_Novedades)); } }
                         
        [Ignore()] 
        public virtual Merlin_ConceptosTransaccionales Merlin_ConceptosTransaccionales { get { return _Merlin_ConceptosTransaccionales; } set { SetProperty(ref _Merlin_ConceptosTransaccionales, value, nameof(Merlin_ConceptosTransaccionales)); } }
                         
        [Ignore()] 
        public virtual Merlin_ConceptosTransaccionales Merlin_ConceptosTransaccionales1 { get { return _Merlin_ConceptosTransaccionales1; } set { SetProperty(ref _Merlin_ConceptosTransaccionales1, value, nameof(Merlin_ConceptosTransaccionales1)); } }
                         
        [Ignore()] 
        public virtual ObservableCollection<Merlin_Citas_Encabezado> Merlin_Citas_Encabezado { get { return _Merlin_Citas_Encabezado; } set { SetProperty(ref _Merlin_Citas_Encabezado, value, nameof(Merlin_Citas_Encabezado)); } }
                         
        [Ignore()] 
        public virtual Segu_Contextos Segu_Contextos { get { return _Segu_Contextos; } set { SetProperty(ref _Segu_Contextos, value, nameof(Segu_Contextos)); } }
                         
        [Ignore()] 
        public virtual ObservableCollection<Merlin_ParametrosEmpresa_Denominaciones> Merlin_ParametrosEmpresa_Denominaciones { get { return _Merlin_ParametrosEmpresa_Denominaciones; } set { SetProperty(ref _Merlin_ParametrosEmpresa_Denominaciones, value, nameof(Merlin_ParametrosEmpresa_Denominaciones)); } }
                         
        [Ignore()] 
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion { get { return _Merlin_ConceptosFacturacion; } set { SetProperty(ref _Merlin_ConceptosFacturacion, value, nameof(Merlin_ConceptosFacturacion)); } }
        
        /// <summary>
        /// Returns IntIdEmpresa typed as object, so each read boxes the current int; two reads give
        /// separate boxes, and == on object compares references, while Equals compares the two
        /// ints.
        /// </summary>
        [Ignore()]
        public object TagIdEntidad { get { return this.IntIdEmpresa; } }
        
        /// <summary>
        /// An auto-property, so assigning it bypasses SetProperty; it starts null.
        /// </summary>
        [Ignore()]
        public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }
        
        /// <summary>
        /// A literal string rather than nameof(Merlin_ParametrosEmpresa), so renaming the class
        /// leaves this text unchanged.
        /// </summary>
        [Ignore()]
        public string ClassName { get {return "Merlin_ParametrosEmpresa";} }
        
        /// <summary>
        /// A literal rather than nameof(IntIdEmpresa); it matches the key property today, and a
        /// rename of IntIdEmpresa must update this string by hand.
        /// </summary>
        [Ignore()]
        public string KeyName { get { return "IntIdEmpresa";} }
        
        /// <summary>
        /// Casts the enum member to int on each read; the number depends on how
        /// TipoEntidadEtiquetable declares Merlin_ParametrosEmpresa, which this class does not fix.
        /// </summary>
        [Ignore()]
        public int TagTipoEntidad { get { return (int)TipoEntidadEtiquetable.Merlin_ParametrosEmpresa; } }
        
        [Ignore()]
        public string DescripcionEntidad { get { return this.StrRazonSocial; } }
        
        /// <summary>
        /// Fixed title text, including its trailing space; every instance returns the same string.
        /// </summary>
        [Ignore()]
        public string Titulo { get { return "Etiquetas empresa "; } }
        
        /// <summary>
        /// Auto-property that starts false; no code in this class reads or sets it.
        /// </summary>
        [Ignore()]
        public bool LockQueryTags { get; set; }
        
        /// <summary>
        /// Starts null; the constructor does not create it, unlike the collection navigations.
        /// </summary>
        [Ignore()]
        public List<EvvaRex_Tags> Tags { get; set; }
        
        /// <summary>
        /// Not initialized by the constructor, so Etiquetas reads null until something assigns a
        /// collection.
        /// </summary>
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;
        [Ignore()]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas
        {
            get { return _Etiquetas; }
            // Passes the name as the literal Etiquetas rather than through nameof, so a rename of
            // the property would leave the notified name unchanged.
            set { SetProperty(ref _Etiquetas, value, "Etiquetas"); }
        }
        
        
        /// <summary>
        /// Builds a fresh collection on every read, so items added to or removed from the returned
        /// collection are lost on the next read, and two reads never return the same instance.
        /// </summary>
        [Ignore()]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos
        {
            get
            {
                // No cached field backs this getter; seven EvvaRex_GrupoTag objects are allocated
                // per call, so a loop over TagGrupos is better served by reading it once.
                return new ObservableCollection<EvvaRex_GrupoTag>()
                {
                    new EvvaRex_GrupoTag()
                    {
                        // Seven groups are listed, with ids 2, 18, 31, 34, 36, 37 and 61. Only ids
                        // 2 and 36 have CanUserAddNew true. Id 2 is the only group with
                        // CantidadEsperada 0, and the rest expect 1. Multiplicidad is + for ids 2,
                        // 18 and 36 and = for 31, 34, 37 and 61. The ids are fixed in code, so
                        // changing a group's id means editing this list.
                        IdGrupoTag=2,
                        CanUserAddNew=true,
                        NombreGrupoTag="Terceros",
                        CantidadEsperada = 0,
                        Multiplicidad = "+",

                    },new EvvaRex_GrupoTag()
                    {
                        IdGrupoTag=18,
                        CanUserAddNew=false,
                        NombreGrupoTag="FACE Tipo Responsabilidad",
                        CantidadEsperada= 1,
                        Multiplicidad="+",
                    },new EvvaRex_GrupoTag()
                    {
                        IdGrupoTag=31,
                        CanUserAddNew=false,
                        NombreGrupoTag="FACE Tipo Ambiente",
                        CantidadEsperada= 1, 
                        Multiplicidad="=",
                    },new EvvaRex_GrupoTag()
                    {
                        IdGrupoTag=34,
                        CanUserAddNew=false,
                        NombreGrupoTag="FACE Tipo Organizacion",
                        CantidadEsperada= 1,
                        Multiplicidad="=",
                    },new EvvaRex_GrupoTag()
                    {
                        IdGrupoTag=36,
                        CanUserAddNew=true,
                        NombreGrupoTag="FACE Actividades Economicas",
                        CantidadEsperada= 1,
                        Multiplicidad="+",
                    },new EvvaRex_GrupoTag()
                    {
                        IdGrupoTag=37,
                        CanUserAddNew=false,
                        NombreGrupoTag="FACE Regimen Fiscal",
                        CantidadEsperada= 1,
                        Multiplicidad="=",
                    },new EvvaRex_GrupoTag()
                    {
                        IdGrupoTag=61,
                        CanUserAddNew=false,
                        NombreGrupoTag="FACE Tipos Impuestos (PartyTaxScheme)",
                        CantidadEsperada= 1,
                        Multiplicidad="=",
                    },
                };
            }
        }
        #endregion

        /// <summary>
        /// Initializes all ten collection navigations to empty collections, so callers can add to
        /// them without a null check; the single-reference navigations, Etiquetas, Tags and
        /// FiltroGrupo stay null.
        /// </summary>
        public Merlin_ParametrosEmpresa()
        {
            // Each assignment goes through the property setter, so SetProperty runs once per
            // collection while the object is being built.
            this.Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
            this.Merlin_INV_Bodegas = new ObservableCollection<Merlin_INV_Bodegas>();
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            this.Merlin_ParametrosEmpresa_Tipos_de_retencion = new ObservableCollection<Merlin_ParametrosEmpresa_Tipos_de_retencion>();
            this.Merlin_TiposDocumentos = new ObservableCollection<Merlin_TiposDocumentos>();
            this.Merlin_Movimientos_Kit_Componentes = new ObservableCollection<Merlin_Movimientos_Kit_Componentes>();
            this.Merlin_Movimientos_Kit_Componentes_Novedades = new ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades>();
            this.Merlin_Citas_Encabezado = new ObservableCollection<Merlin_Citas_Encabezado>();
            this.Merlin_ParametrosEmpresa_Denominaciones = new ObservableCollection<Merlin_ParametrosEmpresa_Denominaciones>();
            this.Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
        }
    }
}
