/*
 * Pairs a credentials string with a single reservation detail record.
 */
using EvvaRex.Modelos.Shared.Transaccional;


namespace EvvaRex.Modelos.Shared.Api
{
    public class DetalleReservaModel
    {
        public string Creds { get; set; }
        public Merlin_Movimientos_Pedidos_DetalleReserva Reserva { get; set; }
    }
}
