using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// The other names under which the business layer reaches the context: shortcuts to the query
    /// builder, stored procedures, rows found by key or by example, and a transaction around a step.
    /// </summary>
    public partial class DapperContext
    {
        /// <summary>
        /// The connection string of this context's own (transactional) database.
        /// </summary>
        public string MainConnectionString => ConnectionString;

        /// <summary>
        /// The credentials serialised, as documents and services carry them.
        /// </summary>
        public string Creds => GetCredentials();

        /// <summary>
        /// The company the context works on: each company is its own database, so its code is the
        /// database name.
        /// </summary>
        public string CurEnterprise => DatabaseName;

        /// <summary>
        /// Id of the profiler step the work on this context belongs to (StepProfiler.ChildStep).
        /// </summary>
        public string ProfilerId { get; set; }

        /// <summary>
        /// The context on the transactional database: this one.
        /// </summary>
        public DapperContext DapperTransaccional => this;

        /// <summary>
        /// The context on the master (catalogue) tables, which live in the same database.
        /// </summary>
        public DapperContext DapperMaestro => this;

        /// <summary>
        /// A new context on the same database and login (Cx.Clone).
        /// </summary>
        public DapperContext Create() => Clone();

        /// <summary>
        /// Disposes the context; a failure while closing is ignored.
        /// </summary>
        public void DisposeSafe()
        {
            try { Dispose(); }
            catch (Exception) { }
        }

        #region Query builder shortcuts
        public Query<T> Table<T>() => this.Select<T>();

        public Query<T> SelectObject<T>() => this.Select<T>();

        public Query<T> GetCommand<T>() => this.Select<T>();

        /// <summary>
        /// The rows of the query that build makes of the select of T.
        /// </summary>
        public Task<List<T>> SelectAsync<T>(Func<Query<T>, Query<T>> build) => build(this.Select<T>()).ToListAsync();

        /// <summary>
        /// The rows of T that meet the filter.
        /// </summary>
        public Task<List<T>> Get<T>(Expression<Func<T, object>> filter) => this.Select<T>().Where(filter).ToListAsync();

        public Task<T> FirstOrDefaultAsync<T>(Expression<Func<T, object>> filter) => this.Select<T>().Where(filter).FirstOrDefaultAsync();
        #endregion

        #region Commands and stored procedures
        public Task<T> GetScalarAsync<T>(string cmd, object param = null) => ExecuteScalarAsync<T>(cmd, param);

        public Task<int> RunAsync(string cmd, object param = null) => ExecuteAsync(cmd, param);

        public Task<int> RunSPAsync(string procedure, object param = null) => ExecuteAsync(procedure, param, commandType: CommandType.StoredProcedure);

        public int ExecuteProcedure(string procedure, object param = null) => Execute(procedure, param, commandType: CommandType.StoredProcedure);

        /// <summary>
        /// The rows a stored procedure returns.
        /// </summary>
        public async Task<List<T>> SelectAsync<T>(string procedure, object param = null)
            => (await QueryAsync<T>(procedure, param, commandType: CommandType.StoredProcedure)).ToList();

        /// <summary>
        /// The rows a query returns.
        /// </summary>
        public async Task<List<T>> RecordsetAsync<T>(string cmd, object param = null)
            => (await QueryAsync<T>(cmd, param)).ToList();

        /// <summary>
        /// The rows of a stored procedure read one by one as the server sends them.
        /// </summary>
        public IAsyncEnumerable<T> GetDataReaderAsStream<T>(string procedure, object param = null)
            => ((DbConnection)Cx).QueryUnbufferedAsync<T>(procedure, param, (DbTransaction)Transaction, commandType: CommandType.StoredProcedure);
        #endregion

        #region Rows by key or by example
        /// <summary>
        /// The row of T whose one-column key is id, or default when there is none.
        /// </summary>
        public Task<T> GetByIdAsync<T>(object id)
            => Cx.QueryFirstOrDefaultAsync<T>(EntityExtensions.SelectByKeyCommand(Cx, Transaction, Map, typeof(T)), new { Id = id }, Transaction);

        public async Task<bool> ExistsAsync<T>(object id)
            => await Cx.ExecuteScalarAsync<int>(EntityExtensions.SelectByKeyCommand(Cx, Transaction, Map, typeof(T), count: true), new { Id = id }, Transaction) > 0;

        /// <summary>
        /// The rows of T that hold the example's values in the stored columns where the example
        /// differs from a new T; an example like a new T gives every row.
        /// </summary>
        public async Task<List<T>> GetAllAsync<T>(T example) where T : new()
        {
            var select = EntityExtensions.SelectByExampleCommand(example, new T());
            return (await Cx.QueryAsync<T>(select.Command, select.Parameters, Transaction)).ToList();
        }

        /// <summary>
        /// Writes every stored column of the row found by its key, and inserts the row when no row
        /// has that key.
        /// </summary>
        public async Task SaveAsync<T>(T entity)
        {
            if (!await UpdateAsync(entity)) await InsertAsync(entity);
        }

        public Task<bool> UpdateColsAsync<T>(T entity, Expression<Func<T, object>> fields) => UpdateAsync(entity, fields);

        public Task<bool> DeleteEntityAsync<T>(T entity) => DeleteAsync(entity);

        /// <summary>
        /// The entity as a new row of this context: its SaveAsync inserts it and gives its identity.
        /// </summary>
        public SavedObject<T> So<T>(T entity) => new(this, entity);

        /// <summary>
        /// A delete of the rows of one table that meet a condition:
        /// Delete().WhereIn&lt;T&gt;(condition).IfExists().ExecuteAsync().
        /// </summary>
        public DeleteCommand Delete() => new(this);
        #endregion

        #region Steps
        /// <summary>
        /// Runs the step inside a transaction of this context and commits it (rolls it back when
        /// commit is false); a step that fails rolls it back and the error goes on. Inside a
        /// transaction already open the step joins it.
        /// </summary>
        public async Task WithTransactionAsync(Func<Task> step, bool commit = true)
        {
            if (Transaction != null)
            {
                await step();
                return;
            }
            BeginTransaction();
            try
            {
                await step();
            }
            catch
            {
                Rollback();
                throw;
            }
            if (commit) Commit(); else Rollback();
        }

        public Task<T> ExecuteActionAsync<T>(Func<DapperContext, Task<T>> action) => action(this);
        #endregion

        /// <summary>
        /// Checks a required short text: blank fails the rule.
        /// </summary>
        public void ValidateShort(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) throw new ArgumentException("El valor es requerido.", nameof(value));
        }
    }

    /// <summary>
    /// An entity to insert through a context (DapperContext.So).
    /// </summary>
    public class SavedObject<T>
    {
        readonly DapperContext context;
        public T Entity { get; }

        public SavedObject(DapperContext context, T entity)
        {
            this.context = context;
            Entity = entity;
        }

        public async Task<decimal> SaveAsync() => await context.InsertAsync(Entity);
    }

    /// <summary>
    /// A delete built on a context (DapperContext.Delete): the table and condition come from
    /// WhereIn, with the condition's values as parameters; IfExists runs it only when a row meets
    /// the condition.
    /// </summary>
    public class DeleteCommand
    {
        readonly DapperContext context;
        string table;
        WhereOBject where;
        bool ifExists;

        public DeleteCommand(DapperContext context) => this.context = context;

        public DeleteCommand WhereIn<T>(Expression<Func<T, object>> condition)
        {
            table = typeof(T).Name;
            where = WhereExtensions.WhereClause(condition);
            return this;
        }

        public DeleteCommand IfExists()
        {
            ifExists = true;
            return this;
        }

        public Task<int> ExecuteAsync()
        {
            var sql = $"delete from {table} {where.SqlWhereClause}";
            if (ifExists) sql = $"if exists (select 1 from {table} {where.SqlWhereClause}) {sql}";
            return context.ExecuteAsync(sql, where.GetParmsDictionary());
        }
    }
}
