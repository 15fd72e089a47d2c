/*
 * Names for the actions that move a pedido between states.
 */
namespace EvvaRex.Helpers
{
    public enum AccionesEstadoPedido
    {
        ToInitialState = 0,
        HoldState = 1,
        ToCloseState = 2,
        ToPriorState = 3,
        ToNextState = 4,
        ProgramacionPlanta = 5,
    }
}
