/*
 * Pivot calculations, implicitly Dimension 0 to PercentOf 3.
 */
namespace EvvaRex.Modelos.Shared.Pivot
{
    public enum PivotCalculationFuncs
    {
        Dimension,
        Sumatory,
        Average,
        PercentOf,
    }
}
