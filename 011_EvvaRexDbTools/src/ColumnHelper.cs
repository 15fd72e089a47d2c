/*
 * Builds T-SQL fragments from an SMO column: table name, type, nullability, identity and default.
 * AddColumnScript joins them with single spaces into one ALTER TABLE ... ADD statement. Helpers
 * with nothing to add return an empty string, so the statement can end in spare spaces.
 */
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;


namespace EvvaRex.DbTools
{
    public static class ColumnHelper
    {
        /// <summary>
        /// Returns a collection holding one statement. Example: a nullable column Total of type
        /// decimal with precision 18 and scale 2 on table Orders gives "ALTER TABLE dbo.Orders ADD
        /// Total decimal(18,2) NULL  ". The two trailing spaces come from the empty identity and
        /// default parts.
        /// </summary>
        public static System.Collections.Specialized.StringCollection AddColumnScript(this Column column)
        {
            System.Collections.Specialized.StringCollection sc = new System.Collections.Specialized.StringCollection();
            sc.Add("ALTER TABLE " + NombretablaScript(column) + " ADD " + column.Name + " " + DataTypeScript(column) + " " + IsNullableScript(column) + " " + IdentityScript(column) + " " + DefaultScript(column));
            return sc;
        }
        /// <summary>
        /// Always prefixes dbo whatever the column's real schema is; the cast throws if the
        /// column's parent is not a Table.
        /// </summary>
        public static string NombretablaScript(Column column)
        {
            return "dbo." + ((Table)column.Parent).Name;
        }
        public static string IsNullableScript(Column column)
        {
            if (column.Nullable)
                return "NULL";
            else
                return "NOT NULL";
        }
        /// <summary>
        /// A maximum length of -1 is written as max, so nvarchar becomes [nvarchar](max). Time is
        /// always written with precision 7, and unlisted types are emitted by name alone.
        /// </summary>
        public static string DataTypeScript(Column column)
        {
            string tipodatocolumna = column.DataType.Name;
            if (tipodatocolumna == "numeric" || tipodatocolumna == "decimal")
                return string.Format("{0}({1},{2})", tipodatocolumna, column.DataType.NumericPrecision, column.DataType.NumericScale);
            else if (tipodatocolumna == "char")
                return string.Format("char({0})", column.DataType.MaximumLength);
            else if (tipodatocolumna == "nvarchar" || tipodatocolumna == "varchar")
                if (column.DataType.MaximumLength == -1)
                    return "[" + tipodatocolumna + "](max)";
                else
                    return string.Format("{0}({1})", tipodatocolumna, column.DataType.MaximumLength);
            else if (tipodatocolumna == "usuario")
                return "[dbo].[usuario]";
            else if (tipodatocolumna == "time")
                return "[time](7)";
            else
                return tipodatocolumna;
        }
        public static string DefaultScript(Column column)
        {
            if (column.DefaultConstraint != null)
            {
                // The constraint keeps its existing name, and its definition text is inserted
                // unchanged.
                return "CONSTRAINT " + column.DefaultConstraint.Name + " DEFAULT " + column.DefaultConstraint.Text;
            }
            else
                return string.Empty;
        }
        public static string IdentityScript(Column column)
        {
            if (column.Identity)
            {
                return string.Format("IDENTITY({0},{1})", column.IdentitySeed, column.IdentityIncrement);
            }
            else
                return string.Empty;
        }
        /// <summary>
        /// Joins names with commas and no brackets; an empty list yields an empty string.
        /// </summary>
        public static string ColumnListToString(List<Column> ColumnsList)
        {
            string retorno = string.Empty;
            foreach (Column c in ColumnsList)
            {
                if (string.IsNullOrEmpty(retorno))
                    retorno = c.Name;
                else
                    retorno = retorno + "," + c.Name;
            }
            return retorno;
        }
    }
}
