/*
 * Detail row of a grama, tying its grama and movement ids to a piece, part and symbol.
 */
namespace EvvaRex.Modelos.Transaccional
{
    public interface IDatosGramaDetalle
    {
        decimal IdGrama { get; set; }

        decimal GramaMovimientoId { get; set; }

        decimal GramaIdPieza { get; set; }

        decimal IdParte { get; set; }

        short IdSimbolo { get; set; }
    }
}
