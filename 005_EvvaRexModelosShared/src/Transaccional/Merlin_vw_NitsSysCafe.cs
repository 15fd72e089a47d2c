/*
 * Holds one flat record of 113 values behind public properties that have no logic of their own.
 * Most are strings, alongside ints, decimals, two bools, DateTimes and several Nullable value
 * types. Each getter returns its private backing field. Each setter passes that field by
 * reference, the new value and the property's nameof name to SetProperty, which is inherited from
 * BaseModel, leaving all change handling to the base class. There is no constructor or validation,
 * so a fresh instance holds language defaults: null for strings and Nullable members, 0 for
 * numbers, false for bools and default(DateTime) for the non-nullable date.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_NitsSysCafe : BaseModel
    {
        /// <summary>
        /// No backing field is assigned anywhere in the class except through the reference handed
        /// to SetProperty. Each property therefore reads exactly what its field holds.
        /// </summary>
        private string _StrNitUsuario;
        /// <summary>
        /// Nullable&lt;short&gt; holds values from -32768 to 32767 and can also hold null. An unset
        /// value reads null rather than 0, so callers must test HasValue before using .Value, which
        /// throws InvalidOperationException when no value is present.
        /// </summary>
        private Nullable<short> _IntDigitoVerificacion;
        private string _StrCodigoTipoIdentificacion;
        /// <summary>
        /// This is a decimal, not an integer type, and it is not nullable. An unset record reads
        /// 0m, and a value such as 12.5m keeps its fraction.
        /// </summary>
        private decimal _NumIdContrato;
        private string _StrNombreUsuario;
        private string _StrNombreComercial;
        private string _PrimerNombre;
        private string _SegundoNombre;
        private string _PrimerApellido;
        private string _SegundoApellido;
        /// <summary>
        /// This is typed string, although the next field, TerceroInactivo, is bool. Whatever text
        /// it holds is stored without conversion, so tests on it must compare text, not truth
        /// values.
        /// </summary>
        private string _EsPersonaJuridica;
        private bool _TerceroInactivo;
        /// <summary>
        /// StrDireccion and StrDireccionFacturacion are separate fields. Setting one does not copy
        /// into the other, so an unset billing address is not filled from StrDireccion here.
        /// </summary>
        private string _StrDireccion;
        private string _StrDireccionFacturacion;
        private string _StrTelefono;
        private string _StrTeleFonoMoviltercero;
        private string _StrFaxTercero;
        private string _StrEmail;
        private string _StrCodigoGeo2;
        private string _StrCodigoGeoNivel1;
        private string _barrio;
        /// <summary>
        /// Every flag-like member from BitEsCliente through esasegura is a string. None is
        /// converted to bool here, and each setter accepts any text, including null.
        /// </summary>
        private string _BitEsCliente;
        private string _espcliente;
        private string _BitProveedor;
        private string _BItVendedor;
        private string _esasociado;
        private string _exasociado;
        private string _BitEmpleado;
        private string _escobrador;
        private string _escomision;
        private string _escodeudor;
        private string _estranspor;
        private string _esingotter;
        private string _esvehiculo;
        private string _esbanco;
        private string _BitEnteGubernamental;
        private string _esuniofi;
        private string _espatronal;
        private string _essalud;
        private string _esriesgo;
        private string _escaja;
        private string _espension;
        private string _escesantia;
        private string _esbenefi;
        private string _esasegura;
        /// <summary>
        /// From NitVendedor to StrNombreZona, all fields are plain strings, and this class enforces
        /// no link between them. For example, grupo and subgrupo are set independently, so a
        /// subgrupo can be stored with no grupo.
        /// </summary>
        private string _NitVendedor;
        private string _Cobrador;
        private string _propieta;
        private string _agente;
        private string _banco;
        private string _grupo;
        private string _subgrupo;
        private string _claseter;
        private string _StrNombreZona;
        /// <summary>
        /// NumCupoCredito is a non-nullable decimal and NumCupoCreditoProv is a
        /// Nullable&lt;decimal&gt;. For an unset record the first reads 0m while the second reads
        /// null, so adding them needs a null step such as GetValueOrDefault(), which turns null
        /// into 0m.
        /// </summary>
        private decimal _NumCupoCredito;
        private Nullable<decimal> _NumCupoCreditoProv;
        /// <summary>
        /// From califica to replegal, every member is a string except noiva, and each setter takes
        /// any text unchanged.
        /// </summary>
        private string _califica;
        private string _regimen;
        private string _retfte;
        private string _retetodo;
        private string _noretecre;
        private string _grancontr;
        private string _autorete;
        private string _reteica;
        private string _tarica;
        /// <summary>
        /// This is one of only two bool fields, the other being TerceroInactivo. When unset it
        /// reads false, the same as an explicit false.
        /// </summary>
        private bool _noiva;
        private string _actiecon;
        private string _codpub;
        private string _encargado;
        private string _replegal;
        /// <summary>
        /// This is a Nullable DateTime, so an absent value is null. Unlike StrFechaCrea below, no
        /// default(DateTime) placeholder stands in for a missing value.
        /// </summary>
        private Nullable<System.DateTime> _DatFechaNacimiento;
        private int _IntIdListaPrecios;
        private string _fpago;
        /// <summary>
        /// condpago and the plazo, pdtocli and pdtocond groups are ints that read 0 when unset.
        /// Nothing here ties plazo, plazo2 or plazo3 to plazomax, so plazo 90 with plazomax 30 is
        /// stored unchanged.
        /// </summary>
        private int _condpago;
        private string _notacred;
        private int _plazomax;
        private int _plazo;
        private int _plazo2;
        private int _plazo3;
        private int _pdtocli;
        private int _pdtocli2;
        private int _pdtocli3;
        /// <summary>
        /// tdtocli, tdtocli2 and tdtocli3 are strings, while their pdtocli counterparts are ints.
        /// Each of the six is set separately, so filling one member of a numbered set does not fill
        /// the others.
        /// </summary>
        private string _tdtocli;
        private string _tdtocli2;
        private string _tdtocli3;
        private int _pdtocond;
        private int _pdtocond2;
        private int _pdtocond3;
        private string _StrUsuarioCrea;
        /// <summary>
        /// This is a DateTime despite the Str prefix, and it is not nullable. An unset value reads
        /// default(DateTime), its minimum value, while StrFechaModifica below reads null when
        /// unset. Code checking for a missing creation date must therefore compare against default,
        /// not null.
        /// </summary>
        private System.DateTime _StrFechaCrea;
        private string _StrUsuariomodifica;
        private Nullable<System.DateTime> _StrFechaModifica;
        /// <summary>
        /// StrCuentaBancariaProv and cuentabac are separate string fields, and no link is kept
        /// between them.
        /// </summary>
        private string _StrCuentaBancariaProv;
        private string _cuentabac;
        /// <summary>
        /// These cod-prefixed values are strings, so text such as 007 keeps its leading zeros,
        /// which an int field would drop.
        /// </summary>
        private string _codsocial;
        private string _codeps;
        private string _codfap;
        private string _codarp;
        private string _codccf;
        private string _trecipro;
        /// <summary>
        /// latitud and longitud are ints, so they hold whole numbers only. Assigning a double needs
        /// an explicit cast, and (int)4.71 gives 4 because the cast truncates toward zero.
        /// </summary>
        private int _latitud;
        private int _longitud;
        private string _usuariov;
        private int _diaconv;
        private string _conveniop;
        /// <summary>
        /// The three porcaiu values are independent Nullable&lt;decimal&gt; fields, and nothing
        /// here checks their range or their sum. For example, 10, 5 and 5 are stored as three
        /// separate values, and null in any one stays null.
        /// </summary>
        private Nullable<decimal> _porcaiu_a;
        private Nullable<decimal> _porcaiu_i;
        private Nullable<decimal> _porcaiu_u;
        private string _nodesctos;
        private string _foto;
        /// <summary>
        /// ultventa is Nullable&lt;int&gt;, while pfinancia next to it is a plain int. When unset,
        /// the first reads null and the second reads 0.
        /// </summary>
        private Nullable<int> _ultventa;
        private int _pfinancia;
        private string _declara;
    
    
        /// <summary>
        /// Every property below has the same shape. The getter returns the field, and the setter
        /// never assigns it directly, so the stored value changes only through what SetProperty
        /// does with the reference. nameof keeps the name argument equal to the property name when
        /// the property is renamed.
        /// </summary>
        public string StrNitUsuario
        {
            get { return this._StrNitUsuario; }
            set { this.SetProperty(ref this._StrNitUsuario, value, nameof(StrNitUsuario)); }
        }
        
        /// <summary>
        /// Assigning null is allowed here. A constant such as 5 converts implicitly because it fits
        /// in short, but an int variable needs an explicit cast to short.
        /// </summary>
        public Nullable<short> IntDigitoVerificacion
        {
            get { return this._IntDigitoVerificacion; }
            set { this.SetProperty(ref this._IntDigitoVerificacion, value, nameof(IntDigitoVerificacion)); }
        }
        
        public string StrCodigoTipoIdentificacion
        {
            get { return this._StrCodigoTipoIdentificacion; }
            set { this.SetProperty(ref this._StrCodigoTipoIdentificacion, value, nameof(StrCodigoTipoIdentificacion)); }
        }
        
        public decimal NumIdContrato
        {
            get { return this._NumIdContrato; }
            set { this.SetProperty(ref this._NumIdContrato, value, nameof(NumIdContrato)); }
        }
        
        /// <summary>
        /// This value is stored independently of PrimerNombre, SegundoNombre, PrimerApellido and
        /// SegundoApellido. Nothing here builds it from those parts, so changing one part leaves
        /// this value as it was.
        /// </summary>
        public string StrNombreUsuario
        {
            get { return this._StrNombreUsuario; }
            set { this.SetProperty(ref this._StrNombreUsuario, value, nameof(StrNombreUsuario)); }
        }
        
        public string StrNombreComercial
        {
            get { return this._StrNombreComercial; }
            set { this.SetProperty(ref this._StrNombreComercial, value, nameof(StrNombreComercial)); }
        }
        
        public string PrimerNombre
        {
            get { return this._PrimerNombre; }
            set { this.SetProperty(ref this._PrimerNombre, value, nameof(PrimerNombre)); }
        }
        
        public string SegundoNombre
        {
            get { return this._SegundoNombre; }
            set { this.SetProperty(ref this._SegundoNombre, value, nameof(SegundoNombre)); }
        }
        
        public string PrimerApellido
        {
            get { return this._PrimerApellido; }
            set { this.SetProperty(ref this._PrimerApellido, value, nameof(PrimerApellido)); }
        }
        
        public string SegundoApellido
        {
            get { return this._SegundoApellido; }
            set { this.SetProperty(ref this._SegundoApellido, value, nameof(SegundoApellido)); }
        }
        
        public string EsPersonaJuridica
        {
            get { return this._EsPersonaJuridica; }
            set { this.SetProperty(ref this._EsPersonaJuridica, value, nameof(EsPersonaJuridica)); }
        }
        
        /// <summary>
        /// Unlike the string-typed flags, this bool property can never be null, and an unset
        /// instance reads false.
        /// </summary>
        public bool TerceroInactivo
        {
            get { return this._TerceroInactivo; }
            set { this.SetProperty(ref this._TerceroInactivo, value, nameof(TerceroInactivo)); }
        }
        
        public string StrDireccion
        {
            get { return this._StrDireccion; }
            set { this.SetProperty(ref this._StrDireccion, value, nameof(StrDireccion)); }
        }
        
        public string StrDireccionFacturacion
        {
            get { return this._StrDireccionFacturacion; }
            set { this.SetProperty(ref this._StrDireccionFacturacion, value, nameof(StrDireccionFacturacion)); }
        }
        
        public string StrTelefono
        {
            get { return this._StrTelefono; }
            set { this.SetProperty(ref this._StrTelefono, value, nameof(StrTelefono)); }
        }
        
        public string StrTeleFonoMoviltercero
        {
            get { return this._StrTeleFonoMoviltercero; }
            set { this.SetProperty(ref this._StrTeleFonoMoviltercero, value, nameof(StrTeleFonoMoviltercero)); }
        }
        
        public string StrFaxTercero
        {
            get { return this._StrFaxTercero; }
            set { this.SetProperty(ref this._StrFaxTercero, value, nameof(StrFaxTercero)); }
        }
        
        public string StrEmail
        {
            get { return this._StrEmail; }
            set { this.SetProperty(ref this._StrEmail, value, nameof(StrEmail)); }
        }
        
        public string StrCodigoGeo2
        {
            get { return this._StrCodigoGeo2; }
            set { this.SetProperty(ref this._StrCodigoGeo2, value, nameof(StrCodigoGeo2)); }
        }
        
        public string StrCodigoGeoNivel1
        {
            get { return this._StrCodigoGeoNivel1; }
            set { this.SetProperty(ref this._StrCodigoGeoNivel1, value, nameof(StrCodigoGeoNivel1)); }
        }
        
        public string barrio
        {
            get { return this._barrio; }
            set { this.SetProperty(ref this._barrio, value, nameof(barrio)); }
        }
        
        /// <summary>
        /// Like every flag-style property from here to esasegura, this takes a string. Any text, or
        /// null, goes straight to SetProperty with no mapping to true or false.
        /// </summary>
        public string BitEsCliente
        {
            get { return this._BitEsCliente; }
            set { this.SetProperty(ref this._BitEsCliente, value, nameof(BitEsCliente)); }
        }
        
        public string espcliente
        {
            get { return this._espcliente; }
            set { this.SetProperty(ref this._espcliente, value, nameof(espcliente)); }
        }
        
        public string BitProveedor
        {
            get { return this._BitProveedor; }
            set { this.SetProperty(ref this._BitProveedor, value, nameof(BitProveedor)); }
        }
        
        public string BItVendedor
        {
            get { return this._BItVendedor; }
            set { this.SetProperty(ref this._BItVendedor, value, nameof(BItVendedor)); }
        }
        
        public string esasociado
        {
            get { return this._esasociado; }
            set { this.SetProperty(ref this._esasociado, value, nameof(esasociado)); }
        }
        
        public string exasociado
        {
            get { return this._exasociado; }
            set { this.SetProperty(ref this._exasociado, value, nameof(exasociado)); }
        }
        
        public string BitEmpleado
        {
            get { return this._BitEmpleado; }
            set { this.SetProperty(ref this._BitEmpleado, value, nameof(BitEmpleado)); }
        }
        
        public string escobrador
        {
            get { return this._escobrador; }
            set { this.SetProperty(ref this._escobrador, value, nameof(escobrador)); }
        }
        
        public string escomision
        {
            get { return this._escomision; }
            set { this.SetProperty(ref this._escomision, value, nameof(escomision)); }
        }
        
        public string escodeudor
        {
            get { return this._escodeudor; }
            set { this.SetProperty(ref this._escodeudor, value, nameof(escodeudor)); }
        }
        
        public string estranspor
        {
            get { return this._estranspor; }
            set { this.SetProperty(ref this._estranspor, value, nameof(estranspor)); }
        }
        
        public string esingotter
        {
            get { return this._esingotter; }
            set { this.SetProperty(ref this._esingotter, value, nameof(esingotter)); }
        }
        
        public string esvehiculo
        {
            get { return this._esvehiculo; }
            set { this.SetProperty(ref this._esvehiculo, value, nameof(esvehiculo)); }
        }
        
        public string esbanco
        {
            get { return this._esbanco; }
            set { this.SetProperty(ref this._esbanco, value, nameof(esbanco)); }
        }
        
        public string BitEnteGubernamental
        {
            get { return this._BitEnteGubernamental; }
            set { this.SetProperty(ref this._BitEnteGubernamental, value, nameof(BitEnteGubernamental)); }
        }
        
        public string esuniofi
        {
            get { return this._esuniofi; }
            set { this.SetProperty(ref this._esuniofi, value, nameof(esuniofi)); }
        }
        
        public string espatronal
        {
            get { return this._espatronal; }
            set { this.SetProperty(ref this._espatronal, value, nameof(espatronal)); }
        }
        
        public string essalud
        {
            get { return this._essalud; }
            set { this.SetProperty(ref this._essalud, value, nameof(essalud)); }
        }
        
        public string esriesgo
        {
            get { return this._esriesgo; }
            set { this.SetProperty(ref this._esriesgo, value, nameof(esriesgo)); }
        }
        
        public string escaja
        {
            get { return this._escaja; }
            set { this.SetProperty(ref this._escaja, value, nameof(escaja)); }
        }
        
        public string espension
        {
            get { return this._espension; }
            set { this.SetProperty(ref this._espension, value, nameof(espension)); }
        }
        
        public string escesantia
        {
            get { return this._escesantia; }
            set { this.SetProperty(ref this._escesantia, value, nameof(escesantia)); }
        }
        
        public string esbenefi
        {
            get { return this._esbenefi; }
            set { this.SetProperty(ref this._esbenefi, value, nameof(esbenefi)); }
        }
        
        public string esasegura
        {
            get { return this._esasegura; }
            set { this.SetProperty(ref this._esasegura, value, nameof(esasegura)); }
        }
        
        public string NitVendedor
        {
            get { return this._NitVendedor; }
            set { this.SetProperty(ref this._NitVendedor, value, nameof(NitVendedor)); }
        }
        
        public string Cobrador
        {
            get { return this._Cobrador; }
            set { this.SetProperty(ref this._Cobrador, value, nameof(Cobrador)); }
        }
        
        public string propieta
        {
            get { return this._propieta; }
            set { this.SetProperty(ref this._propieta, value, nameof(propieta)); }
        }
        
        public string agente
        {
            get { return this._agente; }
            set { this.SetProperty(ref this._agente, value, nameof(agente)); }
        }
        
        public string banco
        {
            get { return this._banco; }
            set { this.SetProperty(ref this._banco, value, nameof(banco)); }
        }
        
        public string grupo
        {
            get { return this._grupo; }
            set { this.SetProperty(ref this._grupo, value, nameof(grupo)); }
        }
        
        public string subgrupo
        {
            get { return this._subgrupo; }
            set { this.SetProperty(ref this._subgrupo, value, nameof(subgrupo)); }
        }
        
        public string claseter
        {
            get { return this._claseter; }
            set { this.SetProperty(ref this._claseter, value, nameof(claseter)); }
        }
        
        public string StrNombreZona
        {
            get { return this._StrNombreZona; }
            set { this.SetProperty(ref this._StrNombreZona, value, nameof(StrNombreZona)); }
        }
        
        /// <summary>
        /// Assigning an int such as 5000 converts implicitly to decimal. A double needs an explicit
        /// cast, because C# has no implicit double-to-decimal conversion.
        /// </summary>
        public decimal NumCupoCredito
        {
            get { return this._NumCupoCredito; }
            set { this.SetProperty(ref this._NumCupoCredito, value, nameof(NumCupoCredito)); }
        }
        
        /// <summary>
        /// Assigning null is allowed here and is distinct from 0m. Reading .Value on a null result
        /// throws InvalidOperationException.
        /// </summary>
        public Nullable<decimal> NumCupoCreditoProv
        {
            get { return this._NumCupoCreditoProv; }
            set { this.SetProperty(ref this._NumCupoCreditoProv, value, nameof(NumCupoCreditoProv)); }
        }
        
        public string califica
        {
            get { return this._califica; }
            set { this.SetProperty(ref this._califica, value, nameof(califica)); }
        }
        
        public string regimen
        {
            get { return this._regimen; }
            set { this.SetProperty(ref this._regimen, value, nameof(regimen)); }
        }
        
        public string retfte
        {
            get { return this._retfte; }
            set { this.SetProperty(ref this._retfte, value, nameof(retfte)); }
        }
        
        public string retetodo
        {
            get { return this._retetodo; }
            set { this.SetProperty(ref this._retetodo, value, nameof(retetodo)); }
        }
        
        public string noretecre
        {
            get { return this._noretecre; }
            set { this.SetProperty(ref this._noretecre, value, nameof(noretecre)); }
        }
        
        public string grancontr
        {
            get { return this._grancontr; }
            set { this.SetProperty(ref this._grancontr, value, nameof(grancontr)); }
        }
        
        public string autorete
        {
            get { return this._autorete; }
            set { this.SetProperty(ref this._autorete, value, nameof(autorete)); }
        }
        
        public string reteica
        {
            get { return this._reteica; }
            set { this.SetProperty(ref this._reteica, value, nameof(reteica)); }
        }
        
        public string tarica
        {
            get { return this._tarica; }
            set { this.SetProperty(ref this._tarica, value, nameof(tarica)); }
        }
        
        public bool noiva
        {
            get { return this._noiva; }
            set { this.SetProperty(ref this._noiva, value, nameof(noiva)); }
        }
        
        public string actiecon
        {
            get { return this._actiecon; }
            set { this.SetProperty(ref this._actiecon, value, nameof(actiecon)); }
        }
        
        public string codpub
        {
            get { return this._codpub; }
            set { this.SetProperty(ref this._codpub, value, nameof(codpub)); }
        }
        
        public string encargado
        {
            get { return this._encargado; }
            set { this.SetProperty(ref this._encargado, value, nameof(encargado)); }
        }
        
        public string replegal
        {
            get { return this._replegal; }
            set { this.SetProperty(ref this._replegal, value, nameof(replegal)); }
        }
        
        /// <summary>
        /// Null means no value. No check against StrFechaCrea or the current time is made, so any
        /// DateTime is accepted.
        /// </summary>
        public Nullable<System.DateTime> DatFechaNacimiento
        {
            get { return this._DatFechaNacimiento; }
            set { this.SetProperty(ref this._DatFechaNacimiento, value, nameof(DatFechaNacimiento)); }
        }
        
        /// <summary>
        /// This is a plain int, so 0 is both the unset value and a valid assignment, and nothing
        /// here can tell the two apart.
        /// </summary>
        public int IntIdListaPrecios
        {
            get { return this._IntIdListaPrecios; }
            set { this.SetProperty(ref this._IntIdListaPrecios, value, nameof(IntIdListaPrecios)); }
        }
        
        public string fpago
        {
            get { return this._fpago; }
            set { this.SetProperty(ref this._fpago, value, nameof(fpago)); }
        }
        
        public int condpago
        {
            get { return this._condpago; }
            set { this.SetProperty(ref this._condpago, value, nameof(condpago)); }
        }
        
        public string notacred
        {
            get { return this._notacred; }
            set { this.SetProperty(ref this._notacred, value, nameof(notacred)); }
        }
        
        public int plazomax
        {
            get { return this._plazomax; }
            set { this.SetProperty(ref this._plazomax, value, nameof(plazomax)); }
        }
        
        public int plazo
        {
            get { return this._plazo; }
            set { this.SetProperty(ref this._plazo, value, nameof(plazo)); }
        }
        
        public int plazo2
        {
            get { return this._plazo2; }
            set { this.SetProperty(ref this._plazo2, value, nameof(plazo2)); }
        }
        
        public int plazo3
        {
            get { return this._plazo3; }
            set { this.SetProperty(ref this._plazo3, value, nameof(plazo3)); }
        }
        
        public int pdtocli
        {
            get { return this._pdtocli; }
            set { this.SetProperty(ref this._pdtocli, value, nameof(pdtocli)); }
        }
        
        public int pdtocli2
        {
            get { return this._pdtocli2; }
            set { this.SetProperty(ref this._pdtocli2, value, nameof(pdtocli2)); }
        }
        
        public int pdtocli3
        {
            get { return this._pdtocli3; }
            set { this.SetProperty(ref this._pdtocli3, value, nameof(pdtocli3)); }
        }
        
        public string tdtocli
        {
            get { return this._tdtocli; }
            set { this.SetProperty(ref this._tdtocli, value, nameof(tdtocli)); }
        }
        
        public string tdtocli2
        {
            get { return this._tdtocli2; }
            set { this.SetProperty(ref this._tdtocli2, value, nameof(tdtocli2)); }
        }
        
        public string tdtocli3
        {
            get { return this._tdtocli3; }
            set { this.SetProperty(ref this._tdtocli3, value, nameof(tdtocli3)); }
        }
        
        public int pdtocond
        {
            get { return this._pdtocond; }
            set { this.SetProperty(ref this._pdtocond, value, nameof(pdtocond)); }
        }
        
        public int pdtocond2
        {
            get { return this._pdtocond2; }
            set { this.SetProperty(ref this._pdtocond2, value, nameof(pdtocond2)); }
        }
        
        public int pdtocond3
        {
            get { return this._pdtocond3; }
            set { this.SetProperty(ref this._pdtocond3, value, nameof(pdtocond3)); }
        }
        
        public string StrUsuarioCrea
        {
            get { return this._StrUsuarioCrea; }
            set { this.SetProperty(ref this._StrUsuarioCrea, value, nameof(StrUsuarioCrea)); }
        }
        
        /// <summary>
        /// This returns default(DateTime) until set. A caller that sorts or filters on this date
        /// therefore sees unset rows as the earliest possible value.
        /// </summary>
        public System.DateTime StrFechaCrea
        {
            get { return this._StrFechaCrea; }
            set { this.SetProperty(ref this._StrFechaCrea, value, nameof(StrFechaCrea)); }
        }
        
        public string StrUsuariomodifica
        {
            get { return this._StrUsuariomodifica; }
            set { this.SetProperty(ref this._StrUsuariomodifica, value, nameof(StrUsuariomodifica)); }
        }
        
        /// <summary>
        /// This is null until set, so comparing it with StrFechaCrea needs a HasValue test first.
        /// </summary>
        public Nullable<System.DateTime> StrFechaModifica
        {
            get { return this._StrFechaModifica; }
            set { this.SetProperty(ref this._StrFechaModifica, value, nameof(StrFechaModifica)); }
        }
        
        public string StrCuentaBancariaProv
        {
            get { return this._StrCuentaBancariaProv; }
            set { this.SetProperty(ref this._StrCuentaBancariaProv, value, nameof(StrCuentaBancariaProv)); }
        }
        
        public string cuentabac
        {
            get { return this._cuentabac; }
            set { this.SetProperty(ref this._cuentabac, value, nameof(cuentabac)); }
        }
        
        public string codsocial
        {
            get { return this._codsocial; }
            set { this.SetProperty(ref this._codsocial, value, nameof(codsocial)); }
        }
        
        public string codeps
        {
            get { return this._codeps; }
            set { this.SetProperty(ref this._codeps, value, nameof(codeps)); }
        }
        
        public string codfap
        {
            get { return this._codfap; }
            set { this.SetProperty(ref this._codfap, value, nameof(codfap)); }
        }
        
        public string codarp
        {
            get { return this._codarp; }
            set { this.SetProperty(ref this._codarp, value, nameof(codarp)); }
        }
        
        public string codccf
        {
            get { return this._codccf; }
            set { this.SetProperty(ref this._codccf, value, nameof(codccf)); }
        }
        
        public string trecipro
        {
            get { return this._trecipro; }
            set { this.SetProperty(ref this._trecipro, value, nameof(trecipro)); }
        }
        
        public int latitud
        {
            get { return this._latitud; }
            set { this.SetProperty(ref this._latitud, value, nameof(latitud)); }
        }
        
        public int longitud
        {
            get { return this._longitud; }
            set { this.SetProperty(ref this._longitud, value, nameof(longitud)); }
        }
        
        public string usuariov
        {
            get { return this._usuariov; }
            set { this.SetProperty(ref this._usuariov, value, nameof(usuariov)); }
        }
        
        public int diaconv
        {
            get { return this._diaconv; }
            set { this.SetProperty(ref this._diaconv, value, nameof(diaconv)); }
        }
        
        public string conveniop
        {
            get { return this._conveniop; }
            set { this.SetProperty(ref this._conveniop, value, nameof(conveniop)); }
        }
        
        public Nullable<decimal> porcaiu_a
        {
            get { return this._porcaiu_a; }
            set { this.SetProperty(ref this._porcaiu_a, value, nameof(porcaiu_a)); }
        }
        
        public Nullable<decimal> porcaiu_i
        {
            get { return this._porcaiu_i; }
            set { this.SetProperty(ref this._porcaiu_i, value, nameof(porcaiu_i)); }
        }
        
        public Nullable<decimal> porcaiu_u
        {
            get { return this._porcaiu_u; }
            set { this.SetProperty(ref this._porcaiu_u, value, nameof(porcaiu_u)); }
        }
        
        public string nodesctos
        {
            get { return this._nodesctos; }
            set { this.SetProperty(ref this._nodesctos, value, nameof(nodesctos)); }
        }
        
        public string foto
        {
            get { return this._foto; }
            set { this.SetProperty(ref this._foto, value, nameof(foto)); }
        }
        
        /// <summary>
        /// Assigning null clears this Nullable&lt;int&gt;, while pfinancia below has no null state.
        /// </summary>
        public Nullable<int> ultventa
        {
            get { return this._ultventa; }
            set { this.SetProperty(ref this._ultventa, value, nameof(ultventa)); }
        }
        
        public int pfinancia
        {
            get { return this._pfinancia; }
            set { this.SetProperty(ref this._pfinancia, value, nameof(pfinancia)); }
        }
        
        /// <summary>
        /// Like every member above, this only forwards to SetProperty. A new member therefore needs
        /// both a backing field and a property in this same shape, with nameof supplying the name.
        /// </summary>
        public string declara
        {
            get { return this._declara; }
            set { this.SetProperty(ref this._declara, value, nameof(declara)); }
        }
    }
}
