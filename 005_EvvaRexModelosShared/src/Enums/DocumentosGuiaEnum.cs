/*
 * Guide document kinds numbered 1 to 8, each with a Spanish description. No member is 0, so an
 * unset default(DocumentosGuiaEnum) names none of them.
 */
using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum DocumentosGuiaEnum
    {
        [Enum(Description = "Guía de transporte")]
        GuiaTransporte = 1,
        [Enum(Description = "Remisiones")]
        Remisiones = 2,
        [Enum(Description = "Carta de Responsabilidad")]
        CartaResponsabilidad = 3,
        /// <summary>
        /// Labels is the only English member name, and its description is Etiquetas.
        /// </summary>
        [Enum(Description = "Etiquetas")]
        Labels = 4,
        [Enum(Description = "Carta de Responsabilidad Aerolinea")]
        CartaResponsabilidadAerolinea = 5,
        [Enum(Description = "Carta de Temperatura")]
        CartaTemperatura = 6,
        [Enum(Description = "Constancia Fitosanitaria")]
        ConstanciaFitoSanitaria = 7,

        [Enum(Description = "Remisión de Flete")]
        RemisionFlete = 8,

    }
}
