/*
 * Plain data holder for one company's record: auto-properties only, with no validation, defaults
 * or behavior, so the code that fills it decides which values are present and consistent.
 */
using EvvaRex.Modelos.Shared;

namespace EvvaRex.Modelos.DataRepository
{
    public class FACE_InfoEmpresa
    {

        /// <summary>
        /// An unassigned int property stays 0, which cannot be told apart from a real 0.
        /// </summary>
        public int IntIdEmpresa { get; set; }
        /// <summary>
        /// String properties start as null, not empty, when never assigned.
        /// </summary>
        public string StrRazonSocial { get; set; }
        public string StrNit { get; set; }
        public string FACE_IdProveedorTecnologico { get; set; }
        public string FACE_RegimenFiscal { get; set; }
        /// <summary>
        /// Stored as int, while FACE_DigitoVerificacionNitEntidadControlGuv is a string; nothing
        /// here checks either against its NIT.
        /// </summary>
        public int IntDigitoVerificacion { get; set; }
        public int IntIdTipoIdentificacion { get; set; }
        public string FACE_Regimen { get; set; }
        public string FACE_ResponsabilidadFiscal { get; set; }
        public string FACE_TipoPersona { get; set; }
        public string Strtelefono { get; set; }
        public string Stremail { get; set; }
        /// <summary>
        /// Decimals default to 0m and take any value, including negatives.
        /// </summary>
        public decimal FACE_ValorUVT { get; set; }
        public decimal FACE_CantUvtReportAdquirienteExportaciones { get; set; }
        public string FACE_PostalZone { get; set; }
        public string FACE_LanguageISO_639_1 { get; set; }
        public string StrDireccion { get; set; }
        public string StrCodigoGeo { get; set; }
        public string FACE_NitEntidadControlGuvernamental { get; set; }
        /// <summary>
        /// Both base URLs are held side by side; nothing here chooses between them.
        /// </summary>
        public string FACE_UrlBaseQrCode { get; set; }
        public string FACE_UrlBaseQrCodeHabilitacion { get; set; }
        public string FACE_DigitoVerificacionNitEntidadControlGuv { get; set; }
        public string FACE_TipoDocControlGuvernamental { get; set; }
        public string FACE_CustomizationID_TipoOperacion { get; set; }
        public string FACE_IdDelSoftware { get; set; }
        public string FACE_NombreDelSoftware { get; set; }
        public string FACE_SoftwareProviderId { get; set; }
        public string FACE_SoftwareProviderIdDv { get; set; }
        public string FACE_SoftwarePin { get; set; }
        public string FACE_TipoDocumentoSoftwareProvider { get; set; }
        /// <summary>
        /// Kept as one string; any list format inside it is neither parsed nor checked here.
        /// </summary>
        public string FACE_ActividadesEconomicas { get; set; }
        public string FACE_ZonaHoraria { get; set; }
        public string NombreComercial { get; set; }
        public string DireccionFiscal { get; set; }
    }
}
