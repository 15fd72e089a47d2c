/*
 * Carries a company's settings for electronic tax documents as settable properties with no checks.
 * These cover legal identity and verification digit, tax regime and responsibilities, and contact
 * and address data. They also hold UVT amounts, QR base URLs, data on the document-control entity,
 * and the software provider's identifiers and PIN.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.FACE
{
    public class FACE_InfoEmpresa
    {
        public int IntIdEmpresa { get; set; }
        public string StrRazonSocial { get; set; }
        public string StrNit { get; set; }
        public string FACE_IdProveedorTecnologico { get; set; }
        public string FACE_RegimenFiscal { get; set; }
        /// <summary>
        /// The verification digit is an int here, while the software-provider and control-entity
        /// digits below are strings.
        /// </summary>
        public int IntDigitoVerificacion { get; set; }
        public int IntIdTipoIdentificacion { get; set; }
        public string FACE_Regimen { get; set; }
        public string FACE_ResponsabilidadFiscal { get; set; }
        public string FACE_TipoPersona { get; set; }
        public string Strtelefono { get; set; }
        public string Stremail { get; set; }
        /// <summary>
        /// UVT values are decimal, so amounts derived from them avoid binary floating-point
        /// rounding.
        /// </summary>
        public decimal FACE_ValorUVT { get; set; }
        public decimal FACE_CantUvtReportAdquirienteExportaciones { get; set; }
        public string FACE_PostalZone { get; set; }
        public string FACE_LanguageISO_639_1 { get; set; }
        public string StrDireccion { get; set; }
        public string StrCodigoGeo { get; set; }
        public string FACE_NitEntidadControlGuvernamental { get; set; }
        /// <summary>
        /// Two QR base URLs are kept, a general one and one named for habilitación; nothing here
        /// chooses between them.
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
        public string FACE_ActividadesEconomicas { get; set; }
        public string FACE_ZonaHoraria { get; set; }
        public string NombreComercial { get; set; }
        public string DireccionFiscal { get; set; }

        /// <summary>
        /// The DocEq group holds a second, separate set of provider name, commercial name, PIN and
        /// software ID, apart from the FACE_ fields above.
        /// </summary>
        public string FACE_DocEq_RazonSocialProveedorSoftware { get; set; }
        public string FACE_DocEq_NombreComercialSofware { get; set; }
        public string FACE_DocEq_SoftwarePin { get; set; }
        public string FACE_DocEq_IdDelSoftware { get; set; }


    }//FACE_InfoEmpresa
}//ns
