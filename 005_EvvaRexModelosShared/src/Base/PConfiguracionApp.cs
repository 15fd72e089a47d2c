/*
 * Static, writable settings for the Entity Framework contexts: a SQL Server connection string for
 * the Seguridad model, the values DbName, ServerName, UserIdMask and PwdMask, a database name for
 * files, an import file extension and the context names.
 */
namespace EvvaRex.Modelos.Shared.Base
{
    public static class PConfiguracionApp
    {
        /// <summary>
        /// Metadata points at the Seguridad conceptual, storage and mapping resources; the provider
        /// is System.Data.SqlClient with MultipleActiveResultSets on.
        /// </summary>
        public static string EvvaRexEntities = @"metadata=res://*/Seguridad.csdl|res://*/Seguridad.ssdl|res://*/Seguridad.msl;provider=System.Data.SqlClient;provider connection string=""data source=****ServerName****;initial catalog=****DbName****;persist security info=True;user id=****user****;password=****pwd****;MultipleActiveResultSets=True;App=EntityFramework""";
        /// <summary>
        /// DbName, ServerName, UserIdMask and PwdMask equal tokens inside EvvaRexEntities. Keep
        /// each pair identical when editing either.
        /// </summary>
        public static string DbName = "****DbName****";
        public static string ServerName = "****ServerName****";
        public static string UserIdMask = "****user****";
        public static string PwdMask = "****pwd****";
        /// <summary>
        /// Extension for import configuration files, stored without a leading dot.
        /// </summary>
        public static string ImportConfigExtencion = "imp2";
        public static string DbNameArchivos = "****DbNameArchivos****";
        /// <summary>
        /// Context names for the files database and the main database.
        /// </summary>
        public static string NombreContextoDbArchivos = "EvvaRexArchivosEntities";
        public static string NombreContextoDb = "EvvaRexEntities";

    }

}
