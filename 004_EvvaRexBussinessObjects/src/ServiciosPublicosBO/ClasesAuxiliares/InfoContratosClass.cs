/*
 * Flat record of one contract's identifiers, type, state flags, first-charge flag, user name and
 * sector, with no behavior. The four state booleans are independent properties, so nothing here
 * stops several of them being true at once.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;
using System.ComponentModel;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ClasesAuxiliares
{
    public class InfoContratosClass { 
        public decimal NumIdContrato { get; set; }
        public decimal NumContratoNumero { get; set; }

        [Description("Tipo de contrato.")]
        public int IntTipoAsociado { get; set; }

        public bool BitEstadoContrato { get; set; }

        public bool BitEstadoSuspendido { get; set; }
        public bool BitEstadoInstalacion { get; set; }
        public bool BitEstadoTerminado { get; set; }

        public bool BitPrimerCobroGenerado { get; set; }

        public string StrNombreUsuario { get; set; }
        public decimal NumIdSector { get; set; }
    }
}
