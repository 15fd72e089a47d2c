namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Marca que objeto respecto del cuál se cuestiona es considerado ocupado, y en espera (o ignorando) nuevas peticiones.
    /// </summary>
    public interface IBussy
    {
        /// <summary>
        /// Indica el estado de la circulación de mensajes en la interfaz gráfica.
        /// </summary>
        bool Ocupado { get; set; }
    }
}
