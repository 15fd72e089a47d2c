namespace EvvaRex.Modelos.Transaccional.Attributes
{
    /// <summary>
    /// Modulos de seguridad
    /// </summary>
    public enum SecurityModules
    {
        /// <summary>
        /// Administrativo
        /// </summary>
        Administrativo,

        /// <summary>
        /// Demanda
        /// </summary>
        Demanda,

        /// <summary>
        /// Tesorería
        /// </summary>
        Tesoreria,

        /// <summary>
        /// Contratos
        /// </summary>
        Contratos,

        /// <summary>
        /// Salud
        /// </summary>
        Salud,

        /// <summary>
        /// Members take implicit sequential values starting at zero, so inserting or reordering
        /// entries changes the number of every later module.
        /// </summary>
        Exportaciones,
        Contabilidad,
        Citas,
        Acopio,
        Inventarios,
        Cartera,
        Utilidades,
        JALSALIA,
        // Members the IsSecured attributes of 003, 004, 034, 039 and 045 name.
        ABH,
        Administracion,
        Admintivo,
        AnularDocument,
        Contabilidad_procesos_empresa,
        Documentos,
        Generico,
        GestionDocumentos,
        None,
        NONE,
        Precios,
        System,
    }
}
