/*
 * Holds one row of contract-import data for a worker, covering identity, contact, affiliation
 * entities, pay, bank, benefit dates and absence, each as a typed property. Every property reads
 * its public backing field and writes through BaseModel's SetProperty, so code that assigns a
 * field directly skips SetProperty. Nothing here validates, converts or links values. Each
 * member's type decides what an unfilled row holds: DateTime members hold DateTime.MinValue, int
 * and decimal members hold 0, Boolean members hold false, and the nullable DateTime and Int32
 * members hold null.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Nomina
{
    public class ImportarContratosTemplate : BaseModel
    {
        /// <summary>
        /// Only strings and nullable members can show that a value is missing; for int, decimal,
        /// Boolean and plain DateTime members, an unset value cannot be told from a set 0, false or
        /// MinValue.
        /// </summary>
        public int Item { get => _Item; set => SetProperty(ref _Item, value); }
        public int _Item;
        /// <summary>
        /// Identity, name, civil-status and location-code members are raw strings with no format or
        /// length check, and any of them may be null or empty.
        /// </summary>
        public String Genero { get => _Genero; set => SetProperty(ref _Genero, value); }
        public String _Genero;
        public String TipoIdentificacion { get => _TipoIdentificacion; set => SetProperty(ref _TipoIdentificacion, value); }
        public String _TipoIdentificacion;
        public String NumeroIdentificacion { get => _NumeroIdentificacion; set => SetProperty(ref _NumeroIdentificacion, value); }
        public String _NumeroIdentificacion;
        public String PrimerNombre { get => _PrimerNombre; set => SetProperty(ref _PrimerNombre, value); }
        public String _PrimerNombre;
        public String SegundoNombre { get => _SegundoNombre; set => SetProperty(ref _SegundoNombre, value); }
        public String _SegundoNombre;
        public String PrimerApellido { get => _PrimerApellido; set => SetProperty(ref _PrimerApellido, value); }
        public String _PrimerApellido;
        public String SegundoApellido { get => _SegundoApellido; set => SetProperty(ref _SegundoApellido, value); }
        public String _SegundoApellido;
        public String EstadoCivil { get => _EstadoCivil; set => SetProperty(ref _EstadoCivil, value); }
        public String _EstadoCivil;
        public String CodigoLugarResidencia { get => _CodigoLugarResidencia; set => SetProperty(ref _CodigoLugarResidencia, value); }
        public String _CodigoLugarResidencia;
        public String CodigoLugarTrabajo { get => _CodigoLugarTrabajo; set => SetProperty(ref _CodigoLugarTrabajo, value); }
        public String _CodigoLugarTrabajo;
        public String DireccionVivienda { get => _DireccionVivienda; set => SetProperty(ref _DireccionVivienda, value); }
        public String _DireccionVivienda;
        public String Telefono { get => _Telefono; set => SetProperty(ref _Telefono, value); }
        public String _Telefono;
        public String Email { get => _Email; set => SetProperty(ref _Email, value); }
        public String _Email;
        /// <summary>
        /// FechaNacimiento is not nullable, so a row that never sets it reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime FechaNacimiento { get => _FechaNacimiento; set => SetProperty(ref _FechaNacimiento, value); }
        public DateTime _FechaNacimiento;
        public String TipoTrabajador { get => _TipoTrabajador; set => SetProperty(ref _TipoTrabajador, value); }
        public String _TipoTrabajador;       
        public String SubtipoTrabajador { get => _SubtipoTrabajador; set => SetProperty(ref _SubtipoTrabajador, value); }
        public String _SubtipoTrabajador;
        public Boolean AltoRiesgoPension { get => _AltoRiesgoPension; set => SetProperty(ref _AltoRiesgoPension, value); }
        public Boolean _AltoRiesgoPension;
        /// <summary>
        /// TipoContrato is a bare int with no enum or range here, so any integer is accepted and an
        /// unset row reads 0.
        /// </summary>
        public int TipoContrato { get => _TipoContrato; set => SetProperty(ref _TipoContrato, value); }
        public int _TipoContrato;
        public Boolean SalarioIntegral { get => _SalarioIntegral; set => SetProperty(ref _SalarioIntegral, value); }
        public Boolean _SalarioIntegral;
        /// <summary>
        /// FechaIngreso always holds a date (MinValue when unset), while FechaRetiro stays null for
        /// a row with no retirement date.
        /// </summary>
        public DateTime FechaIngreso { get => _FechaIngreso; set => SetProperty(ref _FechaIngreso, value); }
        public DateTime _FechaIngreso;
        public DateTime? FechaRetiro { get => _FechaRetiro; set => SetProperty(ref _FechaRetiro, value); }
        public DateTime? _FechaRetiro;
        public String PlantillaTurnos { get => _PlantillaTurnos; set => SetProperty(ref _PlantillaTurnos, value); }
        public String _PlantillaTurnos;
        /// <summary>
        /// Each affiliation entity (EPS, pension, cesantías, ARL, caja) carries a NIT and a name as
        /// two separate strings that nothing here matches against each other. These properties are
        /// declared before their fields, which C# allows.
        /// </summary>
        public String NitEPS { get => _NitEPS; set => SetProperty(ref _NitEPS, value); }
        public String NombreEps { get => _NombreEps; set => SetProperty(ref _NombreEps, value); }
        public String _NitEPS;
        public String _NombreEps;
        public String NitAfpPension { get => _NitAfpPension; set => SetProperty(ref _NitAfpPension, value); }
        public String NombreAFPPension { get => _NombreAFPPension; set => SetProperty(ref _NombreAFPPension, value); }
        public String _NitAfpPension;
        public String _NombreAFPPension;
        public String NitAfpCesantias { get => _NitAfpCesantias; set => SetProperty(ref _NitAfpCesantias, value); }
        public String NombreAfpCesantias { get => _NombreAfpCesantias; set => SetProperty(ref _NombreAfpCesantias, value); }
        public String _NitAfpCesantias;
        public String _NombreAfpCesantias;
        /// <summary>
        /// SalBasico and UsarSalarioDelCargo are stored side by side; this class does not choose
        /// between them.
        /// </summary>
        public decimal SalBasico { get => _SalBasico; set => SetProperty(ref _SalBasico, value); }
        public decimal _SalBasico;
        /// <summary>
        /// FormaPago and TipoCuenta are plain integer codes and MedioPago is free text; none is
        /// checked against a list here.
        /// </summary>
        public Int32 FormaPago { get => _FormaPago; set => SetProperty(ref _FormaPago, value); }
        public Int32 _FormaPago;
        public String MedioPago { get => _MedioPago; set => SetProperty(ref _MedioPago, value); }
        public String _MedioPago;
        public String Cuenta { get => _Cuenta; set => SetProperty(ref _Cuenta, value); }
        public String _Cuenta;
        public int TipoCuenta { get => _TipoCuenta; set => SetProperty(ref _TipoCuenta, value); }
        public int _TipoCuenta;
        public String NitBanco { get => _NitBanco; set => SetProperty(ref _NitBanco, value); }
        public String _NitBanco;
        public String Banco { get => _Banco; set => SetProperty(ref _Banco, value); }
        public String _Banco;
        public Boolean UsarSalarioDelCargo { get => _UsarSalarioDelCargo; set => SetProperty(ref _UsarSalarioDelCargo, value); }
        public Boolean _UsarSalarioDelCargo;
        public String Cargo { get => _Cargo; set => SetProperty(ref _Cargo, value); }
        public String _Cargo;
        /// <summary>
        /// The last-benefit dates are nullable, so null means no date was given for that benefit.
        /// </summary>
        public DateTime? UltimasVacaciones { get => _UltimasVacaciones; set => SetProperty(ref _UltimasVacaciones, value); }
        public DateTime? _UltimasVacaciones;
        public DateTime? UltimasCesantias { get => _UltimasCesantias; set => SetProperty(ref _UltimasCesantias, value); }
        public DateTime? _UltimasCesantias;
        public DateTime? UltimosInteresesCesantias { get => _UltimosInteresesCesantias; set => SetProperty(ref _UltimosInteresesCesantias, value); }
        public DateTime? _UltimosInteresesCesantias;
        public DateTime? UltimaPrima { get => _UltimaPrima; set => SetProperty(ref _UltimaPrima, value); }
        public DateTime? _UltimaPrima;
        public DateTime? UltimoAumento { get => _UltimoAumento; set => SetProperty(ref _UltimoAumento, value); }
        public DateTime? _UltimoAumento;
        public String NitArl { get => _NitArl; set => SetProperty(ref _NitArl, value); }
        public String _NitArl;
        public String NitCajaCompensacion { get => _NitCajaCompensacion; set => SetProperty(ref _NitCajaCompensacion, value); }
        public String _NitCajaCompensacion;
        public string NombreArl { get => _NombreArl; set => SetProperty(ref _NombreArl, value); }
        public string NombreCajaCompensacion { get => _NombreCajaCompensacion; set => SetProperty(ref _NombreCajaCompensacion, value); }
        public string _NombreArl;
        public string _NombreCajaCompensacion;
        /// <summary>
        /// Unlike FechaRetiro, FechaVenceContrato is not nullable, so a contract with no end date
        /// still carries DateTime.MinValue.
        /// </summary>
        public DateTime FechaVenceContrato { get => _FechaVenceContrato; set => SetProperty(ref _FechaVenceContrato, value); }
        public DateTime _FechaVenceContrato;
        /// <summary>
        /// The absence start, end and concept are independent nullables; nothing here requires all
        /// three together or the start to come before the end.
        /// </summary>
        public DateTime? FechaAusentismoInicial { get => _FechaAusentismoInicial; set => SetProperty(ref _FechaAusentismoInicial, value); }
        public DateTime? _FechaAusentismoInicial;
        public DateTime? FechaAusentismoFinal { get => _FechaAusentismoFinal; set => SetProperty(ref _FechaAusentismoFinal, value); }
        public DateTime? _FechaAusentismoFinal;
        public Int32? ConceptoAusentismo { get => _ConceptoAusentismo; set => SetProperty(ref _ConceptoAusentismo, value); }
        public Int32? _ConceptoAusentismo;
        // Work area of the employee (for example "Dispensario", "Laboratorio", "Administrativo").
        public String Sector { get => _Sector; set => SetProperty(ref _Sector, value); }
        /// <summary>
        /// Backing field of Sector; like the others it is public and can be set without
        /// SetProperty.
        /// </summary>
        public String _Sector;
    }
}
