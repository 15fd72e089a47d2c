namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    /// Codes of the accounting-interface driver tables: the IdOrigen of a driver source (1 third parties, 2
    /// movement) and the FieldSourceType of a driver field (206 a function or query, 207 a column, 208 a fixed
    /// value), as the drivers read them.
    /// </summary>
    public static class DriverConstants
    {
        public enum IDS_ORIGEN
        {
            Nits = 1,
            Movimiento = 2,
        }

        public enum FIELDSOURCETYPE
        {
            Consulta = 206,
            Columna = 207,
            Fijo = 208,
        }
    }
}
