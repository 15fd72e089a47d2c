/*
 * Wraps one SMO Database in a BaseModel-derived class with a plain property.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.DbTools
{
    public class DbToolsDatabase : BaseModel
    {
        public Microsoft.SqlServer.Management.Smo.Database DataBase { get; set; }
    }
}
