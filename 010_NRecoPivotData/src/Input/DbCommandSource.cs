using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace NReco.PivotData.Input
{
	/// <summary>
	/// Represents <see cref="System.Data.IDbCommand"/> as PivotData datasource
	/// </summary>
	/// <remarks>
	/// To batch process <see cref="System.Data.IDataReader"/> (for .NET native DB drivers) 
	/// mapping to <see cref="IPivotData.AddItems(IEnumerable, Func{object, string, object})"/> overload has to be used:
	/// 
	/// <example>
	/// <code>
	/// pivotData.AddItems(ds.ReadData, dataSet.FieldMapping);
	/// // datasource implementation
	/// public void ReadData(Action&lt;IEnumerable, Func&lt;object,string,object>> handler) {
	///   using(var dbReader = cmd.ExecuteReader()) {
	///     handler(Read(dbReader), (rec, fname) => ((IDataRecord)rec).GetValue(fname));
	///   }
	/// }
	/// // convert IDataReader to enumerable of records
	/// IEnumerable Read(IDataReader dbReader) { while (dbReader.Read()) yield return dbReader; }
	/// </code>
	/// </example>
	///
	/// Another simpler approach is to use reflection:
	/// <example>
	/// <code>
	/// pivotData.AddItems(cmdSource);
	/// </code>
	/// </example>
	/// </remarks>
	public class DbCommandSource : IPivotDataSource {

		IDbCommand dbCmd;

		public DbCommandSource(IDbCommand dbCmd) {
			this.dbCmd = dbCmd;
		}

		/// <summary>
		/// Yields the same reader object for every row, so a record is only valid until the next
		/// Read call; consumers must copy values they keep.
		/// </summary>
		static IEnumerable readerEnumerable(IDataReader dbReader) {
			while (dbReader.Read())
				yield return dbReader;
		}

		/// <summary>
		/// A connection that was already open is left open, so the caller keeps ownership of it.
		/// </summary>
		static void execWithConnection(IDbConnection conn, Action act) {
			var connOpened = false;
			if (conn.State!=ConnectionState.Open) {
				conn.Open(); connOpened = true;
			}
			try {
				act();
			} finally {
				if (connOpened)
					conn.Close();
			}
		}

		internal class RecordMapper {
			Dictionary<string, int> names;
			public RecordMapper(IDataReader dbReader) {
				// Capacity of at least 1 avoids a zero-capacity dictionary when the result has no
				// columns.
				names = new Dictionary<string, int>(dbReader.FieldCount>0 ? dbReader.FieldCount : 1 );
				for (int i=0; i<dbReader.FieldCount; i++) {
					// With duplicate column names the last index wins.
					names[dbReader.GetName(i)] = i;
				}
			}

			internal object GetValue(object rec, string fname) {
				var dbRec = (IDataRecord)rec;
				var fval = (
				  (fname!=null && names.TryGetValue(fname, out int ind)) ?
					 dbRec[ind]
					 :
					 dbRec[fname]
				  );
				// DBNull is turned into null so consumers see plain null for database nulls.
				if (DBNull.Value.Equals(fval))
					fval = null;
				return fval;
			}
		}

		public void ReadData(Action<IEnumerable, Func<object, string, object>> handler) {
			execWithConnection(dbCmd.Connection, () => {
				using (var dbReader = dbCmd.ExecuteReader()) {

					var fieldWrap = new RecordMapper(dbReader);

					handler(readerEnumerable(dbReader),
					  (rec, fname) => fieldWrap.GetValue(rec, fname) );
				}
			});
		}

		/// <summary>
		/// Async variant of the open-if-closed rule: the connection is closed only when this call
		/// opened it, and closing happens before any exception from the action is rethrown.
		/// </summary>
		static async Task execWithConnection(DbConnection conn, Func<Task> act, CancellationToken cancellationToken) {
			var connOpened = false;
			if (conn.State != ConnectionState.Open) {
				await conn.OpenAsync(cancellationToken);
				connOpened = true;
			}
			object edi = null;
			try {
				await act();
			} catch (Exception ex) {
				edi = ex;
			}
			if (connOpened)
				conn.Close();
			if (edi!=null) {
				var ex = ((Exception)edi);
				// Rethrowing through ExceptionDispatchInfo keeps the original stack trace of the
				// exception caught from the action.
				ExceptionDispatchInfo.Capture(ex).Throw();
			}
		}

		static async IAsyncEnumerable<object> readerAsyncEnumerable(DbDataReader dbReader, CancellationToken cancellationToken) {
			while (await dbReader.ReadAsync(cancellationToken)) {
				yield return dbReader;
			}
		}

		async public Task ReadDataAsync(Func<IAsyncEnumerable<object>, Func<object, string, object>, Task> handler, CancellationToken cancellationToken) {
			if (dbCmd is DbCommand dbCommand) {
				await execWithConnection(dbCommand.Connection, async () => {
					using (var dbReader = await dbCommand.ExecuteReaderAsync(cancellationToken)) {
						var fieldWrap = new RecordMapper(dbReader);
						await handler(readerAsyncEnumerable(dbReader, cancellationToken),
						  (rec, fname) => fieldWrap.GetValue(rec, fname));
					}
					
				}, cancellationToken);
			} else {
				// Commands that are not DbCommand have no async reader, so the default
				// implementation is used and the cancellation token is not passed on.
				await PivotDataSourceDefaults.DefaultReadDataAsync(this, handler);
			}
		}

	}
}
