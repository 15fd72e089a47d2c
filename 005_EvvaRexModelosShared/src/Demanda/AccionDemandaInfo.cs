/*
 * Plain record of an action with an id, a name and three independent boolean flags.
 */
namespace EvvaRex.Modelos.Shared.Demanda
{
    public class AccionDemandaInfo
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public bool EsAccion { get; set; }
        public bool EsComando { get; set; }
        public bool TransicionManual { get; set; }
    }
}
