/*
 * Holds the single aliased Value column that Dapper maps from GetValue's query.
 */
namespace EvvaRex.BussinessObjects.DataRepository;

public class GetValueResult
{
    public object Value { get; set; }
}
