/*
 * Compares two SQL Server databases through their DapperContext connections. CompareCode prints to
 * the console each stored procedure, function or table trigger whose definition differs between a
 * source and a target, including objects found on only one side. CompareTables reads the column
 * and index signatures of one table from both sides and turns the differences into SQL statements
 * that would bring the target in line with the source. ApplyChanges then runs such a list against
 * the target. The usual order is CompareTableDetailsWithSync to fill a list, then ApplyChanges
 * with that list; the comparing methods only read.
 */
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.BussinessObjects.DbTools.Upgrade
{
    public static class DbCompare
    {
        public static class CompareCode
        {

            /// <summary>
            /// Reads the procedures of both databases, keyed by schema-qualified name, and prints
            /// each name whose text differs. It changes nothing and returns nothing.
            /// </summary>
            public static void CompareStoredProcedures(
                    DapperContext sourceConnection,
                    DapperContext targetConnection)
            {
                // OBJECT_DEFINITION yields NULL when the text can't be read, for example for an
                // encrypted module; the dictionaries below store that as an empty string.
                const string query = @"
            SELECT 
                OBJECT_SCHEMA_NAME(object_id) + '.' + name AS FullName,
                OBJECT_DEFINITION(object_id) AS Script
            FROM sys.procedures";

                // ToDictionary throws on a repeated key, but schema plus name is unique within one
                // database, so each procedure gives one entry.
                var sourceProcs = sourceConnection.Query<(string FullName, string Script)>(query)
                    .ToDictionary(sp => sp.FullName, sp => sp.Script ?? "");

                var targetProcs = targetConnection.Query<(string FullName, string Script)>(query)
                    .ToDictionary(sp => sp.FullName, sp => sp.Script ?? "");

                // The union covers procedures found on only one side. For those, TryGetValue
                // leaves the missing script null, which never equals the other side's text, so the
                // object is reported with one script printed blank.
                var allProcedures = new HashSet<string>(sourceProcs.Keys);
                allProcedures.UnionWith(targetProcs.Keys);

                foreach (var spName in allProcedures)
                {
                    sourceProcs.TryGetValue(spName, out var sourceScript);
                    targetProcs.TryGetValue(spName, out var targetScript);

                    // The comparison is exact and case-sensitive, so a change in whitespace, line
                    // breaks or letter case alone counts as a difference.
                    if (sourceScript != targetScript)
                    {
                        Console.WriteLine("Difference in: " + spName);
                        Console.WriteLine("Source Script:");
                        Console.WriteLine(sourceScript);
                        Console.WriteLine("Target Script:");
                        Console.WriteLine(targetScript);
                        Console.WriteLine(new string('-', 50));
                    }
                }
            }

            /// <summary>
            /// Same pass as CompareStoredProcedures, applied to functions.
            /// </summary>
            public static void CompareFunctions(
                DapperContext sourceConnection,
                DapperContext targetConnection)
            {
                // FN, IF and TF are SQL scalar, inline table-valued and multi-statement
                // table-valued functions; CLR functions are not read.
                const string query = @"
            SELECT 
                OBJECT_SCHEMA_NAME(object_id) + '.' + name AS FullName,
                OBJECT_DEFINITION(object_id) AS Script
            FROM sys.objects
            WHERE type IN ('FN', 'IF', 'TF')";

                var sourceFuncs = sourceConnection.Query<(string FullName, string Script)>(query)
                    .ToDictionary(f => f.FullName, f => f.Script ?? "");

                var targetFuncs = targetConnection.Query<(string FullName, string Script)>(query)
                    .ToDictionary(f => f.FullName, f => f.Script ?? "");

                var allFunctions = new HashSet<string>(sourceFuncs.Keys);
                allFunctions.UnionWith(targetFuncs.Keys);

                foreach (var funcName in allFunctions)
                {
                    sourceFuncs.TryGetValue(funcName, out var sourceScript);
                    targetFuncs.TryGetValue(funcName, out var targetScript);

                    if (sourceScript != targetScript)
                    {
                        Console.WriteLine("Difference in: " + funcName);
                        Console.WriteLine("Source Script:");
                        Console.WriteLine(sourceScript);
                        Console.WriteLine("Target Script:");
                        Console.WriteLine(targetScript);
                        Console.WriteLine(new string('-', 50));
                    }
                }
            }
            /// <summary>
            /// Same pass applied to triggers; each difference is printed with a Trigger label.
            /// </summary>
            public static void CompareTriggers(
                DapperContext sourceConnection,
                DapperContext targetConnection)
            {
                // OBJECT_OR_COLUMN keeps triggers defined on tables or views and leaves out
                // database-level DDL triggers.
                const string query = @"
            SELECT 
                OBJECT_SCHEMA_NAME(object_id) + '.' + name AS FullName,
                OBJECT_DEFINITION(object_id) AS Script
            FROM sys.triggers
            WHERE parent_class_desc = 'OBJECT_OR_COLUMN'";

                var sourceTriggers = sourceConnection.Query<(string FullName, string Script)>(query)
                    .ToDictionary(t => t.FullName, t => t.Script ?? "");

                var targetTriggers = targetConnection.Query<(string FullName, string Script)>(query)
                    .ToDictionary(t => t.FullName, t => t.Script ?? "");

                var allTriggers = new HashSet<string>(sourceTriggers.Keys);
                allTriggers.UnionWith(targetTriggers.Keys);

                foreach (var trgName in allTriggers)
                {
                    sourceTriggers.TryGetValue(trgName, out var sourceScript);
                    targetTriggers.TryGetValue(trgName, out var targetScript);

                    if (sourceScript != targetScript)
                    {
                        Console.WriteLine("Difference in Trigger: " + trgName);
                        Console.WriteLine("Source Script:");
                        Console.WriteLine(sourceScript);
                        Console.WriteLine("Target Script:");
                        Console.WriteLine(targetScript);
                        Console.WriteLine(new string('-', 50));
                    }
                }
            }
        }
        public static class CompareTables
        {

            /// <summary>
            /// Checks the arguments, then appends to changeScripts the statements that make the
            /// target's columns and indexes for this table match the source's. The table must be
            /// given as schema.name, e.g. dbo.Clientes, because both queries match schema and name
            /// joined by a dot. A table missing on one side gives an empty list, so every item on
            /// the other side becomes an add or a drop.
            /// </summary>
            public static void CompareTableDetailsWithSync(
                    DapperContext source,
                    DapperContext target,
                    string table,
                    List<string> changeScripts)
            {
                if (source == null) throw new ArgumentNullException(nameof(source));
                if (target == null) throw new ArgumentNullException(nameof(target));
                if (string.IsNullOrWhiteSpace(table)) throw new ArgumentException("Table name must be provided.", nameof(table));
                if (changeScripts == null) throw new ArgumentNullException(nameof(changeScripts));

                // The getters log and rethrow a failed query, so nothing is appended when either
                // side can't be read.
                var sourceColumns = GetTableColumns(source, table);
                var targetColumns = GetTableColumns(target, table);

                var sourceIndexes = GetTableIndexes(source, table);
                var targetIndexes = GetTableIndexes(target, table);

                // Target lists go into CompareList's source parameter and source lists into its
                // target parameter. Inside CompareList, 'added' therefore means present only in
                // the source database and 'removed' means present only in the target.
                CompareList("Columns", targetColumns, sourceColumns, table, changeScripts);
                CompareList("Indexes", targetIndexes, sourceIndexes, table, changeScripts);
            }

            /// <summary>
            /// Runs each command against the target in list order. A null list does nothing.
            /// </summary>
            public static void ApplyChanges(DapperContext target, List<string> sqlCommands)
            {
                if (target == null) throw new ArgumentNullException(nameof(target));
                if (sqlCommands == null) return;

                foreach (var sql in sqlCommands)
                {
                    // A failing command is written to the console and the loop moves on, so later
                    // commands still run after an earlier one fails and the caller receives no
                    // error.
                    try
                    {
                        Console.WriteLine($"Executing: {sql}");
                        target.Execute(sql);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine($"Error executing SQL command: {sql}\n{ex.Message}");
                    }
                }
            }

            /// <summary>
            /// Returns one signature string per column of the schema.name table. The list is empty
            /// when the table is not found.
            /// </summary>
            public static List<string> GetTableColumns(DapperContext conn, string table)
            {
                if (conn == null) throw new ArgumentNullException(nameof(conn));
                if (string.IsNullOrWhiteSpace(table)) throw new ArgumentException("Table name must be provided.", nameof(table));

                try
                {
                    // Each column becomes a signature such as "Precio decimal(18,2) NOT NULL DEFAULT
                    // ((0))". Length and precision of character, binary and decimal types are
                    // included.
                    return conn.Query<string>(@"
                        SELECT COLUMN_NAME + ' ' + DATA_TYPE + 
                               CASE WHEN DATA_TYPE IN ('varchar', 'nvarchar', 'char', 'nchar', 'varbinary', 'binary') THEN
                                        '(' + CASE WHEN CHARACTER_MAXIMUM_LENGTH = -1 THEN 'max' ELSE CAST(CHARACTER_MAXIMUM_LENGTH AS varchar(10)) END + ')'
                                    WHEN DATA_TYPE IN ('decimal', 'numeric') THEN
                                        '(' + CAST(NUMERIC_PRECISION AS varchar(10)) + ',' + CAST(NUMERIC_SCALE AS varchar(10)) + ')'
                                    ELSE '' END +
                               CASE WHEN IS_NULLABLE = 'NO' THEN ' NOT NULL' ELSE '' END +
                               COALESCE(' DEFAULT ' + COLUMN_DEFAULT, '')
                        FROM INFORMATION_SCHEMA.COLUMNS 
                        WHERE TABLE_SCHEMA + '.' + TABLE_NAME = @table",
                        new { table })?.ToList() ?? new List<string>();
                }
                catch (Exception ex)
                {
                    // Logs the table name and rethrows the original exception unchanged.
                    Console.WriteLine($"Error in GetTableColumns for table {table}: {ex.Message}");
                    throw;
                }
            }

            /// <summary>
            /// Returns one string per indexed column, in the form name: column followed by UNIQUE
            /// and PK flags, e.g. 'PK_Clientes: Id UNIQUE PK'. An index on two columns gives two
            /// strings. Tables shipped with the server are excluded.
            /// </summary>
            public static List<string> GetTableIndexes(DapperContext conn, string table)
            {
                if (conn == null) throw new ArgumentNullException(nameof(conn));
                if (string.IsNullOrWhiteSpace(table)) throw new ArgumentException("Table name must be provided.", nameof(table));

                try
                {
                    return conn.Query<string>(@"
                        SELECT ind.name + ': ' + col.name +
                               CASE WHEN ind.is_unique = 1 THEN ' UNIQUE' ELSE '' END +
                               CASE WHEN ind.is_primary_key = 1 THEN ' PK' ELSE '' END
                        FROM sys.indexes ind
                        JOIN sys.index_columns ic ON ind.object_id = ic.object_id AND ind.index_id = ic.index_id
                        JOIN sys.columns col ON ic.object_id = col.object_id AND ic.column_id = col.column_id
                        JOIN sys.tables t ON ind.object_id = t.object_id
                        JOIN sys.schemas s ON t.schema_id = s.schema_id
                        WHERE s.name + '.' + t.name = @table AND t.is_ms_shipped = 0",
                        new { table })?.ToList() ?? new List<string>();
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Error in GetTableIndexes for table {table}: {ex.Message}");
                    throw;
                }
            }

            /// <summary>
            /// Appends DROP statements for items only in source, then ADD statements for items only
            /// in target. A label other than Columns or Indexes appends nothing. Except acts as a
            /// set with exact string matching, so duplicates collapse, and any change in type,
            /// length, nullability or default makes a column count as both removed and added.
            /// </summary>
            public static void CompareList(
                string label,
                List<string> source,
                List<string> target,
                string table,
                List<string> changeScripts)
            {
                if (string.IsNullOrWhiteSpace(label)) throw new ArgumentException("Label must be provided.", nameof(label));
                // Null lists count as empty, so a missing side turns every item of the other side
                // into a change.
                source = source ?? new List<string>();
                target = target ?? new List<string>();
                changeScripts = changeScripts ?? new List<string>();

                if (string.IsNullOrWhiteSpace(table)) throw new ArgumentException("Table name must be provided.", nameof(table));

                var added = target.Except(source);
                var removed = source.Except(target);

                // Drops are appended before adds, so a changed column gives a drop followed by an
                // add. For example, source database 'Precio decimal(18,2) NOT NULL' against target
                // 'Precio decimal(10,2) NOT NULL' yields 'ALTER TABLE dbo.X DROP COLUMN [Precio];'
                // then 'ALTER TABLE dbo.X ADD Precio decimal(18,2) NOT NULL;'.
                foreach (var item in removed)
                {
                    if (string.IsNullOrWhiteSpace(item)) continue;

                    if (label == "Columns")
                    {
                        // The column name is the text before the first space of the signature.
                        string columnName = SafeSplit(item, ' ', 0);
                        if (!string.IsNullOrEmpty(columnName))
                        {
                            changeScripts.Add($"ALTER TABLE {table} DROP COLUMN [{columnName}];");
                        }
                    }
                    else if (label == "Indexes")
                    {
                        // The index name is the text before the first colon, e.g. 'IX_Nombre' from
                        // 'IX_Nombre: Nombre'.
                        string indexName = SafeSplit(item, ':', 0);
                        if (!string.IsNullOrEmpty(indexName))
                        {
                            changeScripts.Add($"DROP INDEX [{indexName}] ON {table};");
                        }
                    }
                }

                foreach (var item in added)
                {
                    if (string.IsNullOrWhiteSpace(item)) continue;

                    if (label == "Columns")
                    {
                        // The whole signature serves as the column definition, so its type, NOT
                        // NULL and DEFAULT parts carry into the ADD statement.
                        changeScripts.Add($"ALTER TABLE {table} ADD {item};");
                    }
                    else if (label == "Indexes")
                    {
                        // New indexes are not scripted; a SQL comment line naming the index and
                        // column is appended in their place.
                        changeScripts.Add($"-- Please manually create index: {item}");
                    }
                }
            }

            /// <summary>
            /// Splits input on separator and returns the trimmed part at index. It returns an empty
            /// string when input is null or empty or has too few parts; e.g. ('a b', ' ', 1) gives
            /// 'b' and ('a', ' ', 1) gives ''.
            /// </summary>
            public static string SafeSplit(string input, char separator, int index)
            {
                if (string.IsNullOrEmpty(input)) return string.Empty;
                var parts = input.Split(separator);
                return parts.Length > index ? parts[index].Trim() : string.Empty;
            }
        }
    }
}
