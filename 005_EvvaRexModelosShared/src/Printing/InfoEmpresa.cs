using System;

namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// Company data printed on receipts and reports (cached from Merlin_VW_ParametrosEmpresa), with
    /// the receipt format and the logo.
    /// </summary>
    public class InfoEmpresa
    {
        public int IntIdEmpresa { get; set; }
        public string StrRazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string StrNit { get; set; }
        public string IntDigitoVerificacion { get; set; }
        public int IntIdMoneda { get; set; }
        public string StrDireccion { get; set; }
        public string Strtelefono { get; set; }
        public string StrEmail { get; set; }
        public string WebSite { get; set; }
        public string StrCodigoGeo { get; set; }
        public string StrUbicacionGeografica { get; set; }
        /// <summary>
        /// Receipt comments, one printed line per ';'-separated part.
        /// </summary>
        public string ComentariosFactura { get; set; }
        public string StrLogoEmpresaIdArchivo { get; set; }
        public string LogoBase64 { get; set; }
        public byte[] LogoBytes { get; set; }
        public PosPrintingFormatInfo PosPrintingFormatInfo { get; set; }

        /// <summary>
        /// Decodes LogoBase64 into LogoBytes for the ESC/POS printer; no logo gives null.
        /// </summary>
        public void UpdateLogoBytes()
        {
            LogoBytes = string.IsNullOrWhiteSpace(LogoBase64) ? null : Convert.FromBase64String(LogoBase64);
        }
    }
}
