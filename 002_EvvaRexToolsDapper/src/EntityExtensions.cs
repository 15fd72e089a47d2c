/*
 * Extension methods let any entity class update chosen columns or delete itself through Dapper, in
 * sync and async forms. Each operation has overloads of three kinds: some open their own context
 * from ConnectionHelper.CloneOrDefault and dispose it when done, some use a caller-supplied
 * IDbConnection and leave it open, and one async update takes a DapperContext and uses both its
 * connection and its transaction. Column updates hand the field list as an array to
 * UpdateEntityColumns or UpdateEntityColumnsSync, while deletes go to Dapper.Contrib's Delete and
 * DeleteAsync. Every overload catches any exception and throws it again.
 */
using Dapper.Contrib.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    public static partial class EntityExtensions
    {
        #region Update
        /// <summary>
        /// Opens a private context and disposes it on return, so a transaction passed here only
        /// fits if it belongs to that context's connection. A null fields list fails at ToArray
        /// before any database call is made.
        /// </summary>
        public static bool Update<T>(this T entity, List<string> fields, IDbTransaction transaction = null, int? commandTimeout = null, Type alias = null) where T : class
        {
            try
            {
                using (var context = ConnectionHelper.CloneOrDefault(null))
                {
                    return context.Cx.UpdateEntityColumnsSync(entity, fields.ToArray(), transaction, commandTimeout, alias);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the caller's connection as it is and never disposes it, so the caller controls its
        /// lifetime and any open transaction.
        /// </summary>
        public static bool Update<T>(this T entity, List<string> fields, IDbConnection connection, IDbTransaction transaction = null, int? commandTimeout = null, Type alias = null) where T : class
        {
            try
            {
                return connection.UpdateEntityColumnsSync(entity, fields.ToArray(), transaction, commandTimeout, alias);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async static Task<bool> UpdateAsync<T>(this T entity, List<string> fields, IDbTransaction transaction = null, int? commandTimeout = null, Type alias = null) where T : class
        {
            try
            {
                using (var context = ConnectionHelper.CloneOrDefault(null))
                {
                    // The await sits inside the using block, so the context stays alive until the
                    // update finishes; returning the task without awaiting would dispose the
                    // context while the update could still be running.
                    return await context.Cx.UpdateEntityColumns(entity, fields.ToArray(), transaction, commandTimeout, alias);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes both the connection and the transaction from the given context, which stays with
        /// the caller and is not disposed here.
        /// </summary>
        public async static Task<bool> UpdateAsync<T>(this T entity, List<string> fields, DapperContext context, int? commandTimeout = null, Type alias = null) where T : class
        {
            try
            {
                return await context.Cx.UpdateEntityColumns(entity, fields.ToArray(), context.Transaction, commandTimeout, alias);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async static Task<bool> UpdateAsync<T>(this T entity, List<string> fields, IDbConnection connection, IDbTransaction transaction = null, int? commandTimeout = null, Type alias = null) where T : class
        {
            try
            {
                return await connection.UpdateEntityColumns(entity, fields.ToArray(), transaction, commandTimeout, alias);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Delete
        public static bool Delete<T>(this T entity, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            try
            {
                // Opens and disposes its own context, like the update overloads that take no
                // connection argument.
                using (var context = ConnectionHelper.CloneOrDefault(null))
                {
                    return context.Cx.Delete<T>(entity, transaction, commandTimeout);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The connection is owned by the caller and is not disposed here.
        /// </summary>
        public static bool Delete<T>(this T entity, IDbConnection connection, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            try
            {
                return connection.Delete<T>(entity, transaction, commandTimeout);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async static Task<bool> DeleteAsync<T>(this T entity, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            try
            {
                using (var context = ConnectionHelper.CloneOrDefault(null))
                {
                    // Awaited inside the using so the context outlives the delete.
                    return await context.Cx.DeleteAsync(entity, transaction, commandTimeout);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async static Task<bool> DeleteAsync<T>(this T entity, IDbConnection connection, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            try
            {
                return await connection.DeleteAsync(entity, transaction, commandTimeout);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
