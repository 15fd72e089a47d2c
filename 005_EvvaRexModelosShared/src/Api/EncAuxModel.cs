using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Api
{
    /// <summary>
    /// Request of ActualizarEncabezadoAuxiliar: the session credentials, the document and its auxiliary header.
    /// </summary>
    public class EncAuxModel
    {
        public string Creds { get; set; }
        public string IdDoc { get; set; }
        public Merlin_MovimientoDocumentos_Pedidos_Enc EncAux { get; set; }
    }
}
