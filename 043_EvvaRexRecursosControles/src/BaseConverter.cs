using System;
using System.Windows.Markup;

namespace EvvaRex.Recursos.Controles
{
    /// <summary>
    /// Provee servicios de base para los convertidores.
    /// </summary>
    public abstract class BaseConverter : MarkupExtension
    {
        /// <summary>
        /// Cuando se implementa en una clase derivada,
        /// devuelve un objeto que se proporciona como el valor del destino de
        /// la extensión de marcado.
        /// </summary>
        /// <param name="serviceProvider">Objeto que puede proporcionar servicios
        /// para la extensión de marcado.</param>
        /// <returns>El valor del objeto.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning this instance lets the converter be written inline in XAML as a markup
            // extension, with no separate resource declaration.
            return this;
        }
    }
}
