/*
 * Pairs a label name with its EPL command text.
 */
namespace EvvaRex.Pos.Labeling;

public class Label
{
    public string? Name { get; set; }
    public string? EPLCommand { get; set; }
}
