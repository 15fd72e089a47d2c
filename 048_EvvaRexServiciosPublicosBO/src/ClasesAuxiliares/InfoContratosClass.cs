/*
 * Plain data carrier describing one contract: its identifiers, an integer type, four state flags,
 * a first-charge flag, a user name and a sector id. It has no methods, so its values are whatever
 * the filling code sets. The Description attribute exposes the type's label to code that reads
 * component metadata.
 */
using System.ComponentModel;

namespace EvvaRex.ServiciosPublicosBO.ClasesAuxiliares
{
    public class InfoContratosClass
    {
        /// <summary>
        /// Both identifiers start at 0.00m, so an instance that was never filled reads as zero
        /// rather than as missing.
        /// </summary>
        public decimal NumIdContrato { get; set; } = 0.00m;
        public decimal NumContratoNumero { get; set; } = 0.00m;
        
        /// <summary>
        /// Tipo de contrato.
        /// </summary>
        [Description("Tipo de contrato.")]
        public int IntTipoAsociado { get; set; }
        public bool BitEstadoContrato { get; set; } 
        public bool BitEstadoSuspendido { get; set; } 
        public bool BitEstadoInstalacion { get; set; } 
        public bool BitEstadoTerminado { get; set; } 
        
        public bool BitPrimerCobroGenerado { get; set; } 
        
        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public string StrNombreUsuario { get; set; }

        public decimal NumIdSector { get; set; }
    }
}
