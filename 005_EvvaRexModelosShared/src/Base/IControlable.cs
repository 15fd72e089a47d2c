namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Indica si el registro puede ser controlado, es el caso de documentos
    /// </summary>
    public interface IControlable
    {
        /// <summary>
        /// If no value is assigned, the property reads as SinProcesar, the enum's zero member.
        /// </summary>
        EstadoControlable EstadoControl { get; set; }
    }
}
