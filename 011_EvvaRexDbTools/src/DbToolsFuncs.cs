/*
 * Assigns fixed source server, user, password and database values to the shared static
 * DbToolsCredentials settings.
 */
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.DbTools
{
    public static class DbToolsFuncs
    {
        public static async Task SearchTermInDatabaseStructure(string term)
        {
            DbToolsCredentials.ServidorOrigen = @"dbserver.example\SQLINSTANCIA";
            DbToolsCredentials.UsuarioOrigen = "sa";
            DbToolsCredentials.ClaveOrigen = "<password>";
            DbToolsCredentials.BaseDeDatosOrigen = "EvvaRex_UnitTesting";
        }
    }
}
