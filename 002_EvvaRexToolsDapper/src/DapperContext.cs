using Dapper;
using Microsoft.Data.SqlClient;
using EvvaRex.Modelos.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// Database context: one ADO.NET connection (as Cx builds it), the transaction open on it, the
    /// credentials it was made from and the key/column map of its schema. Every call runs on Cx
    /// inside Transaction; a closed connection is opened and closed again by each call.
    /// </summary>
    public partial class DapperContext : IDapperContext, IDisposable
    {
        public DapperContext()
        {
        }

        public DapperContext(string connectionString)
        {
            ConnectionString = global::EvvaRex.Tools.Dapper.Cx.CleanStringConnection(connectionString);
            Cx = new SqlConnection(ConnectionString);
        }

        public DapperContext(IDbConnection connection)
        {
            ConnectionString = connection.ConnectionString;
            Cx = connection;
        }

        public IDapperModel Model { get; set; }
        public string ConnectionString { get; set; }
        public UserCredentials Credentials { get; set; }
        public IDbConnection Cx { get; set; }
        public IDbTransaction Transaction { get; set; }

        /// <summary>
        /// Map used by the statements: the one given, else the transactional schema's.
        /// </summary>
        IDapperModel Map => Model ?? new DapperModel();

        SqlConnectionStringBuilder CxParts => new SqlConnectionStringBuilder(ConnectionString);

        public string UserName => CxParts.UserID;
        public string Password => CxParts.Password;
        public string InstanceName => CxParts.DataSource;
        public string DatabaseName => CxParts.InitialCatalog;

        /// <summary>
        /// Station the user works from: the one the credentials carry, else this machine.
        /// </summary>
        public string MachineName => Credentials?.MachineName ?? Environment.MachineName;

        /// <summary>
        /// A new context on the files (Archivos) database of the same server and login, named by
        /// Cx.Settings.DatabaseNameFiles; without that setting the files live in this database.
        /// </summary>
        public DapperContext Files
        {
            get
            {
                var parts = CxParts;
                parts.InitialCatalog = global::EvvaRex.Tools.Dapper.Cx.Settings?.DatabaseNameFiles ?? parts.InitialCatalog;
                return new DapperContext(new SqlConnection(parts.ConnectionString)) { Credentials = Credentials, Model = new DapperModelArchivos() };
            }
        }

        /// <summary>
        /// A new connection to the files database; the caller disposes it.
        /// </summary>
        public IDbConnection FilesCx() => new SqlConnection(Files.ConnectionString);

        /// <summary>
        /// The credentials serialised as Cx.GetCredentials reads them back.
        /// </summary>
        public string GetCredentials() => Credentials?.Crypt("", false);

        public DapperContext Clone() => global::EvvaRex.Tools.Dapper.Cx.Clone(this);
        public DapperContext CloneOrDefault() => global::EvvaRex.Tools.Dapper.Cx.CloneOrDefault(this);
        public DapperContext CloneCx() => global::EvvaRex.Tools.Dapper.Cx.CloneCx(this);

        #region Transactions
        /// <summary>
        /// Opens the connection when closed and starts a transaction that every later call joins.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            if (Cx.State != ConnectionState.Open) Cx.Open();
            Transaction = Cx.BeginTransaction();
            return Transaction;
        }

        /// <summary>
        /// False when no transaction is open.
        /// </summary>
        public bool Commit() => EndTransaction(t => t.Commit());

        public bool Rollback() => EndTransaction(t => t.Rollback());

        bool EndTransaction(Action<IDbTransaction> end)
        {
            var transaction = Transaction;
            if (transaction == null) return false;
            Transaction = null;
            using (transaction) end(transaction);
            return true;
        }
        #endregion

        public void Dispose()
        {
            Transaction?.Dispose();
            Transaction = null;
            Cx?.Dispose();
        }

        #region Query / Execute
        public IEnumerable<T> Query<T>(string cmd, object param = null, int? commandTimeout = null, CommandType? commandType = null)
            => Cx.Query<T>(cmd, param, Transaction, true, commandTimeout, commandType);

        /// <summary>
        /// Without types (a call such as Query&lt;T&gt;(cmd, null, null) binds here) it is the plain query.
        /// </summary>
        public List<TReturn> Query<TReturn>(string cmd, Type[] types, Func<object[], TReturn> map, object param = null, IDbTransaction transaction = null, bool buffered = true, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
            => types == null ? Query<TReturn>(cmd, param, commandTimeout, commandType).ToList()
                : Cx.Query(cmd, types, map, param, transaction ?? Transaction, buffered, splitOn, commandTimeout, commandType).ToList();

        public IEnumerable<TReturn> Query<TFirst, TSecond, TReturn>(string cmd, Func<TFirst, TSecond, TReturn> map, object param = null, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
            => Cx.Query(cmd, map, param, Transaction, true, splitOn, commandTimeout, commandType);

        /// <summary>
        /// The contract's parameterless form has no statement to run.
        /// </summary>
        void IDapperContext.QueryAsync<T>() => throw new NotSupportedException("QueryAsync<T>() needs the statement to run.");

        public Task<IEnumerable<T>> QueryAsync<T>(string cmd, object param = null, int? commandTimeout = null, CommandType? commandType = null)
            => Cx.QueryAsync<T>(cmd, param, Transaction, commandTimeout, commandType);

        public Task<IEnumerable<dynamic>> QueryAsync(string cmd, object param = null, int? commandTimeout = null, CommandType? commandType = null)
            => Cx.QueryAsync(cmd, param, Transaction, commandTimeout, commandType);

        public Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TReturn>(string cmd, Func<TFirst, TSecond, TReturn> map, object param = null, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
            => Cx.QueryAsync(cmd, map, param, Transaction, true, splitOn, commandTimeout, commandType);

        public Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TReturn>(string cmd, Func<TFirst, TSecond, TThird, TReturn> map, object param = null, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
            => Cx.QueryAsync(cmd, map, param, Transaction, true, splitOn, commandTimeout, commandType);

        public Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TFourth, TReturn>(string cmd, Func<TFirst, TSecond, TThird, TFourth, TReturn> map, object param = null, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
            => Cx.QueryAsync(cmd, map, param, Transaction, true, splitOn, commandTimeout, commandType);

        public Task<IEnumerable<TReturn>> QueryAsync<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TSeventh, TReturn>(string cmd, Func<TFirst, TSecond, TThird, TFourth, TFifth, TSixth, TSeventh, TReturn> map, object param = null, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
            => Cx.QueryAsync(cmd, map, param, Transaction, true, splitOn, commandTimeout, commandType);

        public async Task<List<TReturn>> QueryAsync<TReturn>(string cmd, Type[] types, Func<object[], TReturn> map, object param = null, IDbTransaction transaction = null, bool buffered = true, string splitOn = "Id", int? commandTimeout = null, CommandType? commandType = null)
            => (types == null ? await QueryAsync<TReturn>(cmd, param, commandTimeout, commandType)
                : await Cx.QueryAsync(cmd, types, map, param, transaction ?? Transaction, buffered, splitOn, commandTimeout, commandType)).ToList();

        public Task<T> QueryFirstOrDefaultAsync<T>(string cmd, object param = null, int? commandTimeout = null, CommandType? commandType = null)
            => Cx.QueryFirstOrDefaultAsync<T>(cmd, param, Transaction, commandTimeout, commandType);

        public Task<SqlMapper.GridReader> QueryMultipleAsync(string cmd, object param = null, int? commandTimeout = null, CommandType? commandType = null)
            => Cx.QueryMultipleAsync(cmd, param, Transaction, commandTimeout, commandType);

        /// <summary>
        /// The rows as a table named after T.
        /// </summary>
        public async Task<DataTable> QueryToDataTableAsync<T>(string cmd, object param = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            var table = new DataTable(typeof(T).Name);
            using (var reader = await Cx.ExecuteReaderAsync(cmd, param, Transaction, commandTimeout, commandType)) table.Load(reader);
            return table;
        }

        public int Execute(string cmd, object param = null, int? commandTimeout = null, CommandType? commandType = null)
            => Cx.Execute(cmd, param, Transaction, commandTimeout, commandType);

        public Task<int> ExecuteAsync(string cmd, object param = null, int? commandTimeout = null, CommandType? commandType = null)
            => Cx.ExecuteAsync(cmd, param, Transaction, commandTimeout, commandType);

        public Task<T> ExecuteScalarAsync<T>(string cmd, object param = null, int? commandTimeout = null, CommandType? commandType = null)
            => Cx.ExecuteScalarAsync<T>(cmd, param, Transaction, commandTimeout, commandType);

        public Task<object> ExecuteScalarAsync(string cmd, object param = null, int? commandTimeout = null, CommandType? commandType = null)
            => Cx.ExecuteScalarAsync(cmd, param, Transaction, commandTimeout, commandType);
        #endregion

        #region Insert
        /// <summary>
        /// Inserts the row into the table named by alias, else by T, and returns the identity the
        /// server gave it (0 when the table has none), which is also written to the entity's
        /// identity property. identityInsertOn writes the identity column from the entity.
        /// </summary>
        public long Insert<T>(T entity, bool identityInsertOn = false, int? commandTimeout = null, Type alias = null)
        {
            var insert = EntityExtensions.InsertCommand(Cx, Transaction, Map, alias ?? typeof(T), entity, identityInsertOn);
            return EntityExtensions.SetIdentity(insert, entity, Cx.ExecuteScalar<long?>(insert.Command, entity, Transaction, commandTimeout));
        }

        public void Insert<T>(List<T> entities, bool identityInsertOn = false, int? commandTimeout = null, Type alias = null)
        {
            foreach (var entity in entities) Insert(entity, identityInsertOn, commandTimeout, alias);
        }

        public Task<long> InsertAsync<T>(T entity, int? commandTimeout = null, Type alias = null)
            => InsertAsync(entity, false, commandTimeout, alias);

        public async Task<long> InsertAsync<T>(T entity, bool identityInsertOn, int? commandTimeout = null, Type alias = null)
        {
            var insert = EntityExtensions.InsertCommand(Cx, Transaction, Map, alias ?? typeof(T), entity, identityInsertOn);
            return EntityExtensions.SetIdentity(insert, entity, await Cx.ExecuteScalarAsync<long?>(insert.Command, entity, Transaction, commandTimeout));
        }
        #endregion

        #region Update
        /// <summary>
        /// Writes the listed columns of the row found by its key; a null list writes every stored
        /// property. True when a row changed.
        /// </summary>
        public bool Update<T>(T entity, List<string> fields = null, int? commandTimeout = null, Type alias = null)
            => Cx.UpdateEntityColumnsSync(entity, fields?.ToArray(), Transaction, commandTimeout, alias, Map);

        public bool UpdateEntityColumns<T>(T entity, string[] includedColumns, int? commandTimeout = null, Type alias = null)
            => Cx.UpdateEntityColumnsSync(entity, includedColumns, Transaction, commandTimeout, alias, Map);

        /// <summary>
        /// keyList, when given, names the columns that find the row instead of the table's key.
        /// </summary>
        public Task<bool> UpdateAsync<T>(T entity, List<string> fields = null, int? commandTimeout = null, Type alias = null, string[] keyList = null)
            => Cx.UpdateEntityColumns(entity, fields?.ToArray(), Transaction, commandTimeout, alias, Map, keyList);

        /// <summary>
        /// One column, or several separated by commas.
        /// </summary>
        public Task<bool> UpdateAsync<T>(T entity, string fields, int? commandTimeout = null, Type alias = null)
            => UpdateAsync(entity, fields.Split(',').Select(f => f.Trim()).ToList(), commandTimeout, alias);

        public Task<bool> UpdateAsync<T>(T entity, Expression<Func<T, object>> fields, int? commandTimeout = null, Type alias = null)
            => UpdateAsync(entity, NameReaderExtensions.ListarMiembros(new[] { fields }), commandTimeout, alias);

        /// <summary>
        /// The columns are the member names of an object such as new { x.A, x.B }.
        /// </summary>
        public Task<bool> UpdateAsync<T>(T entity, object fields, int? commandTimeout = null, Type alias = null)
            => UpdateAsync(entity, fields.GetType().GetProperties().Select(p => p.Name).ToList(), commandTimeout, alias);

        /// <summary>
        /// Runs the update on a clone of this context, outside its transaction.
        /// </summary>
        public async Task<bool> UpdateInOwnContextAsync<T>(T entity, List<string> fields, int? commandTimeout = null, Type alias = null)
        {
            using (var context = Clone()) return await context.UpdateAsync(entity, fields, commandTimeout, alias);
        }

        // The contract asks its entities to be IEntity; the context takes any row class.
        void IDapperContext.Insert<T>(List<T> entities, bool identityInsertOn, int? commandTimeout, Type alias) => Insert(entities, identityInsertOn, commandTimeout, alias);
        long IDapperContext.Insert<T>(T entity, bool identityInsertOn, int? commandTimeout, Type alias) => Insert(entity, identityInsertOn, commandTimeout, alias);
        Task<long> IDapperContext.InsertAsync<T>(T entity, int? commandTimeout, Type alias) => InsertAsync(entity, commandTimeout, alias);
        Task<long> IDapperContext.InsertAsync<T>(T entity, bool identityInsertOn, int? commandTimeout, Type alias) => InsertAsync(entity, identityInsertOn, commandTimeout, alias);
        bool IDapperContext.Update<T>(T entity, List<string> fields, int? commandTimeout, Type alias) => Update(entity, fields, commandTimeout, alias);
        Task<bool> IDapperContext.UpdateAsync<T>(T entity, List<string> fields, int? commandTimeout, Type alias, string[] keyList) => UpdateAsync(entity, fields, commandTimeout, alias, keyList);
        Task<bool> IDapperContext.UpdateInOwnContextAsync<T>(T entity, List<string> fields, int? commandTimeout, Type alias) => UpdateInOwnContextAsync(entity, fields, commandTimeout, alias);
        bool IDapperContext.UpdateEntityColumns<T>(T entity, string[] includedColumns, int? commandTimeout, Type alias) => UpdateEntityColumns(entity, includedColumns, commandTimeout, alias);
        #endregion

        #region Delete
        /// <summary>
        /// Deletes the row found by the entity's key; true when a row went.
        /// </summary>
        public bool Delete<T>(T entity, int commandTimeout = 0, Type alias = null)
            => Cx.Execute(EntityExtensions.DeleteCommand(Cx, Transaction, Map, alias ?? typeof(T)), entity, Transaction, commandTimeout) > 0;

        public async Task<bool> DeleteAsync<T>(T entity, int commandTimeout = 0, Type alias = null)
            => await Cx.ExecuteAsync(EntityExtensions.DeleteCommand(Cx, Transaction, Map, alias ?? typeof(T)), entity, Transaction, commandTimeout) > 0;
        #endregion
    }
}
