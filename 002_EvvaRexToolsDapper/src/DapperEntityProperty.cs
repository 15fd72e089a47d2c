namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// Propiedad de entidad usada por Dapper.
    /// </summary>
    public class DapperEntityProperty
    {
        public DapperEntityProperty()
        {
        }

        public DapperEntityProperty(string tableName, string columnName)
        {
            TableName = tableName;
            ColumnName = columnName;
        }

        /// <summary>
        /// Both flags are set only through this overload or the setters; the two-argument overload
        /// leaves them false, so a column built that way counts as neither database-generated nor a
        /// row-version stamp.
        /// </summary>
        public DapperEntityProperty(string tableName, string columnName, bool isIdentity, bool isTimeStamp)
        {
            TableName = tableName;
            ColumnName = columnName;
            IsIdentity = isIdentity;
            IsTimeStamp = isTimeStamp;
        }

        /// <summary>Nombre real de la tabla.</summary>
        public string TableName { get; set; }

        /// <summary>Nombre real de la columna.</summary>
        public string ColumnName { get; set; }
        /// <summary>
        /// True when the database generates this column's value.
        /// </summary>
        public bool IsIdentity { get; set; }
        /// <summary>
        /// True when the column is a row-version stamp.
        /// </summary>
        public bool IsTimeStamp { get; set; }
    }
}
