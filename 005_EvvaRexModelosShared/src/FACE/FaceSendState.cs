/*
 * Sending states 0 to 8; Preparado (7) and Preparando (8) follow ContingenciaDian only by number.
 */
namespace EvvaRex.Modelos.Shared.FACE
{
    public enum FaceSendState
    {
        Programado = 0,
            Generando = 1,
            Generado = 2,
            Enviando = 3,
            Enviado = 4,
            Rechazado = 5,
            ContingenciaDian = 6,
        Preparado = 7,
        Preparando = 8,
    }
}
