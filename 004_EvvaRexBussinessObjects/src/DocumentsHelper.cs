using EvvaRex.Modelos.DataRepository;
namespace EvvaRex.BussinessObjects
{
    using Modelos.Transaccional;
    using Modelos.Shared.Base;
    using Modelos.Shared.Enums;
    using Modelos.DataRepository;
    using Tools.Dapper;
    using Dapper;
    using Common.Interfaces;
    using System;
    using System.Data;
    using System.Threading.Tasks;
    using System.Data.Entity;
    using System.Linq;

    /// <summary>Provides functionality related to the Document management of the system</summary>
    public static class DocumentsHelper
    {
        /// <summary>Gets or sets the estado validar.</summary>
        /// <value>The estado validar.</value>
        public static EstadoProceso EstadoValidar { get; set; }

        /// <summary>Busca los prefijos de documentos sobre los  módulos para luego enviarlo a un combo o desplegable.</summary>
        /// <param name="module">El modulo sobre el cual se desea consultar</param>
        /// <returns>Devuelve una colección de documentos  transformados a sólo identificadores e id.</returns>
        public static async Task<int?> DocumentTypeSelectorAsync(Modules module)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                // The await stays inside the using so the context is not disposed before the query
                // ends; the branch comes from the station parameters.
                return await DocEngine.Validations.EngineFuncs.DocumentTypeSelectorAsync(module, ParametrosEmpresa.ParametrosEstacion.IdSede, EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory(context.Database.Connection.ConnectionString));
            }
        }

        /// <summary>Generar Id Documento</summary>
        /// <param name="idDoc">int</param>
        /// <param name="context">EvvaRexEntities</param>
        /// <returns>Documento</returns>
        public static async Task<Documento> GenerarIdDocumento(int idDoc, EvvaRexEntities context)
        {
            // Null is returned when the document type row cannot be read, because the increment
            // below then throws into the catch before this is assigned.
            Documento InfoDocGenerado = null;

            using (var dpCx = ConnectionHelper.DapperContextFromEfFactory.Invoke(context))
            {
                //Se abre una transaccion para darle seguridad a la actualizacion del consecutivo del doumento, garentizando que sea unico en la BD
                using (IDbTransaction transaction = dpCx.BeginTransaction())
                {
                    try
                    {
                        // The UPDATE inside LockDock takes this row's lock within the transaction
                        // before the counter is read, so concurrent callers for the same idDoc
                        // wait here instead of reading the same value.
                        var TipoDocumento = await LockDock(dpCx, idDoc);

                        // The increment and the cleared LockGuid are written together at the
                        // update below. Example: NumConsecutivoActual 41 gives document number 42.
                        TipoDocumento.NumConsecutivoActual++;
                        TipoDocumento.LockGuid = null;

                        //Enviamos a establecer los parametros del documento que se ha generado
                        var IdEmpresa = (int)ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa");

                        InfoDocGenerado = new Documento()
                        {
                            IntIdDocumento = idDoc,
                            NumDocumento = TipoDocumento.NumConsecutivoActual,
                            StrIdDocumento = Common.Proccess.Utilidades.DocId(IdEmpresa, TipoDocumento.StrPrefijoDocumento, TipoDocumento.NumConsecutivoActual)
                        };

                        // Only these two columns are written; the rest of the document type row is
                        // left as read.
                        await dpCx.UpdateAsync(TipoDocumento, TipoDocumento.GetMemberNames(p => new { p.NumConsecutivoActual, p.LockGuid}));

                        // Committing ends the transaction, so the next caller can read the new
                        // consecutive.
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // EstadoValidar is static, so this state is shared by every caller and
                        // replaced on each failure.
                        EstadoValidar = new EstadoProceso();
                        EstadoValidar.AddInconsistencia(string.Empty, string.Empty, ex, TipoInconsistencia.Error, GrupoInconsistencias.BadRequest);
                        transaction.Rollback();
                    }
                }
            }

            return InfoDocGenerado;
        }

        private static async Task<Merlin_TiposDocumentos> LockDock(DapperContext dpCx, int idDoc)
        {
            Merlin_TiposDocumentos tipoDocumento = null;
            try
            {
                // The row is written before it is selected so its lock is taken before the read; a
                // new Guid each call means the UPDATE always changes the row.
                string cmd = @"update Merlin_TiposDocumentos WITH (ROWLOCK)
                                    set LockGuid = @LockGuid
                                    where IntIdDocumento = @IntIdDocumento

                                select *
                                    from Merlin_TiposDocumentos WITH(ROWLOCK)
                                   where IntIdDocumento = @IntIdDocumento ";

                // FirstOrDefault gives null when no row has this IntIdDocumento.
                tipoDocumento = (await dpCx.QueryAsync<Merlin_TiposDocumentos>(cmd, new { IntIdDocumento = idDoc, LockGuid = Guid.NewGuid().ToString() }))
                                .FirstOrDefault();
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia(string.Empty, "DocumentsHelper.LockDock()", ex, TipoInconsistencia.Error, GrupoInconsistencias.BadRequest);
            }

            return tipoDocumento;
        }
    }
}
