/*
 * Declares Class1, an internal class with no members, in EvvaRex.Administrativo.
 */
using System.Runtime.CompilerServices;
using System.Data.SqlClient;
using Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Administrativo.BO.Import;
 
namespace EvvaRex.Administrativo
{
    class Class1
    {
    }
}
