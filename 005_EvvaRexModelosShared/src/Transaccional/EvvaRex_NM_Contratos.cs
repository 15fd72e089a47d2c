/*
 * Holds one payroll contract as a sqlite-net model whose mapped values each sit in a private field
 * written through SetProperty from BaseModel. The five related objects and seven child collections
 * carry the Ignore attribute, so sqlite-net neither stores nor loads them; whoever reads the
 * contract must attach them. The constructor gives all seven collections empty instances. The
 * members near the end give the tagging code the contract's key, label and a fixed list of tag
 * groups through IEtiquetable.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Collections.ObjectModel;
    using EvvaRex.Modelos.Shared.Base;
    using SQLite;
    using EvvaRex.Modelos.Shared.Enums;

    /// <summary>
    /// The Ignore-marked block after the navigation members implements IEtiquetable. Every other
    /// property has a public get and set with no Ignore attribute, so it is part of the sqlite-net
    /// table mapping.
    /// </summary>
    public class EvvaRex_NM_Contratos  : BaseModel, IEtiquetable
    {

        /// <summary>
        /// Stored flag with no Ignore attribute, so it is a column like the contract data below it.
        /// Nothing here derives it from IdMedioDePago, so the flag and the payment method can
        /// disagree until some caller sets both.
        /// </summary>
        private bool _MedioPagoRequiereBanco;
        public bool MedioPagoRequiereBanco
        {
            get { return _MedioPagoRequiereBanco; }
            set { SetProperty(ref _MedioPagoRequiereBanco, value); }
        }

        /// <summary>
        /// Only the seven child collections are created here, so code can add items or bind to them
        /// right after construction without a null check. The five single references and Etiquetas
        /// stay null until assigned. Replacing a collection later goes through its setter, and any
        /// holder of the old instance keeps seeing the old one.
        /// </summary>
        public EvvaRex_NM_Contratos()
        {
            this.EvvaRex_NM_Contratos_Conceptos = new ObservableCollection<EvvaRex_NM_Contratos_Conceptos>();
            this.EvvaRex_NM_Novedades = new ObservableCollection<EvvaRex_NM_Novedades>();
            this.EvvaRex_NM_AusentismoProgramado = new ObservableCollection<EvvaRex_NM_AusentismoProgramado>();
            this.EvvaRex_NM_OtrasDeducciones = new ObservableCollection<EvvaRex_NM_OtrasDeducciones>();
            this.EvvaRex_NM_Nomina = new ObservableCollection<EvvaRex_NM_Nomina>();
            this.EvvaRex_NM_Contratos_HistoricoSalario = new ObservableCollection<EvvaRex_NM_Contratos_HistoricoSalario>();
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
        }


        /// <summary>
        /// Key of the contract: KeyName returns the literal "Id" and TagIdEntidad returns this
        /// value. It is decimal, the same type as EvvaRex_NM_Novedades.IdContrato, so the two
        /// compare without conversion.
        /// </summary>
        private decimal _Id;
        public decimal Id
        {
            get { return this._Id; }
            set { SetProperty(ref _Id, value); }
        }


        /// <summary>
        /// Decimal reference to the contract's third party; it reads 0 until set, and the class
        /// keeps no matching navigation object for it.
        /// </summary>
        private decimal _IdTercero;
        public decimal IdTercero
        {
            get { return this._IdTercero; }
            set { SetProperty(ref _IdTercero, value); }
        }


        /// <summary>
        /// Kept separate from FechaRetiro and FechaVence. Nothing in this class derives it from
        /// those dates, so the flag and the dates can disagree.
        /// </summary>
        private bool _ContratoActivo;
        public bool ContratoActivo
        {
            get { return this._ContratoActivo; }
            set { SetProperty(ref _ContratoActivo, value); }
        }


        /// <summary>
        /// DescripcionEntidad returns this value unchanged, so a contract with no number also has a
        /// null description for tagging.
        /// </summary>
        private string _NumeroContrato;
        public string NumeroContrato
        {
            get { return this._NumeroContrato; }
            set { SetProperty(ref _NumeroContrato, value); }
        }


        /// <summary>
        /// Nullable int, unlike IdCargo, IdMedioDePago and IdTipoContrato, which read 0 when never
        /// assigned and so cannot tell "unset" from an id of 0.
        /// </summary>
        private Nullable<int> _IdSedeLaboral;
        public Nullable<int> IdSedeLaboral
        {
            get { return this._IdSedeLaboral; }
            set { SetProperty(ref _IdSedeLaboral, value); }
        }


        /// <summary>
        /// Not nullable: a contract saved before this is assigned stores DateTime.MinValue instead
        /// of an empty value.
        /// </summary>
        private System.DateTime _FechaIngreso;
        public System.DateTime FechaIngreso
        {
            get { return this._FechaIngreso; }
            set { SetProperty(ref _FechaIngreso, value); }
        }


        /// <summary>
        /// The end, retirement and last-settlement dates below are nullable, so each can stay
        /// unset. None of them is checked against FechaIngreso or against the others here.
        /// </summary>
        private Nullable<System.DateTime> _FechaVence;
        public Nullable<System.DateTime> FechaVence
        {
            get { return this._FechaVence; }
            set { SetProperty(ref _FechaVence, value); }
        }


        private Nullable<System.DateTime> _FechaRetiro;
        public Nullable<System.DateTime> FechaRetiro
        {
            get { return this._FechaRetiro; }
            set { SetProperty(ref _FechaRetiro, value); }
        }


        private Nullable<System.DateTime> _UltimasVacaciones;
        public Nullable<System.DateTime> UltimasVacaciones
        {
            get { return this._UltimasVacaciones; }
            set { SetProperty(ref _UltimasVacaciones, value); }
        }


        private Nullable<System.DateTime> _UltimasCesantias;
        public Nullable<System.DateTime> UltimasCesantias
        {
            get { return this._UltimasCesantias; }
            set { SetProperty(ref _UltimasCesantias, value); }
        }


        private Nullable<System.DateTime> _UltimosInteresesCesantias;
        public Nullable<System.DateTime> UltimosInteresesCesantias
        {
            get { return this._UltimosInteresesCesantias; }
            set { SetProperty(ref _UltimosInteresesCesantias, value); }
        }


        private Nullable<System.DateTime> _UltimaPrima;
        public Nullable<System.DateTime> UltimaPrima
        {
            get { return this._UltimaPrima; }
            set { SetProperty(ref _UltimaPrima, value); }
        }


        private Nullable<System.DateTime> _UltimoAumento;
        public Nullable<System.DateTime> UltimoAumento
        {
            get { return this._UltimoAumento; }
            set { SetProperty(ref _UltimoAumento, value); }
        }


        /// <summary>
        /// Int id stored beside the EvvaRex_NM_Cargos navigation reference. Setting either one does
        /// not update the other.
        /// </summary>
        private int _IdCargo;
        public int IdCargo
        {
            get { return this._IdCargo; }
            set { SetProperty(ref _IdCargo, value); }
        }


        private int _IdMedioDePago;
        public int IdMedioDePago
        {
            get { return this._IdMedioDePago; }
            set { SetProperty(ref _IdMedioDePago, value); }
        }


        /// <summary>
        /// Both this flag and ValorSalario are stored. No code here copies a cargo's salary into
        /// ValorSalario when the flag is true.
        /// </summary>
        private bool _UsarSalarioDelCargo;
        public bool UsarSalarioDelCargo
        {
            get { return this._UsarSalarioDelCargo; }
            set { SetProperty(ref _UsarSalarioDelCargo, value); }
        }


        /// <summary>
        /// Free-text account data. TipoCuentaBancaria is a plain string independent of the
        /// EvvaRex_TipoCuentaBancaria reference, and NumeroCuenta further down is yet another
        /// string; the class keeps all three unrelated.
        /// </summary>
        private string _CuentaBancaria;
        public string CuentaBancaria
        {
            get { return this._CuentaBancaria; }
            set { SetProperty(ref _CuentaBancaria, value); }
        }


        private string _TipoCuentaBancaria;
        public string TipoCuentaBancaria
        {
            get { return this._TipoCuentaBancaria; }
            set { SetProperty(ref _TipoCuentaBancaria, value); }
        }


        /// <summary>
        /// Nullable decimal ids for the financial and social-security entities, so each can be left
        /// null. The class has no navigation objects for them, so callers resolve the entities
        /// themselves.
        /// </summary>
        private Nullable<decimal> _IdEntidadFinanciera;
        public Nullable<decimal> IdEntidadFinanciera
        {
            get { return this._IdEntidadFinanciera; }
            set { SetProperty(ref _IdEntidadFinanciera, value); }
        }


        private Nullable<decimal> _IdAdminsitradoraRiesgosLabARL;
        public Nullable<decimal> IdAdminsitradoraRiesgosLabARL
        {
            get { return this._IdAdminsitradoraRiesgosLabARL; }
            set { SetProperty(ref _IdAdminsitradoraRiesgosLabARL, value); }
        }


        private Nullable<decimal> _IdEntidadAdministraPensionAFP;
        public Nullable<decimal> IdEntidadAdministraPensionAFP
        {
            get { return this._IdEntidadAdministraPensionAFP; }
            set { SetProperty(ref _IdEntidadAdministraPensionAFP, value); }
        }


        private Nullable<decimal> _IdEntidadAdminsitraCesantiasAFP;
        public Nullable<decimal> IdEntidadAdminsitraCesantiasAFP
        {
            get { return this._IdEntidadAdminsitraCesantiasAFP; }
            set { SetProperty(ref _IdEntidadAdminsitraCesantiasAFP, value); }
        }


        private Nullable<decimal> _IdEntidadPrestadoraSaludEPS;
        public Nullable<decimal> IdEntidadPrestadoraSaludEPS
        {
            get { return this._IdEntidadPrestadoraSaludEPS; }
            set { SetProperty(ref _IdEntidadPrestadoraSaludEPS, value); }
        }


        private Nullable<decimal> _IdCajaCompensacionCCF;
        public Nullable<decimal> IdCajaCompensacionCCF
        {
            get { return this._IdCajaCompensacionCCF; }
            set { SetProperty(ref _IdCajaCompensacionCCF, value); }
        }


        /// <summary>
        /// The booleans from here to AltoRiesgoPension are independent. This class enforces no
        /// combination among them, for example SalarioIntegral together with SubsidioTransporte.
        /// </summary>
        private bool _SubsidioTransporte;
        public bool SubsidioTransporte
        {
            get { return this._SubsidioTransporte; }
            set { SetProperty(ref _SubsidioTransporte, value); }
        }


        private bool _SalarioIntegral;
        public bool SalarioIntegral
        {
            get { return this._SalarioIntegral; }
            set { SetProperty(ref _SalarioIntegral, value); }
        }


        /// <summary>
        /// Decimal salary value, 0 when never set; nothing here limits its range or sign.
        /// </summary>
        private decimal _ValorSalario;
        public decimal ValorSalario
        {
            get { return this._ValorSalario; }
            set { SetProperty(ref _ValorSalario, value); }
        }


        /// <summary>
        /// Like IdCargo, this int id and the EvvaRex_NM_TiposDeContrato reference are set
        /// separately and are not synchronised.
        /// </summary>
        private int _IdTipoContrato;
        public int IdTipoContrato
        {
            get { return this._IdTipoContrato; }
            set { SetProperty(ref _IdTipoContrato, value); }
        }


        /// <summary>
        /// IdTagTipoEmpleado and IdTagSubtipoEmpleado are plain ints; this class does not check
        /// that the subtype belongs to the type.
        /// </summary>
        private int _IdTagTipoEmpleado;
        public int IdTagTipoEmpleado
        {
            get { return this._IdTagTipoEmpleado; }
            set { SetProperty(ref _IdTagTipoEmpleado, value); }
        }


        private int _IdTagSubtipoEmpleado;
        public int IdTagSubtipoEmpleado
        {
            get { return this._IdTagSubtipoEmpleado; }
            set { SetProperty(ref _IdTagSubtipoEmpleado, value); }
        }


        private bool _TrabajadorDeTiempoParcial;
        public bool TrabajadorDeTiempoParcial
        {
            get { return this._TrabajadorDeTiempoParcial; }
            set { SetProperty(ref _TrabajadorDeTiempoParcial, value); }
        }


        private bool _AltoRiesgoPension;
        public bool AltoRiesgoPension
        {
            get { return this._AltoRiesgoPension; }
            set { SetProperty(ref _AltoRiesgoPension, value); }
        }


        /// <summary>
        /// Ignore keeps this reference out of the table. It is null until the loading code assigns
        /// it, and assigning it changes no id field of the contract.
        /// </summary>
        private Merlin_Contratos _Merlin_Contratos;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get { return this._Merlin_Contratos; }
            set { SetProperty(ref _Merlin_Contratos, value); }
        }


        /// <summary>
        /// Created empty in the constructor. Because of Ignore, saving the contract through
        /// sqlite-net writes none of these items, and loading it leaves the collection empty.
        /// </summary>
        private  ObservableCollection<EvvaRex_NM_Contratos_Conceptos> _EvvaRex_NM_Contratos_Conceptos;
        [SQLite.IgnoreAttribute]
        public virtual  ObservableCollection<EvvaRex_NM_Contratos_Conceptos> EvvaRex_NM_Contratos_Conceptos
        {
             get { return this._EvvaRex_NM_Contratos_Conceptos; } 
             set { SetProperty(ref _EvvaRex_NM_Contratos_Conceptos, value); }
        }


        private  ObservableCollection<EvvaRex_NM_Novedades> _EvvaRex_NM_Novedades;
        [SQLite.IgnoreAttribute]
        public virtual  ObservableCollection<EvvaRex_NM_Novedades> EvvaRex_NM_Novedades
        {
             get { return this._EvvaRex_NM_Novedades; } 
             set { SetProperty(ref _EvvaRex_NM_Novedades, value); }
        }


        private EvvaRex_NM_Cargos _EvvaRex_NM_Cargos;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_NM_Cargos EvvaRex_NM_Cargos
        {
            get { return this._EvvaRex_NM_Cargos; }
            set { SetProperty(ref _EvvaRex_NM_Cargos, value); }
        }


        private EvvaRex_NM_TiposDeContrato _EvvaRex_NM_TiposDeContrato;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_NM_TiposDeContrato EvvaRex_NM_TiposDeContrato
        {
            get { return this._EvvaRex_NM_TiposDeContrato; }
            set { SetProperty(ref _EvvaRex_NM_TiposDeContrato, value); }
        }


        private  ObservableCollection<EvvaRex_NM_AusentismoProgramado> _EvvaRex_NM_AusentismoProgramado;
        [SQLite.IgnoreAttribute]
        public virtual  ObservableCollection<EvvaRex_NM_AusentismoProgramado> EvvaRex_NM_AusentismoProgramado
        {
             get { return this._EvvaRex_NM_AusentismoProgramado; } 
             set { SetProperty(ref _EvvaRex_NM_AusentismoProgramado, value); }
        }


        private  ObservableCollection<EvvaRex_NM_OtrasDeducciones> _EvvaRex_NM_OtrasDeducciones;
        [SQLite.IgnoreAttribute]
        public virtual  ObservableCollection<EvvaRex_NM_OtrasDeducciones> EvvaRex_NM_OtrasDeducciones
        {
             get { return this._EvvaRex_NM_OtrasDeducciones; } 
             set { SetProperty(ref _EvvaRex_NM_OtrasDeducciones, value); }
        }


        /// <summary>
        /// The nómina collection here is separate from the one each EvvaRex_NM_Novedades holds.
        /// Adding an item to one does not add it to the other.
        /// </summary>
        private  ObservableCollection<EvvaRex_NM_Nomina> _EvvaRex_NM_Nomina;
        [SQLite.IgnoreAttribute]
        public virtual  ObservableCollection<EvvaRex_NM_Nomina> EvvaRex_NM_Nomina
        {
             get { return this._EvvaRex_NM_Nomina; } 
             set { SetProperty(ref _EvvaRex_NM_Nomina, value); }
        }


        private  ObservableCollection<EvvaRex_NM_Contratos_HistoricoSalario> _EvvaRex_NM_Contratos_HistoricoSalario;
        [SQLite.IgnoreAttribute]
        public virtual  ObservableCollection<EvvaRex_NM_Contratos_HistoricoSalario> EvvaRex_NM_Contratos_HistoricoSalario
        {
             get { return this._EvvaRex_NM_Contratos_HistoricoSalario; } 
             set { SetProperty(ref _EvvaRex_NM_Contratos_HistoricoSalario, value); }
        }


        private  ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        [SQLite.IgnoreAttribute]
        public virtual  ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
             get { return this._Merlin_MovimientoDocumentosFacturacion_Enc; } 
             set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }


        private EvvaRex_TipoCuentaBancaria _EvvaRex_TipoCuentaBancaria;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_TipoCuentaBancaria EvvaRex_TipoCuentaBancaria
        {
            get { return this._EvvaRex_TipoCuentaBancaria; }
            set { SetProperty(ref _EvvaRex_TipoCuentaBancaria, value); }
        }


        /// <summary>
        /// In-memory reference only. No unit-of-measure id is stored in this class beside it.
        /// </summary>
        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida
        {
            get { return this._Merlin_UnidadesDeMedida; }
            set { SetProperty(ref _Merlin_UnidadesDeMedida, value); }
        }



        /// <summary>
        /// Boxes the decimal Id, so object.Equals with a boxed int of the same number returns
        /// false; comparisons must unbox to decimal.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public object TagIdEntidad { get { return Id; } }
        /// <summary>
        /// Plain auto-property, so setting it does not go through SetProperty; it stays null until
        /// assigned.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }
        /// <summary>
        /// Fixed literal that happens to match the class name; renaming the class leaves the string
        /// unchanged.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public string ClassName { get { return "EvvaRex_NM_Contratos"; } }
        [SQLite.IgnoreAttribute]
        public string KeyName { get { return "Id"; } }
        /// <summary>
        /// Casts the enum member to int, so its numeric value depends on how TipoEntidadEtiquetable
        /// numbers that member.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public int TagTipoEntidad { get { return (int)TipoEntidadEtiquetable.EvvaRex_NM_Contratos; } }
        [SQLite.IgnoreAttribute]
        public string DescripcionEntidad { get { return NumeroContrato; } }
        [SQLite.IgnoreAttribute]
        public string Titulo { get { return "Etiquetas contrato nómina"; } }
        /// <summary>
        /// Plain auto-property like Tags and FiltroGrupo; it is false and the lists are null until
        /// set, and changing them goes around SetProperty.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public bool LockQueryTags { get; set; }
        [SQLite.IgnoreAttribute]
        public List<EvvaRex_Tags> Tags { get; set; }
        [SQLite.IgnoreAttribute]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos
        {
            // Builds a new collection of four new group objects on every read. Changes to a
            // returned instance are lost on the next read, and two reads are never the same
            // reference. The first three groups pair CantidadEsperada 1 with Multiplicidad "=";
            // the last pairs it with "<=".
            get
            {
                return new ObservableCollection<EvvaRex_GrupoTag>()
                {
                    new EvvaRex_GrupoTag(){ IdGrupoTag = 52, CanUserAddNew = false, NombreGrupoTag = "Tipo de Contrato Nómina", CantidadEsperada = 1, Multiplicidad ="="},
                    new EvvaRex_GrupoTag(){ IdGrupoTag = 54, CanUserAddNew = false, NombreGrupoTag = "Tipo de Trabajador", CantidadEsperada = 1, Multiplicidad="=" },
                    new EvvaRex_GrupoTag(){ IdGrupoTag = 55, CanUserAddNew = false, NombreGrupoTag = "Subtipo de Trabajador", CantidadEsperada = 1, Multiplicidad="=" },
                    new EvvaRex_GrupoTag(){ IdGrupoTag = 58, CanUserAddNew = false, NombreGrupoTag = "Tipo de Nota de Ajuste", CantidadEsperada = 1, Multiplicidad="<=" }
                };
            }
        }

        /// <summary>
        /// Unlike the child collections, this is not created in the constructor, so it is null
        /// until assigned.
        /// </summary>
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;
        [SQLite.IgnoreAttribute]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas
        {
            get => _Etiquetas; set { SetProperty(ref _Etiquetas, value); }
        }

        // PILA / electronic-payroll data of the contract that TerceroFuncs.ValidarTipoContrato clears by contract type
        private bool _AportanteDelSistemaGeneralDePensiones;
        /// <summary>
        /// Every property below is stored, since none carries Ignore. Each uses the same
        /// field-plus-SetProperty pattern as above, written as one-line expression bodies.
        /// </summary>
        public bool AportanteDelSistemaGeneralDePensiones { get => _AportanteDelSistemaGeneralDePensiones; set => SetProperty(ref _AportanteDelSistemaGeneralDePensiones, value); }
        private bool _EnCargoDeEmpleadorPensionado;
        public bool EnCargoDeEmpleadorPensionado { get => _EnCargoDeEmpleadorPensionado; set => SetProperty(ref _EnCargoDeEmpleadorPensionado, value); }
        private bool _BitContratoTerminadoInformePatronal;
        public bool BitContratoTerminadoInformePatronal { get => _BitContratoTerminadoInformePatronal; set => SetProperty(ref _BitContratoTerminadoInformePatronal, value); }
        private bool _BitFondoSolidaridadSubsistencia;
        public bool BitFondoSolidaridadSubsistencia { get => _BitFondoSolidaridadSubsistencia; set => SetProperty(ref _BitFondoSolidaridadSubsistencia, value); }
        private bool _BitPensionadoCompartido;
        public bool BitPensionadoCompartido { get => _BitPensionadoCompartido; set => SetProperty(ref _BitPensionadoCompartido, value); }
        private bool _BitPensionadoPorVejez;
        public bool BitPensionadoPorVejez { get => _BitPensionadoPorVejez; set => SetProperty(ref _BitPensionadoPorVejez, value); }
        private bool _BitPensionadoTrabajador;
        public bool BitPensionadoTrabajador { get => _BitPensionadoTrabajador; set => SetProperty(ref _BitPensionadoTrabajador, value); }
        private bool _BitVendedorComisionista;
        public bool BitVendedorComisionista { get => _BitVendedorComisionista; set => SetProperty(ref _BitVendedorComisionista, value); }
        private bool _Cotiza_FondoSolidaridadPensional;
        public bool Cotiza_FondoSolidaridadPensional { get => _Cotiza_FondoSolidaridadPensional; set => SetProperty(ref _Cotiza_FondoSolidaridadPensional, value); }
        /// <summary>
        /// The two contributor identifications and the two verification digits are nullable
        /// decimals stored as given. The class neither computes nor checks a digit against its
        /// identification.
        /// </summary>
        private decimal? _IdentificacionAportante;
        public decimal? IdentificacionAportante { get => _IdentificacionAportante; set => SetProperty(ref _IdentificacionAportante, value); }
        private decimal? _IdentificacionAportante2;
        public decimal? IdentificacionAportante2 { get => _IdentificacionAportante2; set => SetProperty(ref _IdentificacionAportante2, value); }
        private decimal? _DigitoVerificacionAportante;
        public decimal? DigitoVerificacionAportante { get => _DigitoVerificacionAportante; set => SetProperty(ref _DigitoVerificacionAportante, value); }
        private decimal? _DigitoVerificacionAportante2;
        public decimal? DigitoVerificacionAportante2 { get => _DigitoVerificacionAportante2; set => SetProperty(ref _DigitoVerificacionAportante2, value); }
        private decimal? _IdTipoTrabajador_PilaOperadores;
        public decimal? IdTipoTrabajador_PilaOperadores { get => _IdTipoTrabajador_PilaOperadores; set => SetProperty(ref _IdTipoTrabajador_PilaOperadores, value); }
        private decimal? _IdTipoCotizanteJubilado_FondoPensionesEmpleadosSector;
        public decimal? IdTipoCotizanteJubilado_FondoPensionesEmpleadosSector { get => _IdTipoCotizanteJubilado_FondoPensionesEmpleadosSector; set => SetProperty(ref _IdTipoCotizanteJubilado_FondoPensionesEmpleadosSector, value); }
        private decimal? _IdSubTipoCotizante_PensionadoAsociadoAFP;
        public decimal? IdSubTipoCotizante_PensionadoAsociadoAFP { get => _IdSubTipoCotizante_PensionadoAsociadoAFP; set => SetProperty(ref _IdSubTipoCotizante_PensionadoAsociadoAFP, value); }
        private decimal? _IdDepartamentoLabora;
        public decimal? IdDepartamentoLabora { get => _IdDepartamentoLabora; set => SetProperty(ref _IdDepartamentoLabora, value); }
        private decimal? _IdMunicipioLabora;
        public decimal? IdMunicipioLabora { get => _IdMunicipioLabora; set => SetProperty(ref _IdMunicipioLabora, value); }
        private decimal? _IdSucursalDelCliente;
        public decimal? IdSucursalDelCliente { get => _IdSucursalDelCliente; set => SetProperty(ref _IdSucursalDelCliente, value); }
        private decimal? _IdEntidadPensionAntiguaCajaNacional_FPS;
        public decimal? IdEntidadPensionAntiguaCajaNacional_FPS { get => _IdEntidadPensionAntiguaCajaNacional_FPS; set => SetProperty(ref _IdEntidadPensionAntiguaCajaNacional_FPS, value); }
        private decimal? _IdEntidadPensionadoACargo;
        public decimal? IdEntidadPensionadoACargo { get => _IdEntidadPensionadoACargo; set => SetProperty(ref _IdEntidadPensionadoACargo, value); }
        private decimal? _IdTipoDeIdentificacion_AportanteSEDE;
        public decimal? IdTipoDeIdentificacion_AportanteSEDE { get => _IdTipoDeIdentificacion_AportanteSEDE; set => SetProperty(ref _IdTipoDeIdentificacion_AportanteSEDE, value); }
        private decimal? _IdMunicipio_Residencia_AportanteSECCIONAL;
        public decimal? IdMunicipio_Residencia_AportanteSECCIONAL { get => _IdMunicipio_Residencia_AportanteSECCIONAL; set => SetProperty(ref _IdMunicipio_Residencia_AportanteSECCIONAL, value); }
        private decimal? _IdEntidadPagadora_Compartida;
        public decimal? IdEntidadPagadora_Compartida { get => _IdEntidadPagadora_Compartida; set => SetProperty(ref _IdEntidadPagadora_Compartida, value); }
        private decimal? _IdTagClaseDeRiesgo;
        public decimal? IdTagClaseDeRiesgo { get => _IdTagClaseDeRiesgo; set => SetProperty(ref _IdTagClaseDeRiesgo, value); }
        /// <summary>
        /// Nullable decimals with no range check here. The class does not fix whether a value is a
        /// fraction or a whole percentage.
        /// </summary>
        private decimal? _PorcentajePagoEps;
        public decimal? PorcentajePagoEps { get => _PorcentajePagoEps; set => SetProperty(ref _PorcentajePagoEps, value); }
        private decimal? _PorcentajePagoARL;
        public decimal? PorcentajePagoARL { get => _PorcentajePagoARL; set => SetProperty(ref _PorcentajePagoARL, value); }
        private decimal? _PorcentajeTrabajadorDependiente;
        public decimal? PorcentajeTrabajadorDependiente { get => _PorcentajeTrabajadorDependiente; set => SetProperty(ref _PorcentajeTrabajadorDependiente, value); }
        /// <summary>
        /// Separate from CuentaBancaria; the class copies nothing between the two account strings.
        /// </summary>
        private string _NumeroCuenta;
        public string NumeroCuenta { get => _NumeroCuenta; set => SetProperty(ref _NumeroCuenta, value); }
        private string _NumeroSena;
        public string NumeroSena { get => _NumeroSena; set => SetProperty(ref _NumeroSena, value); }
        private string _AreaTrabajo;
        public string AreaTrabajo { get => _AreaTrabajo; set => SetProperty(ref _AreaTrabajo, value); }
        /// <summary>
        /// Identification and name of the pensioner are free strings.
        /// TipoIdentificacionPensionadoEmpleadorPension is also a string, not an id like the other
        /// type fields.
        /// </summary>
        private string _IdentificacionPensionadoEmpleadorPension;
        public string IdentificacionPensionadoEmpleadorPension { get => _IdentificacionPensionadoEmpleadorPension; set => SetProperty(ref _IdentificacionPensionadoEmpleadorPension, value); }
        private string _PrimerNombrePensionadoEmpleadorPension;
        public string PrimerNombrePensionadoEmpleadorPension { get => _PrimerNombrePensionadoEmpleadorPension; set => SetProperty(ref _PrimerNombrePensionadoEmpleadorPension, value); }
        private string _SegundoNombrePensionadoEmpleadorPension;
        public string SegundoNombrePensionadoEmpleadorPension { get => _SegundoNombrePensionadoEmpleadorPension; set => SetProperty(ref _SegundoNombrePensionadoEmpleadorPension, value); }
        private string _PrimerApellidoPensionadoEmpleadorPension;
        public string PrimerApellidoPensionadoEmpleadorPension { get => _PrimerApellidoPensionadoEmpleadorPension; set => SetProperty(ref _PrimerApellidoPensionadoEmpleadorPension, value); }
        private string _SegundoApellidoPensionadoEmpleadorPension;
        public string SegundoApellidoPensionadoEmpleadorPension { get => _SegundoApellidoPensionadoEmpleadorPension; set => SetProperty(ref _SegundoApellidoPensionadoEmpleadorPension, value); }
        private string _TipoIdentificacionPensionadoEmpleadorPension;
        public string TipoIdentificacionPensionadoEmpleadorPension { get => _TipoIdentificacionPensionadoEmpleadorPension; set => SetProperty(ref _TipoIdentificacionPensionadoEmpleadorPension, value); }
        private string _TelefonoPensionadoPensionado;
        public string TelefonoPensionadoPensionado { get => _TelefonoPensionadoPensionado; set => SetProperty(ref _TelefonoPensionadoPensionado, value); }
        private string _DireccionPensionadoPensionado;
        public string DireccionPensionadoPensionado { get => _DireccionPensionadoPensionado; set => SetProperty(ref _DireccionPensionadoPensionado, value); }
        private string _MotivosTerminacionContrato;
        public string MotivosTerminacionContrato { get => _MotivosTerminacionContrato; set => SetProperty(ref _MotivosTerminacionContrato, value); }
        private string _LugarResidenciaPensionadoPensionado;
        public string LugarResidenciaPensionadoPensionado { get => _LugarResidenciaPensionadoPensionado; set => SetProperty(ref _LugarResidenciaPensionadoPensionado, value); }
        private string _EmailPensionadoPensionado;
        public string EmailPensionadoPensionado { get => _EmailPensionadoPensionado; set => SetProperty(ref _EmailPensionadoPensionado, value); }
        private string _NumeroContratoAnterior;
        public string NumeroContratoAnterior { get => _NumeroContratoAnterior; set => SetProperty(ref _NumeroContratoAnterior, value); }
        /// <summary>
        /// DiasPreaviso and NumeroMesesPreaviso are independent ints that read 0 when unset.
        /// Neither is derived from the other.
        /// </summary>
        private int _DiasPreaviso;
        public int DiasPreaviso { get => _DiasPreaviso; set => SetProperty(ref _DiasPreaviso, value); }
        private int _NumeroMesesPreaviso;
        public int NumeroMesesPreaviso { get => _NumeroMesesPreaviso; set => SetProperty(ref _NumeroMesesPreaviso, value); }
        /// <summary>
        /// Int counter or amount that reads 0 when unset. Nothing in the class constrains it.
        /// </summary>
        private int _RecursoDestinadoInvestigacion;
        public int RecursoDestinadoInvestigacion { get => _RecursoDestinadoInvestigacion; set => SetProperty(ref _RecursoDestinadoInvestigacion, value); }
    }
}
