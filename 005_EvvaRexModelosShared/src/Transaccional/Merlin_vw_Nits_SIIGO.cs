/*
 * Holds one wide record of forty-one properties, each backed by a private field, read directly and
 * written through SetProperty from BaseModel by reference. Nullable types mark the values that may
 * be absent: DigitoVerificacion, the three birthday parts and TipoContribuyente can be null, while
 * the non-nullable ints read 0 until set. No constructor is declared, so the compiler supplies a
 * parameterless one. The class performs no validation, so a month of 13 or a day of 31 in February
 * is stored as given.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional {
    public class Merlin_vw_Nits_SIIGO:BaseModel {
        #region Variables

        private string _Identificacion;
        private string _IdSucursal;
        /// <summary>
        /// A short? holds the digit, so null means none was supplied, which differs from a stored
        /// 0. The type alone does not restrict the value to a single decimal digit.
        /// </summary>
        private short? _DigitoVerificacion;
        private string _NombreComercial;
        private string _RazonSocial;
        private string _PrimerNombre;
        private string _PrimerApellido;
        private string _SegundoApellido;
        private string _NumeroIdExtranjero;
        private string _CodIdFiscal;
        private string _NombreContacto;
        /// <summary>
        /// TipoTercero is a non-nullable int, so an instance that never had it assigned reports 0.
        /// </summary>
        private int _TipoTercero;
        private string _Direccion;
        private string _Pais;
        private string _Ciudad;
        /// <summary>
        /// Activo is text in this record, unlike the int property of the same name in
        /// Merlin_vw_NitsWorldOffice, so any string, including null or empty, is accepted.
        /// </summary>
        private string _Activo;
        private string _Telefono1;
        private string _Telefono2;
        private string _Telefono3;
        private string _Telefono4;
        private string _TelefonoCelular;
        private string _Fax;
        private string _ApartadoAereo;
        private string _Sexo;
        /// <summary>
        /// The birthday is split into three independent nullable ints, and any one of them may be
        /// null on its own. Nothing checks that they form a real date, so building a DateTime from
        /// year 1990, month 2, day 30 would throw at that point, not when the values are set here.
        /// </summary>
        private int? _AnioCumple;
        private int? _MesCumple;
        private int? _DiaCumple;
        private string _TipoPersona;
        private string _Email;
        private string _ContactoFacturacion;
        private string _EmailContactoFacturacion;
        private string _TipoIdentificacion;
        private string _ClaseTercero;
        private string _BeneficioDianReteIvaCompras;
        private string _TarifaDiferencialReteIvaVentas;
        /// <summary>
        /// The differential percentages are whole ints defaulting to 0, so fractional rates cannot
        /// be stored, and a rate of 0 looks the same as an unassigned one.
        /// </summary>
        private int _PorcentajeDifgerencialReteIvaVtas;
        private string _TarifaDiferencialReteIvaCompras;
        private int _PorcentajeDifgerencialReteIvaCompras;
        /// <summary>
        /// TipoContribuyente is an int? here but a string in
        /// Merlin_vw_NitsWorldOfficeAdministrativo, so values moving between the two records need
        /// an explicit conversion that can fail on non-numeric text.
        /// </summary>
        private int? _TipoContribuyente;
        private string _CodigoActividadEconomica;
        private string _SegundoNombre;
        #endregion
        #region Propiedades
        public string Identificacion { get => _Identificacion; set => SetProperty ( ref _Identificacion , value ); }
        public string IdSucursal { get => _IdSucursal; set => SetProperty ( ref _IdSucursal , value ); }
        public short? DigitoVerificacion { get => _DigitoVerificacion; set => SetProperty ( ref _DigitoVerificacion , value ); }
        public string NombreComercial { get => _NombreComercial; set => SetProperty ( ref _NombreComercial , value ); }
        public string RazonSocial { get => _RazonSocial; set => SetProperty ( ref _RazonSocial , value ); }
        public string PrimerNombre { get => _PrimerNombre; set => SetProperty ( ref _PrimerNombre , value ); }
        public string PrimerApellido { get => _PrimerApellido; set => SetProperty ( ref _PrimerApellido , value ); }
        public string SegundoApellido { get => _SegundoApellido; set => SetProperty ( ref _SegundoApellido , value ); }
        public string NumeroIdExtranjero { get => _NumeroIdExtranjero; set => SetProperty ( ref _NumeroIdExtranjero , value ); }
        public string CodIdFiscal { get => _CodIdFiscal; set => SetProperty ( ref _CodIdFiscal , value ); }
        public string NombreContacto { get => _NombreContacto; set => SetProperty ( ref _NombreContacto , value ); }
        public int TipoTercero { get => _TipoTercero; set => SetProperty ( ref _TipoTercero , value ); }
        public string Direccion { get => _Direccion; set => SetProperty ( ref _Direccion , value ); }
        public string Pais { get => _Pais; set => SetProperty ( ref _Pais , value ); }
        public string Ciudad { get => _Ciudad; set => SetProperty ( ref _Ciudad , value ); }
        public string Activo { get => _Activo; set => SetProperty ( ref _Activo , value ); }
        public string Telefono1 { get => _Telefono1; set => SetProperty ( ref _Telefono1 , value ); }
        public string Telefono2 { get => _Telefono2; set => SetProperty ( ref _Telefono2 , value ); }
        public string Telefono3 { get => _Telefono3; set => SetProperty ( ref _Telefono3 , value ); }
        public string Telefono4 { get => _Telefono4; set => SetProperty ( ref _Telefono4 , value ); }
        public string TelefonoCelular { get => _TelefonoCelular; set => SetProperty ( ref _TelefonoCelular , value ); }
        public string Fax { get => _Fax; set => SetProperty ( ref _Fax , value ); }
        public string ApartadoAereo { get => _ApartadoAereo; set => SetProperty ( ref _ApartadoAereo , value ); }
        public string Sexo { get => _Sexo; set => SetProperty ( ref _Sexo , value ); }
        public int? AnioCumple { get => _AnioCumple; set => SetProperty ( ref _AnioCumple , value ); }
        public int? MesCumple { get => _MesCumple; set => SetProperty ( ref _MesCumple , value ); }
        public int? DiaCumple { get => _DiaCumple; set => SetProperty ( ref _DiaCumple , value ); }
        public string TipoPersona { get => _TipoPersona; set => SetProperty ( ref _TipoPersona , value ); }
        public string Email { get => _Email; set => SetProperty ( ref _Email , value ); }
        public string ContactoFacturacion { get => _ContactoFacturacion; set => SetProperty ( ref _ContactoFacturacion , value ); }
        public string EmailContactoFacturacion { get => _EmailContactoFacturacion; set => SetProperty ( ref _EmailContactoFacturacion , value ); }
        public string TipoIdentificacion { get => _TipoIdentificacion; set => SetProperty ( ref _TipoIdentificacion , value ); }
        public string ClaseTercero { get => _ClaseTercero; set => SetProperty ( ref _ClaseTercero , value ); }
        public string BeneficioDianReteIvaCompras { get => _BeneficioDianReteIvaCompras; set => SetProperty ( ref _BeneficioDianReteIvaCompras , value ); }
        public string TarifaDiferencialReteIvaVentas { get => _TarifaDiferencialReteIvaVentas; set => SetProperty ( ref _TarifaDiferencialReteIvaVentas , value ); }
        public int PorcentajeDifgerencialReteIvaVtas { get => _PorcentajeDifgerencialReteIvaVtas; set => SetProperty ( ref _PorcentajeDifgerencialReteIvaVtas , value ); }
        public string TarifaDiferencialReteIvaCompras { get => _TarifaDiferencialReteIvaCompras; set => SetProperty ( ref _TarifaDiferencialReteIvaCompras , value ); }
        public int PorcentajeDifgerencialReteIvaCompras { get => _PorcentajeDifgerencialReteIvaCompras; set => SetProperty ( ref _PorcentajeDifgerencialReteIvaCompras , value ); }
        public int? TipoContribuyente { get => _TipoContribuyente; set => SetProperty ( ref _TipoContribuyente , value ); }
        public string CodigoActividadEconomica { get => _CodigoActividadEconomica; set => SetProperty ( ref _CodigoActividadEconomica , value ); }
        public string SegundoNombre { get => _SegundoNombre; set => SetProperty ( ref _SegundoNombre , value ); }
        #endregion
        #region Construstores
        #endregion
    }
}
