using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Type of a geographic location (Merlin_Geo_Ubicaciones.Merlin_Geo_Ubicaciones_TipoCOP). The
    /// callers only create it; it has no columns of its own yet.
    /// </summary>
    public class Merlin_Geo_Ubicaciones_Tipos : BaseModel
    {
    }
}
