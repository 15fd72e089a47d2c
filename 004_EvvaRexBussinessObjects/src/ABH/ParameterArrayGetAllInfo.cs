using Dapper;

namespace EvvaRex.BussinessObjects.ABH
{
    /// <summary>
    /// The named parameters of a query read from a .sql file (DapperContext.QueryUsingSqlFileAsync), e.g.
    /// "_IdHabitacion" for ABH\GetUbicacionPersonalConsumo.sql.
    /// </summary>
    public class ParameterArrayGetAllInfo : DynamicParameters
    {
    }
}
