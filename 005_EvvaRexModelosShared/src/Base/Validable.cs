namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// A plain validation target for calls whose caller has no model of its own to collect the inconsistencies on.
    /// </summary>
    public class Validable : BaseModel
    {
    }
}
