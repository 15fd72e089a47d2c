namespace EvvaRex.Modelos.Transaccional
{
    /// <summary>
    /// Target SQL Server level.
    /// </summary>
    public enum SqlVersion
    {
        /// <summary>
        /// Soportado actualmente para cualquier versión desde SQL 2008 R2 a SQL 2016.
        /// </summary>
        V2008R2,

        /// <summary>
        /// Soportado desde SQL 2017.
        /// </summary>
        V2017
    }
}
