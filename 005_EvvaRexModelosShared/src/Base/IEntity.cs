namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Todas las entidades tienen esta propiedad para indicar en la UI
    /// cuando estan siendo procesadas. Las entidades compuestas como
    /// documento o sus componentes hijos como detalles deberán notificar
    /// si alguna de sus entidades compuestas estan procesando un cambio de propiedad.
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// This is a plain settable flag. Nothing here resets it, so whoever sets it must clear it
        /// when the operation ends.
        /// </summary>
        bool PerformingDbOperation { get; set; }
    }
}
