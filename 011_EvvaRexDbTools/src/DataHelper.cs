/*
 * Picks a table's SMO columns by primary-key membership and identity, then turns column lists into
 * SQL text: select lists, join conditions, UPDATE SET clauses and whole SELECT statements.
 * SelectColumns is the starting point, and its result feeds the other builders.
 */
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.DbTools.Models;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvvaRex.DbTools
{
    public static class DataHelper
    {
        //Este es la base para todos los otros procesos de obtener listas de columnas select, insert, y update
        public static List<Column> SelectColumns(Table table, SelectDataTypes SelectionType, IncludeIdentity includeIdentity)
        {
            List<Column> ColumnsList = new List<Column>();
            // A selection type outside the three handled cases leaves the list empty.
            switch (SelectionType)
            {
                case SelectDataTypes.All:
                    ColumnsList = table.Columns.Cast<Column>().ToList();
                    break;
                case SelectDataTypes.AllExeptPrimarykeys:
                    ColumnsList = table.Columns.Cast<Column>().Where(x => x.InPrimaryKey == false).ToList();
                    break;
                case SelectDataTypes.PrimaryKeys:
                    ColumnsList = table.Columns.Cast<Column>().Where(x => x.InPrimaryKey == true).ToList();
                    break;
            }
            // The identity filter runs after the key filter, so PrimaryKeys combined with No drops
            // an identity key column.
            if (includeIdentity == IncludeIdentity.No)
                ColumnsList = ColumnsList.Where(x => x.Identity == false).ToList();
            return ColumnsList;
        }
        public static string ScriptColumnsSelect(List<Column> columns, string prefijo)
        {
            string Script = string.Empty;
            // A null or empty prefix gives bare names; prefix "t" gives "t.A,t.B".
            string _prefijo = string.IsNullOrEmpty(prefijo) ? string.Empty : prefijo + ".";
            foreach (Column c in columns)
            {
                if (string.IsNullOrEmpty(Script))
                    Script = _prefijo + c.Name;
                else
                    Script = Script + "," + _prefijo + c.Name;
            }
            return Script;
        }
        /// <summary>
        /// Produces conditions like "s.Id = t.Id and s.Line = t.Line" for joining two aliases on
        /// the given columns. The dot is always added, so both prefixes must be non-empty.
        /// </summary>
        public static string ScriptColumnsCompare(List<Column> columns, string prefijo, string prefijob)
        {
            string Script = string.Empty;
            foreach (Column c in columns)
            {
                if (string.IsNullOrEmpty(Script))
                    Script = prefijo + "." + c.Name + " = " + prefijob + "." + c.Name;
                else
                    Script = Script + " and " + prefijo + "." + c.Name + " = " + prefijob + "." + c.Name;
            }
            return Script;
        }
        /// <summary>
        /// Builds a SET list such as "t.A = s.A , t.B = s.B", skipping any column whose name
        /// exactly matches an ExcludedColumn entry. If every column is excluded, the result is
        /// empty.
        /// </summary>
        public static string ScriptColumnsUpdate(List<Column> columns, string prefijo, string prefijob, List<ExcludedColumn> Exclusions)
        {
            string Script = string.Empty;
            ExcludedColumn Exclusion;
            foreach (Column col in columns)
            {
                Exclusion = Exclusions.Where(x => x.Column == col.Name).FirstOrDefault();
                if (Exclusion == null)
                {
                    if (string.IsNullOrEmpty(Script))
                        Script = prefijo + "." + col.Name + " = " + prefijob + "." + col.Name;
                    else
                        Script = Script + " , " + prefijo + "." + col.Name + " = " + prefijob + "." + col.Name;
                }
            }
            return Script;
        }
        public static string SelectDataScript(Table table, SelectDataTypes SelectionType, IncludeIdentity includeIdentity)
        {
            string Script = string.Empty;
            List<Column> ColumnsList = SelectColumns(table, SelectionType, includeIdentity);
            // The table name is used without schema or brackets.
            Script = "SELECT " + ColumnHelper.ColumnListToString(ColumnsList) + " FROM " + table.Name;
            return Script;
        }
        /// <summary>
        /// Uses the given columns as they are, without the key or identity filtering of
        /// SelectColumns.
        /// </summary>
        public static string SelectDataScript(Table table, List<Column> columns)
        {
            string Script = string.Empty;
            Script = "SELECT " + ColumnHelper.ColumnListToString(columns) + " FROM " + table.Name;
            return Script;
        }
    }
}
