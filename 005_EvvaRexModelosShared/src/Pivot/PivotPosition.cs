/*
 * Pivot field placement: None (0, the default), Column, Row or Measure.
 */
namespace EvvaRex.Modelos.Shared.Pivot
{
    public enum PivotPosition
    {
        None,
        Column,
        Row,
        Measure
    }
}
