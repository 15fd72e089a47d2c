/*
 * Declares TipoReproceso with four members numbered implicitly 0 to 3, so Estandar is the default.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Common;
using Dapper;
using EvvaRex.Common.Enums;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Inventario
{
    public enum TipoReproceso
    {
        Estandar,
        Descorche,
        Produccion,
        DevVentas,
    }
}
