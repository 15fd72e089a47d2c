namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// Estado de un contrato.
    /// </summary>
    public enum EstadosContrato
    {
        /// <summary>
        /// ConstantesESP maps these values to the stored letter codes. A new state needs a case in
        /// both of its methods.
        /// </summary>
        Activo              = 0,
        Suspendido          = 1,
        Cortado             = 2,
        Retirado            = 3,
        Error               = 4
        
    }
}
