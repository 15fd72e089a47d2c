/*
 * Bundles a basic document header and a Merlin_BR_Mesas location into one argument object.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Apps.Modelos.Transaccional.Extended
{
    public class ProcesarPedidoArgs
    {
        public Merlin_BR_DocumentosMesa_Basico Documento { get; set; }
        public Merlin_BR_Mesas Ubicacion { get; set; }
    }
}
