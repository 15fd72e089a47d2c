/*
 * Plain data holder that pairs a contract with a concept and two flags about cyclic billing. It
 * has no logic and no validation.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ClasesAuxiliares
{
    public class InfoCbcContratoClass
    {
        public decimal NumIdContrato { get; set; }
        public decimal NumIdConcepto { get; set; }
        public bool BitCobroCiclicloInhabilitado { get; set; }
        public bool BitCiclico { get; set; }
    }
}
