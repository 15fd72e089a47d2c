namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ModoInicializarDyP
    {
        /// <summary>
        /// Esto indica que dejemos los descuentos automaticos que s eaplican por las promociones y todos los descuentos accesibles 
        /// al cliente en la maquina
        /// </summary>
        Descuentos = 0,
        /// <summary>
        /// Explicit values 0 to 2 keep stored numbers stable if members are reordered.
        /// </summary>
        DescuentosManuales = 1,
        Obsequios = 2
    }
}
