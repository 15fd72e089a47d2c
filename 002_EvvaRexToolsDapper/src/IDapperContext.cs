/*
 * Contract for a database context built on Dapper. It carries the model metadata, connection
 * string, credentials, open connection and current transaction, and it exposes a second context
 * through Files, with its own connection from FilesCx. Beyond transaction control, it declares
 * insert, update and delete for IEntity types, plain and multi-mapped queries, executes, and a
 * QueryMultipleAsync. Most query and insert members take an optional command timeout and command
 * type that default to null. The multi-mapping overloads split each row on a column named Id
 * unless splitOn says otherwise.
 */
using Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    public interface IDapperContext
    {
        IDapperModel Model { get; set; }
        string ConnectionString { get; set; }
        UserCredentials Credentials { get; set; }
        IDbConnection Cx { get; set; }
        IDbTransaction Transaction { get; set; }

        DapperContext Files { get; }
        string UserName { get; }
        string Password { get; }
        string InstanceName { get; }
        string DatabaseName { get; }

        IDbConnection FilesCx();
        string GetCredentials();


        IDbTransaction BeginTransaction();
        bool Rollback();
        bool Commit();

        void Dispose();
        /// <summary>
        /// The list overload returns nothing, while the single-entity Insert and InsertAsync return
        /// a long.
        /// </summary>
        void Insert<T>(List<T> entitiesToInsert, bool identityInsertOn = false, int? commandTimeout = null, Type alias = null) where T : IEntity;
        long Insert<T>(T entityToInsert, bool identityInsertOn = false, int? commandTimeout = null, Type alias = null) where T : IEntity;
        Task<long> InsertAsync<T>(T entityToInsert, int? commandTimeout = null, Type alias = null) where T : IEntity;
        Task<long> InsertAsync<T>(T entityToInsert, bool identityInsertOn, int? commandTimeout = null, Type alias = null) where T : IEntity;
        bool Update<T>(T entity, List<string> fieldsList, int? commandTimeOut = null, Type alias = null) where T : IEntity;
        /// <summary>
        /// Only UpdateAsync takes a keyList; the other update members have no parameter for naming
        /// key columns.
        /// </summary>
        Task<bool> UpdateAsync<T>(T entity, List<string> fieldsList, int? commandTimeOut = null, Type alias = null, string[] keyList = null) where T : IEntity;
        Task<bool> UpdateInOwnContextAsync<T>(T entity, List<string> fields, int? commandTimeOut = null, Type alias = null) where T : IEntity;
        bool UpdateEntityColumns<T>(T entityToUpdate, string[] includedColumns, int? commandTimeout = null, Type alias = null) where T : IEntity;
        Task<bool> DeleteAsync<T>(T entity, int commandTimeOut = 0, Type alias = null);
        IEnumerable<T> Query<T>(string commandDefinition, dynamic param = null, int? commandTimeOut = null, CommandType? commandType = null);
        /// <summary>
        /// Multi-mapping by an array of types: each row is split into parts at splitOn, and map
        /// turns the object array into one result.
        /// </summary>
        List<TReturn> Query<TReturn>(string commandDefinition, Type[] types, Func<object[], TReturn> map, dynamic param = null, IDbTransaction transaction = null, bool buffered = true, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null);
        /// <summary>
        /// A parameterless overload that returns void, unlike the other QueryAsync overloads.
        /// </summary>
        void QueryAsync<T>();
        Task<IEnumerable<T>> QueryAsync<T>(string commandDefinition, dynamic param = null, int? commandTimeOut = null, CommandType? commandType = null);
        Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TReturn>(string commandDefinition, Func<TFirst, TSecond, TReturn> map, dynamic param = null, string splitOn = "Id", int? commandTimeOut = null, CommandType? commandType = null);
        Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TReturn>(string commandDefinition, Func<TFirst, TSecond, TThird, TReturn> map, dynamic param = null, string splitOn = "Id", int? commandTimeOut = null, CommandType? commandType = null);
        Task<List<TReturn>> QueryAsync<TReturn>(string commandDefinition, Type[] types, Func<object[], TReturn> map, dynamic param = null, IDbTransaction transaction = null, bool buffered = true, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null);
        int Execute(string commandDefinition, dynamic param = null, int? commandTimeOut = null, CommandType? commandType = null);
        Task<int> ExecuteAsync(string commandDefinition, dynamic param = null, int? commandTimeOut = null, CommandType? commandType = null);
        /// <summary>
        /// Returns Dapper's GridReader, whose result sets the caller reads in statement order.
        /// </summary>
        Task<SqlMapper.GridReader> QueryMultipleAsync(string sql, dynamic param = null, int? commandTimeout = null, CommandType? commandType = null);
    }
}
