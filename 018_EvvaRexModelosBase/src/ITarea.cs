/*
 * Task progress contract: total and completed steps, a completion flag, a percentage.
 */
namespace EvvaRex.Modelos.Base
{
    public interface ITarea
    {
        decimal PasosTotales { get; set; }
        decimal PasosCompletos { get; set; }
        bool TareaCompleta { get; set; }
        decimal PorcentajeComletado { get; set; }

    }
}
