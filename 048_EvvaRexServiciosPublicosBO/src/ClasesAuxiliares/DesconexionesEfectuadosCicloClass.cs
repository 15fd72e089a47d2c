/*
 * Plain data carrier pairing a contract, a cycle key and a service id with two boolean flags; it
 * has no behaviour.
 */
namespace EvvaRex.ServiciosPublicosBO.ClasesAuxiliares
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
