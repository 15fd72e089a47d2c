namespace EvvaRex.Soa.Models.Server
{
    using EvvaRex.Modelos.Shared.Base;
    /// <summary>
    /// Clase base para los resultados de operaciones realizadas en el servidor.
    /// </summary>
    public class ServiceObject
    {
        /// <summary>
        /// Resultado generico que contiene la operacion realizada en el servidor.
        /// </summary>
        public object Result { get; set; }
        /// <summary>
        /// Enumerador que indica el estado de ejecucion de la operacion. Ver <see cref="EstadoProceso"/>
        /// </summary>
        public EstadoProceso EstadoValidar { get; set; }
    }
}
