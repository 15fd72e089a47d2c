/*
 * Compares a source and a target SMO table column by column, builds ColumnChanges entries with
 * T-SQL for default-constraint differences, and runs those scripts against the target.
 * GetColumnChanges drives the comparison. A source column missing in the target becomes an Add
 * entry. A matched column is checked for default-constraint and definition differences, and each
 * check can add its own entry. UpdateColumns then executes only the default-constraint scripts;
 * definition changes get no script here.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.DbTools.Models;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvvaRex.DbTools
{
    public class DbFuncs
    {
        /// <summary>
        /// The T-SQL keyword for a database's default collation, exposed as a shared constant.
        /// </summary>
        public static readonly string DefaultCollation = "DATABASE_DEFAULT";
        public static List<DefaultConstraintInfo> GetDefaultsForTable(string tableName, DapperContext context)
        {
            // Works on a clone, so the using block disposes only the clone and not the context the
            // caller passed in.
            using (DapperContext proc = context.Clone())
            {
                // Matches on table name only, so same-named tables in different schemas all
                // contribute rows. The WHERE on t.name drops constraints with no matching table,
                // despite the outer joins.
                string ConstraintQuery = @"select t.name as TableName, c.name as ColumnName,d.definition as DefaultDefinition 
    from sys.default_constraints as d 
        left outer join sys.tables as t on d.parent_object_id = t.object_id 
        left outer join sys.columns as c on c.object_id = t.object_id and d.parent_column_id = c.column_id 
    where t.name = @TableName 
";
                return proc.Query<DefaultConstraintInfo>(ConstraintQuery, new { TableName = tableName }).ToList();
            }
        }
        /// <summary>
        /// Obtiene las diferencias entre las columnas dela tabla origen y la tabla destino
        /// </summary>
        /// <param name="sourceTable"></param>
        /// <param name="targetTable"></param>
        /// <param name="dbTargetCollation"></param>
        /// <returns></returns>
        public static List<ColumnChanges> GetColumnChanges(Table sourceTable, Table targetTable, string dbTargetCollation)
        {
            List<ColumnChanges> changes = new List<ColumnChanges>();
            List<Column> columns = sourceTable.Columns.Cast<Column>().ToList();
            List<Column> scolumns = targetTable.Columns.Cast<Column>().ToList();
            //Proceso los cambios en DefaultContraints
            
            Column cExiste;
            // Only source columns are walked, so columns present only in the target produce no
            // entry. Names are matched with an exact, case-sensitive comparison.
            foreach (Column column in columns)
            {
                cExiste = scolumns.Where(x => x.Name == column.Name).FirstOrDefault();
                if (cExiste == null)
                    changes.Add(new ColumnChanges(sourceTable.Name, column, DbOperation.Add));
                else
                {
                    //Si la columna existe, preguntamos si hubo cambios
                    CompararConstraints(column, cExiste, sourceTable, targetTable,dbTargetCollation, changes);
                    // A column can appear twice in the result: once for a default change and once
                    // for a definition change.
                    CompararColumnas(column, cExiste, sourceTable,dbTargetCollation, changes);
                }
            }
            return changes;
        }
        /// <summary>
        /// Compara las colunmas para ver diferencias en los DefaultConstraints
        /// </summary>
        private static bool CompararConstraints(Column colOrigen, Column colDestino, Table sourceTable, Table targetTable,string dbTargetCollation, List<ColumnChanges> changes)
        {
            // Defaults are compared as raw definition text, so any textual difference, even in
            // spacing or parentheses, counts as a change. Example: origin "(0)" with a null
            // destination gives MustBeCreated.
            string defaultOrigen = colOrigen.DefaultConstraint?.Text;
            string defaultDestino = colDestino.DefaultConstraint?.Text;
            ColumnChanges change = new ColumnChanges(sourceTable.Name, colOrigen, DbOperation.NoChanges);
            if (defaultOrigen == null && defaultDestino != null)
                change.DefaultConstraintChanges = DefaultConstraintStatus.MustBeRemoved;
            else if (defaultOrigen != null && defaultDestino == null)
                change.DefaultConstraintChanges = DefaultConstraintStatus.MustBeCreated;
            else if (defaultOrigen != null && defaultDestino != null && defaultOrigen != defaultDestino)
                change.DefaultConstraintChanges = DefaultConstraintStatus.MustBeChanged;
            // If none of the three cases matched, DefaultConstraintChanges keeps its value from
            // construction and nothing is recorded.
            if (change.DefaultConstraintChanges != DefaultConstraintStatus.None)
            {
                change.Operation = DbOperation.Modify;
                // The entry is added before its script is written. The list holds the same object,
                // so the script set next is visible through the list.
                changes.Add(change);
                CreateDefaultScript(colOrigen, colDestino, change,targetTable);
            }
            return change.DefaultConstraintChanges != DefaultConstraintStatus.None;
        }

        private static void CompararColumnas(Column colOrigen, Column colDestino, Table sourceTable,string dbTargetCollation, List<ColumnChanges> changes)
        {
            // Values from the property bag are cast directly, so a value of another type makes the
            // cast throw. Any single differing attribute marks the column as changed.
            if ((string)colOrigen.Properties["DataType"].Value != (string)colDestino.Properties["DataType"].Value ||
                        (bool)colOrigen.Properties["Identity"].Value != (bool)colDestino.Properties["Identity"].Value ||
                        (bool)colOrigen.Properties["Nullable"].Value != (bool)colDestino.Properties["Nullable"].Value ||
                        (int)colOrigen.Properties["Length"].Value != (int)colDestino.Properties["Length"].Value ||
                        !ValidateCollation(colDestino,dbTargetCollation) ||
                        (int)colOrigen.Properties["NumericPrecision"].Value != (int)colDestino.Properties["NumericPrecision"].Value ||
                        (int)colOrigen.Properties["NumericScale"].Value != (int)colDestino.Properties["NumericScale"].Value)
            {
                ColumnChanges change = new ColumnChanges(sourceTable.Name, colOrigen, DbOperation.Modify);
                // Columns in the primary key, or columns that are identity in the source but not
                // in the target, are flagged ModifyAdvanced instead of Modify.
                if (colOrigen.InPrimaryKey || (colOrigen.Identity && !colDestino.Identity))
                    change.Operation = DbOperation.ModifyAdvanced;
                changes.Add(change);
            }
        }
        private static bool ValidateCollation(Column ColumnaDestino, string dbTargetCollation)
        {
            return true;
        }
        private static void CreateDefaultScript(Column colOrigen, Column colDestino, ColumnChanges change,Table targetTable)
        {
            // Dispatches on the status set by CompararConstraints; None writes no script.
            switch (change.DefaultConstraintChanges)
            {
                case DefaultConstraintStatus.None:
                    break;
                case DefaultConstraintStatus.MustBeRemoved:
                    CreateRemoveDefaultScript(targetTable, colDestino, ref change);
                    break;
                case DefaultConstraintStatus.MustBeCreated:
                    CreateAddDefaultScript(targetTable, colOrigen, colDestino, ref change);
                    break;
                case DefaultConstraintStatus.MustBeChanged:
                    CreateChangeDefaultScript(targetTable, colOrigen, colDestino, ref change);
                    break;
            }
        }
        private static string CreateRemoveDefaultScript(Table targetTable, Column colDestino, ref ColumnChanges change)
        {
            // Example: "ALTER TABLE Orders DROP CONSTRAINT DF_Orders_Status;". The target table
            // name carries no schema.
            change.DefaultConstraintScript = "ALTER TABLE " + targetTable.Name + " DROP CONSTRAINT " + colDestino.DefaultConstraint.Name + ";";
            return change.DefaultConstraintScript;
        }

        private static string CreateAddDefaultScript(Table targetTable, Column colOrigen, Column colDestino, ref ColumnChanges change)
        {
            // The added default gets no name, so SQL Server generates one; the origin's definition
            // text is copied as is.
            change.DefaultConstraintScript = "ALTER TABLE " + targetTable.Name + " ADD DEFAULT " + colOrigen.DefaultConstraint.Text + " FOR " + colDestino.Name + ";";
            return change.DefaultConstraintScript;
        }

        private static string CreateChangeDefaultScript(Table targetTable, Column colOrigen, Column colDestino, ref ColumnChanges change)
        {
            // Both helpers write into change as they run. The final assignment replaces that with
            // "DROP ...; ADD ...;" joined by a space, so the drop comes first in one batch.
            change.DefaultConstraintScript = CreateRemoveDefaultScript(targetTable, colDestino, ref change) + " " + CreateAddDefaultScript(targetTable, colOrigen, colDestino, ref change);
            return change.DefaultConstraintScript;
        }

        public static void UpdateColumns(List<ColumnChanges> changes, DapperContext context,IProgreso progreso)
        {
            // The total grows by every entry in the list, while progress is reported only for
            // entries that carry a default-constraint script.
            if (progreso != null)
                progreso.NumeroTareasAProcesar += changes.Count;
            using (DapperContext proc = context.Clone())
            {
                foreach (ColumnChanges ch in changes)
                {
                    if (ch.DefaultConstraintChanges != DefaultConstraintStatus.None)
                    {
                        if (progreso != null) progreso.ActualizarProgreso(ch.DefaultConstraintScript);
                        // A failing script is stored on its entry and the loop moves on, so one
                        // error does not stop the remaining scripts.
                        try
                        {
                            proc.Execute(ch.DefaultConstraintScript, null, 0);
                        }
                        catch (Exception ex)
                        {
                            ch.RunException = ex;
                        }
                    }
                }
            }
        }
    }
}
