namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Modo en que una pantalla o captura trabaja sobre sus datos (consultar, adicionar, ...) y modo
    /// con que se verifica un movimiento de lote.
    /// </summary>
    public enum ModoOperacion
    {
        Navegar,
        Consultar,
        Adicionar,
        Insertar,
        Dependiente,
        CREAR,
        DEFECTO
    }
}
