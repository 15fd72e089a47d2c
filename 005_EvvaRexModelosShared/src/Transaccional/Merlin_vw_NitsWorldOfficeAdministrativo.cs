/*
 * Holds a smaller record in which all fourteen properties are strings, each backed by a private
 * field and written through SetProperty from BaseModel. With no declared constructor, instances
 * begin with every property null and are filled by property assignment, with no checks.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional {
    public class Merlin_vw_NitsWorldOfficeAdministrativo:BaseModel {
        #region Variables

        private string _StrCodigoTipoIdentificacion;
        private string _StrNitUsuario;
        private string _StrCiudad;
        private string _PrimerNombre;
        private string _SegundoNombre;
        private string _PrimerApellido;
        private string _SegundoApellido;
        private string _Terceros_Propiedades;
        /// <summary>
        /// TipoContribuyente is a string in this record, so codes are kept as text exactly as
        /// supplied, with no numeric check.
        /// </summary>
        private string _TipoContribuyente;
        private string _StrDireccion;
        private string _StrTelefono;
        /// <summary>
        /// StrEmail and TipoDireccion are stored without format checks, and an empty string and
        /// null remain distinct values.
        /// </summary>
        private string _StrEmail;
        private string _TipoDireccion;
        private string _StrNombregeografico;
        #endregion
        #region Propiedades
        public string StrCodigoTipoIdentificacion { get => _StrCodigoTipoIdentificacion; set => SetProperty ( ref _StrCodigoTipoIdentificacion , value ); }
        public string StrNitUsuario { get => _StrNitUsuario; set => SetProperty ( ref _StrNitUsuario , value ); }
        public string StrCiudad { get => _StrCiudad; set => SetProperty ( ref _StrCiudad , value ); }
        public string PrimerNombre { get => _PrimerNombre; set => SetProperty ( ref _PrimerNombre , value ); }
        public string SegundoNombre { get => _SegundoNombre; set => SetProperty ( ref _SegundoNombre , value ); }
        public string PrimerApellido { get => _PrimerApellido; set => SetProperty ( ref _PrimerApellido , value ); }
        public string SegundoApellido { get => _SegundoApellido; set => SetProperty ( ref _SegundoApellido , value ); }
        public string Terceros_Propiedades { get => _Terceros_Propiedades; set => SetProperty ( ref _Terceros_Propiedades , value ); }
        public string TipoContribuyente { get => _TipoContribuyente; set => SetProperty ( ref _TipoContribuyente , value ); }
        public string StrDireccion { get => _StrDireccion; set => SetProperty ( ref _StrDireccion , value ); }
        public string StrTelefono { get => _StrTelefono; set => SetProperty ( ref _StrTelefono , value ); }
        public string StrEmail { get => _StrEmail; set => SetProperty ( ref _StrEmail , value ); }
        public string TipoDireccion { get => _TipoDireccion; set => SetProperty ( ref _TipoDireccion , value ); }
        public string StrNombregeografico { get => _StrNombregeografico; set => SetProperty ( ref _StrNombregeografico , value ); }
        #endregion
        #region Construstores
        #endregion
    }
}
