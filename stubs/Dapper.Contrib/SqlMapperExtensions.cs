// Stands in for Dapper.Contrib (Dapper.Contrib.Extensions.SqlMapperExtensions), which no registry
// serves: only the delete-by-key calls the code makes, over Dapper.
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Dapper.Contrib.Extensions
{
    public static class SqlMapperExtensions
    {
        /// <summary>
        /// Deletes the entity's row from the table named like its type, found by its key property
        /// (the one named Id); true when a row was deleted.
        /// </summary>
        public static bool Delete<T>(this IDbConnection connection, T entityToDelete, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
            => connection.Execute(DeleteCommand<T>(entityToDelete), entityToDelete, transaction, commandTimeout) > 0;

        public static async Task<bool> DeleteAsync<T>(this IDbConnection connection, T entityToDelete, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
            => await connection.ExecuteAsync(DeleteCommand<T>(entityToDelete), entityToDelete, transaction, commandTimeout) > 0;

        static string DeleteCommand<T>(T entity)
        {
            var key = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(p => string.Equals(p.Name, "Id", StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException("Entity must have a key property (Id)");
            return $"delete from {typeof(T).Name} where {key.Name} = @{key.Name}";
        }
    }
}
