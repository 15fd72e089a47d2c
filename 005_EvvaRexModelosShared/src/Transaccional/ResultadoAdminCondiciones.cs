/*
 * A plain result holder, not a BaseModel, that pairs a Merlin_BR_Condiciones_x_Pedido and a
 * Merlin_vw_BR_Condiciones with the CrudOperation that goes with them. Its auto-properties have no
 * change handling.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class ResultadoAdminCondiciones
    {
        public Merlin_BR_Condiciones_x_Pedido CondicionEnPedido { get; set; }
        public Merlin_vw_BR_Condiciones Condicion { get; set; }
        public CrudOperation Operation { get; set; }
    }
}
