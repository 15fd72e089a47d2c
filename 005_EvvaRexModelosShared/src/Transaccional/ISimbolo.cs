/*
 * Describes a drawable symbol. It holds a path and fill color, where it is drawn and whether it
 * has been drawn, a count for each piece, an associated path name, and properties text. It also
 * links to the surface and piece it belongs to.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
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

        /// <summary>
        /// UniqueId is a decimal kept apart from the short Id.
        /// </summary>
        decimal UniqueId { get; set; }

        ISimbolo Clone();
    }
}
