using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// A package detail row of a software update (EvvaRex_SoaUpdatesS.EvvaRex_SoaUpdates_PackageDetail).
    /// No caller reads its columns yet, so it holds none.
    /// </summary>
    public class EvvaRex_SoaUpdates_PackageDetail : BaseModel
    {
    }
}
