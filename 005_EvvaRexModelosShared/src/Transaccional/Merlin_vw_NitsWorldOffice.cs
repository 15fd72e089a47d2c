/*
 * Holds one flat record as a model of forty-two properties, each reading its private backing field
 * directly and writing it only through SetProperty inherited from BaseModel, which receives the
 * field by reference. No constructor is declared, so the compiler supplies a public parameterless
 * one. Every instance starts with null strings and zero ints until callers assign properties one
 * at a time. The class applies no validation, conversion or cross-field rule of its own, so what a
 * caller sets is what later reads return.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional {
    public class Merlin_vw_NitsWorldOffice:BaseModel {
        #region Variables

        /// <summary>
        /// Identifiers are kept as strings, so leading zeros and letters survive and no numeric
        /// parsing happens here.
        /// </summary>
        private string _StrCodigoTipoIdentificacion;
        private string _StrNitUsuario;
        private string _StrCiudad;
        private string _CodigoTercero;
        private string _PrimerNombre;
        private string _SegundoNombre;
        private string _PrimerApellido;
        private string _SegundoApellido;
        private string _Terceros_Propiedades;
        private string _Nota;
        /// <summary>
        /// Activo is an int rather than a bool, so any integer is accepted, and the default 0
        /// cannot be told apart from an explicit 0 set by a caller.
        /// </summary>
        private int _Activo;
        private string _StrDescripcionConceptoTransaccional;
        private string _ClasificacionDos;
        private string _ClasificacionTres;
        /// <summary>
        /// The creation date is held as a string, not a DateTime, so its format is whatever the
        /// caller supplies and nothing here parses or range-checks it.
        /// </summary>
        private string _StrFechaCrea;
        /// <summary>
        /// IntPlazoPagodias is a plain int, so zero or negative values are stored as given.
        /// </summary>
        private int _IntPlazoPagodias;
        private string _Descripcion;
        /// <summary>
        /// TarifaIca is an int, so a fractional value such as 9.66 cannot be held. A caller filling
        /// it from a decimal needs an explicit cast, which truncates the value to 9.
        /// </summary>
        private int _TarifaIca;
        private string _ColaboradorCargo;
        private string _Terceros_1_Identificacion;
        private string _LisPrecios;
        /// <summary>
        /// Fifteen free-form string slots with identical handling. Nothing in this class ties a
        /// slot to a particular content, so each slot holds whatever the code that fills it puts
        /// there.
        /// </summary>
        private string _Personalizado1;
        private string _Personalizado2;
        private string _Personalizado3;
        private string _Personalizado4;
        private string _Personalizado5;
        private string _Personalizado6;
        private string _Personalizado7;
        private string _Personalizado8;
        private string _Personalizado9;
        private string _Personalizado10;
        private string _Personalizado11;
        private string _Personalizado12;
        private string _Personalizado13;
        private string _Personalizado14;
        private string _Personalizado15;
        /// <summary>
        /// Zona1 and Zona2 are independent strings, and setting one never touches the other.
        /// </summary>
        private string _Zona1;
        private string _Zona2;
        private string _StrDireccion;
        private string _StrTelefono;
        private string _StrNombregeografico;
        /// <summary>
        /// Dir_Principal is an int like Activo, with the same rule that an unset value reads as 0.
        /// </summary>
        private int _Dir_Principal;
        #endregion
        #region Propiedades
        /// <summary>
        /// Every setter passes its backing field by ref to SetProperty, so the assignment happens
        /// inside that base method. Any change to what happens on assignment belongs there, not in
        /// these one-line properties.
        /// </summary>
        public string StrCodigoTipoIdentificacion { get => _StrCodigoTipoIdentificacion; set => SetProperty ( ref _StrCodigoTipoIdentificacion , value ); }
        public string StrNitUsuario { get => _StrNitUsuario; set => SetProperty ( ref _StrNitUsuario , value ); }
        public string StrCiudad { get => _StrCiudad; set => SetProperty ( ref _StrCiudad , value ); }
        public string CodigoTercero { get => _CodigoTercero; set => SetProperty ( ref _CodigoTercero , value ); }
        public string PrimerNombre { get => _PrimerNombre; set => SetProperty ( ref _PrimerNombre , value ); }
        public string SegundoNombre { get => _SegundoNombre; set => SetProperty ( ref _SegundoNombre , value ); }
        public string PrimerApellido { get => _PrimerApellido; set => SetProperty ( ref _PrimerApellido , value ); }
        public string SegundoApellido { get => _SegundoApellido; set => SetProperty ( ref _SegundoApellido , value ); }
        public string Terceros_Propiedades { get => _Terceros_Propiedades; set => SetProperty ( ref _Terceros_Propiedades , value ); }
        public string Nota { get => _Nota; set => SetProperty ( ref _Nota , value ); }
        public int Activo { get => _Activo; set => SetProperty ( ref _Activo , value ); }
        public string StrDescripcionConceptoTransaccional { get => _StrDescripcionConceptoTransaccional; set => SetProperty ( ref _StrDescripcionConceptoTransaccional , value ); }
        public string ClasificacionDos { get => _ClasificacionDos; set => SetProperty ( ref _ClasificacionDos , value ); }
        public string ClasificacionTres { get => _ClasificacionTres; set => SetProperty ( ref _ClasificacionTres , value ); }
        public string StrFechaCrea { get => _StrFechaCrea; set => SetProperty ( ref _StrFechaCrea , value ); }
        public int IntPlazoPagodias { get => _IntPlazoPagodias; set => SetProperty ( ref _IntPlazoPagodias , value ); }
        public string Descripcion { get => _Descripcion; set => SetProperty ( ref _Descripcion , value ); }
        public int TarifaIca { get => _TarifaIca; set => SetProperty ( ref _TarifaIca , value ); }
        public string ColaboradorCargo { get => _ColaboradorCargo; set => SetProperty ( ref _ColaboradorCargo , value ); }
        public string Terceros_1_Identificacion { get => _Terceros_1_Identificacion; set => SetProperty ( ref _Terceros_1_Identificacion , value ); }
        public string LisPrecios { get => _LisPrecios; set => SetProperty ( ref _LisPrecios , value ); }
        public string Personalizado1 { get => _Personalizado1; set => SetProperty ( ref _Personalizado1 , value ); }
        public string Personalizado2 { get => _Personalizado2; set => SetProperty ( ref _Personalizado2 , value ); }
        public string Personalizado3 { get => _Personalizado3; set => SetProperty ( ref _Personalizado3 , value ); }
        public string Personalizado4 { get => _Personalizado4; set => SetProperty ( ref _Personalizado4 , value ); }
        public string Personalizado5 { get => _Personalizado5; set => SetProperty ( ref _Personalizado5 , value ); }
        public string Personalizado6 { get => _Personalizado6; set => SetProperty ( ref _Personalizado6 , value ); }
        public string Personalizado7 { get => _Personalizado7; set => SetProperty ( ref _Personalizado7 , value ); }
        public string Personalizado8 { get => _Personalizado8; set => SetProperty ( ref _Personalizado8 , value ); }
        public string Personalizado9 { get => _Personalizado9; set => SetProperty ( ref _Personalizado9 , value ); }
        public string Personalizado10 { get => _Personalizado10; set => SetProperty ( ref _Personalizado10 , value ); }
        public string Personalizado11 { get => _Personalizado11; set => SetProperty ( ref _Personalizado11 , value ); }
        public string Personalizado12 { get => _Personalizado12; set => SetProperty ( ref _Personalizado12 , value ); }
        public string Personalizado13 { get => _Personalizado13; set => SetProperty ( ref _Personalizado13 , value ); }
        public string Personalizado14 { get => _Personalizado14; set => SetProperty ( ref _Personalizado14 , value ); }
        public string Personalizado15 { get => _Personalizado15; set => SetProperty ( ref _Personalizado15 , value ); }
        public string Zona1 { get => _Zona1; set => SetProperty ( ref _Zona1 , value ); }
        public string Zona2 { get => _Zona2; set => SetProperty ( ref _Zona2 , value ); }
        public string StrDireccion { get => _StrDireccion; set => SetProperty ( ref _StrDireccion , value ); }
        public string StrTelefono { get => _StrTelefono; set => SetProperty ( ref _StrTelefono , value ); }
        public string StrNombregeografico { get => _StrNombregeografico; set => SetProperty ( ref _StrNombregeografico , value ); }
        public int Dir_Principal { get => _Dir_Principal; set => SetProperty ( ref _Dir_Principal , value ); }
        #endregion
        #region Construstores
        #endregion
    }
}
