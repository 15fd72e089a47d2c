namespace EvvaRex.Modelos.Transaccional.Attributes
{
    using System;

    /// <summary>
    /// Marks a class whose SecurityFlag and SecurityOptions attributes are checked; without it they
    /// are not read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class IsSecuredAttribute : Attribute
    {
        /// <summary>
        /// Descripcion is "title*detail", as the security screens show it.
        /// </summary>
        public IsSecuredAttribute(string NombreModulo, SecurityModules Modulo, string Descripcion)
        {
            this.NombreModulo = NombreModulo;
            this.Modulo = Modulo;
            this.Descripcion = Descripcion;
        }

        public string NombreModulo { get; }

        public SecurityModules Modulo { get; }

        public string Descripcion { get; }
    }
}
