namespace EvvaRex.ReportsBO
{
    /// <summary>
    /// Parametros Permitidos
    /// </summary>
    public enum RerportParametersAllowed
    {
        /// <summary>
        /// Id del Docuemento
        /// </summary>
        StrIdDocumento,

        /// <summary>
        /// Id del Docuemento 2
        /// </summary>
        StrIdDocumento2,

        /// <summary>
        /// Id del Docuemento 3
        /// </summary>
        StrIdDocumento3,

        /// <summary>
        /// Id del Docuemento 4
        /// </summary>
        StrIdDocumento4,

        /// <summary>
        /// Source data del Reporte
        /// </summary>
        DataSource,

        /// <summary>
        /// Logo de la deve
        /// </summary>
        Logo,

        /// <summary>
        /// Logo 2 de la entidad
        /// </summary>
        Logo2,

        /// <summary>
        /// Reporte Capturado
        /// </summary>
        Report,

        /// <summary>
        /// Recursos
        /// </summary>
        Resource,

        /// <summary>
        /// Fecha Actual del Servidor
        /// </summary>
        Fecha,

        /// <summary>
        /// Fecha Inicial
        /// </summary>
        FechaInicial,
        
        /// <summary>
        /// Fecha Final
        /// </summary>
        FechaFinal,

        /// <summary>
        /// Nombre de Equipo
        /// </summary>
        EstacionDeTrabajo,

        /// <summary>
        /// Numero Identificador Servicio Actual
        /// </summary>
        NumIdServicio
    }
}
