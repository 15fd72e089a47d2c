/*
 * Contract for objects exposing a single read-write SearchKey string.
 */
namespace EvvaRex.Modelos.Shared.Extensions
{
    public interface ISearchable
    {
        string SearchKey { get; set; }
    }
}
