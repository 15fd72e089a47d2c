/*
 * Entity Framework 6 context over the file database, built database-first. It exposes one DbSet
 * per mapped table or view and one wrapper for the Merlin_sp_Admin_Archivos_Enc stored procedure.
 * Either constructor hands its argument to DbContext, which takes a connection-string name in the
 * form name=... or a full connection string. The model itself must come from the mapping metadata
 * that string points to, since OnModelCreating refuses to build one. Queries go through the
 * DbSets, while the procedure wrapper turns its nullable arguments into ObjectParameters and runs
 * the function through the underlying ObjectContext.
 */
namespace EvvaRex.Modelos.Archivos
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using EvvaRex.Modelos.Shared.Archivos;
    
    public partial class EvvaRexArchivosEntities : DbContext
    {
        /// <summary>
        /// Uses the connection string named EvvaRexArchivosEntities from the application
        /// configuration file.
        /// </summary>
        public EvvaRexArchivosEntities()
            : base("name=EvvaRexArchivosEntities")
        {
        }
        /// <summary>
        /// Accepts either a name=... reference or a literal connection string; for this context it
        /// must carry the entity metadata, otherwise model building falls through to
        /// OnModelCreating and fails.
        /// </summary>
        public EvvaRexArchivosEntities(string connectioString)
            : base(connectioString)
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here makes the context fail fast when EF tries to derive the model from
            // code, which happens when the connection string lacks the mapping metadata; without
            // it EF would build a model from the classes that need not match the database.
            throw new UnintentionalCodeFirstException();
        }


        public virtual DbSet<Merlin_Archivos> Merlin_Archivos { get; set; }

        public virtual DbSet<Merlin_ArchivosEliminados> Merlin_ArchivosEliminados { get; set; }

        public virtual DbSet<Merlin_ArchivoXCliente> Merlin_ArchivoXCliente { get; set; }

        public virtual DbSet<Merlin_Componentes> Merlin_Componentes { get; set; }

        public virtual DbSet<Merlin_Estacion> Merlin_Estacion { get; set; }

        public virtual DbSet<Merlin_RutasActivas> Merlin_RutasActivas { get; set; }

        public virtual DbSet<Merlin_TiposArchivos> Merlin_TiposArchivos { get; set; }

        public virtual DbSet<Merlin_vw_VersionesXArchivosPesada> Merlin_vw_VersionesXArchivosPesada { get; set; }

        public virtual DbSet<Merlin_vw_ArchivosExtenciones> Merlin_vw_ArchivosExtenciones { get; set; }

        public virtual DbSet<Merlin_Versiones> Merlin_Versiones { get; set; }

    
        public virtual System.Data.Entity.Core.Objects.ObjectResult<Merlin_sp_Admin_Archivos_Enc_Result1> Merlin_sp_Admin_Archivos_Enc(Nullable<int> p_accion, string p_IntIdArchivo, string p_StrNombre, string p_StrRuta, string p_StrDescripcion, Nullable<decimal> p_IntIdVersionActiva, Nullable<decimal> p_IntIdArchivoNumero, string p_StrTipoUs, Nullable<bool> p_AlmacenadoDotNet)
        {
            // Each argument becomes an ObjectParameter named as in the procedure; when the value
            // is null the parameter is built from its CLR type alone, so the procedure still
            // receives a typed NULL. For example, p_accion = null gives an int-typed parameter
            // with no value.
            var p_accionParameter = p_accion.HasValue ?
                new System.Data.Entity.Core.Objects.ObjectParameter("p_accion", p_accion) :
                new System.Data.Entity.Core.Objects.ObjectParameter("p_accion", typeof(int));
    
            var p_IntIdArchivoParameter = p_IntIdArchivo != null ?
                new System.Data.Entity.Core.Objects.ObjectParameter("p_IntIdArchivo", p_IntIdArchivo) :
                new System.Data.Entity.Core.Objects.ObjectParameter("p_IntIdArchivo", typeof(string));
    
            var p_StrNombreParameter = p_StrNombre != null ?
                new System.Data.Entity.Core.Objects.ObjectParameter("p_StrNombre", p_StrNombre) :
                new System.Data.Entity.Core.Objects.ObjectParameter("p_StrNombre", typeof(string));
    
            var p_StrRutaParameter = p_StrRuta != null ?
                new System.Data.Entity.Core.Objects.ObjectParameter("p_StrRuta", p_StrRuta) :
                new System.Data.Entity.Core.Objects.ObjectParameter("p_StrRuta", typeof(string));
    
            var p_StrDescripcionParameter = p_StrDescripcion != null ?
                new System.Data.Entity.Core.Objects.ObjectParameter("p_StrDescripcion", p_StrDescripcion) :
                new System.Data.Entity.Core.Objects.ObjectParameter("p_StrDescripcion", typeof(string));
    
            var p_IntIdVersionActivaParameter = p_IntIdVersionActiva.HasValue ?
                new System.Data.Entity.Core.Objects.ObjectParameter("p_IntIdVersionActiva", p_IntIdVersionActiva) :
                new System.Data.Entity.Core.Objects.ObjectParameter("p_IntIdVersionActiva", typeof(decimal));
    
            var p_IntIdArchivoNumeroParameter = p_IntIdArchivoNumero.HasValue ?
                new System.Data.Entity.Core.Objects.ObjectParameter("p_IntIdArchivoNumero", p_IntIdArchivoNumero) :
                new System.Data.Entity.Core.Objects.ObjectParameter("p_IntIdArchivoNumero", typeof(decimal));
    
            var p_StrTipoUsParameter = p_StrTipoUs != null ?
                new System.Data.Entity.Core.Objects.ObjectParameter("p_StrTipoUs", p_StrTipoUs) :
                new System.Data.Entity.Core.Objects.ObjectParameter("p_StrTipoUs", typeof(string));
    
            var p_AlmacenadoDotNetParameter = p_AlmacenadoDotNet.HasValue ?
                new System.Data.Entity.Core.Objects.ObjectParameter("p_AlmacenadoDotNet", p_AlmacenadoDotNet) :
                new System.Data.Entity.Core.Objects.ObjectParameter("p_AlmacenadoDotNet", typeof(bool));
    
            // Parameters are passed in the procedure's declared order; rows are materialized as
            // Merlin_sp_Admin_Archivos_Enc_Result1, and the returned ObjectResult can be
            // enumerated only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Merlin_sp_Admin_Archivos_Enc_Result1>("Merlin_sp_Admin_Archivos_Enc", p_accionParameter, p_IntIdArchivoParameter, p_StrNombreParameter, p_StrRutaParameter, p_StrDescripcionParameter, p_IntIdVersionActivaParameter, p_IntIdArchivoNumeroParameter, p_StrTipoUsParameter, p_AlmacenadoDotNetParameter);
        }
    }
}
