/*
 * Carries, for one contract, cycle and service id, two flags for disconnection and termination as
 * plain auto-properties with no logic. Numbers default to zero and flags to false.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ClasesAuxiliares
{
    public class DesconexionesEfectuadosCicloClass
    {
        public decimal NumIdContrato { get; set; }
        public decimal NumClaveCiclo { get; set; }
        public decimal NumIdServicio { get; set; }
        public bool BitDesconexion { get; set; }
        public bool BitTerminado { get; set; }
    }
}
