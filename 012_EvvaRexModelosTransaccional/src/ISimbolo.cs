/*
 * A drawable symbol with path, fill color, drawing target and drawn flag, linked back to its
 * surface and piece. Clone returns a new ISimbolo, and its depth is left to implementers.
 */
namespace EvvaRex.Modelos.Transaccional
{
    public interface ISimbolo
    {
        string Path { get; set; }

        string FillColor { get; set; }

        string DibujarEn { get; set; }

        bool Dibujado { get; set; }

        short Id { get; set; }

        string PropiedadesSimbolo { get; set; }

        int CantidadPorPieza { get; set; }

        string NombrePathAsociado { get; set; }

        bool EfectuarLimpiezaAntesDeAgregar { get; set; }

        ISuperficie Superficie { get; set; }

        IPieza Pieza { get; set; }

        decimal UniqueId { get; set; }

        ISimbolo Clone();
    }
}
