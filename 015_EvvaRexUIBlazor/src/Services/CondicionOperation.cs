/*
 * Names the three kinds of change a caller can make to a condition.
 */
namespace EvvaRex.UI.Blazor.Services;

public enum CondicionOperation
{
    Add,
    Update,
    Remove
}
