/*
 * Plain data carrier linking a contract to a concept with two boolean flags; it has no logic.
 */
namespace EvvaRex.ServiciosPublicosBO.ClasesAuxiliares
{
    public class InfoCbcContratoClass
    {
        public decimal NumIdContrato { get; set; }
        public decimal NumIdConcepto { get; set; }
        public bool BitCobroCiclicloInhabilitado { get; set; }
        public bool BitCiclico { get; set; }

    }
}
