/*
 * Confirms a draft billing document. It checks that the source id belongs to the draft document
 * type, locks the destination type row and advances its running number, then rewrites every table
 * that referenced the draft id to use the new final id, all inside one transaction. Confirmar runs
 * Validar, LockDoc, GenerarIdDocumento, PrepararNuevoTemporal, ScriptConfirmar and ProcesarCartera
 * in that order, and each step reads instance state an earlier step set. Most failures are
 * recorded in EstadoValidar and end in a rollback with a null result. GetNextDocumentIdAsync
 * reuses the lock and counter logic to reserve a number for a module without confirming anything.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Dapper;

using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;



using Cache = EvvaRex.BussinessObjects.CacheInfo.Cache;
namespace EvvaRex.BussinessObjects
{
    public class ConfirmarDocumento
    {

        /// <summary>
        /// A null context falls back to Credentials.Db. The destination type id set here is later
        /// replaced only by GetNextDocumentIdAsync.
        /// </summary>
        public ConfirmarDocumento(string docOrigen, int tipoDocDestino, EvvaRexEntities context)
        {

            Context = context ?? Credentials.Db;
            IdTipoDocumentoDestino = tipoDocDestino;
            IdDocumentoOrigen = docOrigen;
        }


        /// <summary>
        /// This SQL fragment is spliced into the SET list of the header update in ScriptConfirmar.
        /// AsignarResolucion overwrites it on every confirmation, so a value assigned from outside
        /// does not survive Confirmar.
        /// </summary>
        public string TextoResolucion { get; set; }
        
        private int? IdResolucion { get; set; }

        private EvvaRexEntities Context { get; set; }

        private string IdDocumentoOrigen { get; set; }

        /// <summary>
        /// LockDoc loads this row, and its NumConsecutivoActual is incremented in memory and
        /// written back. It must therefore be loaded before GenerarIdDocumento or the increment in
        /// GetNextDocumentIdAsync runs.
        /// </summary>
        private Merlin_TiposDocumentos TipoDocumento { get; set; }

        /// <summary>
        /// GenerarIdDocumento fills this with the final type id, number and string id.
        /// ScriptConfirmar's parameters and ProcesarCartera both read it.
        /// </summary>
        public Documento InfoDocGenerado { get; set; }

        /// <summary>
        /// Each Validar call resets PuedeConfirmar, and its value gates Confirmar.
        /// IdDocumentoTemporal holds the temporary header id created by PrepararNuevoTemporal.
        /// </summary>
        public PuedeConfirmarDocumentoStatus PuedeConfirmar { get; set; } = PuedeConfirmarDocumentoStatus.PuedeConfirmar; private string IdDocumentoTemporal { get; set; }

        private int IdTipoDocumentoDestino { get; set; }

        /// <summary>
        /// Collects inconsistencies on this instance. Validar replaces it with a fresh object,
        /// while GetIdDocumentByModule and GetNextDocumentIdAsync add to whatever it already holds.
        /// </summary>
        public EstadoProceso EstadoValidar { get; set; } = new EstadoProceso();

        /// <summary>
        /// DocEsDummie fills this as a side effect and ProcesarCartera reads its flags. Confirmar
        /// only gets that far when DocEsDummie found the row, so it is never null there.
        /// </summary>
        private IsDummieStruct EsDummieStruct { get; set; }

        public async Task Validar()
        {
            // Both status values are reset first so repeated calls on one instance do not carry
            // stale results.
            PuedeConfirmar = PuedeConfirmarDocumentoStatus.PuedeConfirmar;
            var estado = new EstadoProceso();
            EstadoValidar = new EstadoProceso();

            if (IdDocumentoOrigen == null)
                estado.AddInconsistencia(Recursos.Lenguaje.Labels.DOCUMENTO_GestorDocumentos,
                                         Recursos.Lenguaje.Errores.DOCUMENTO_NoSePudoConfirmarNoExiste,
                                         TipoInconsistencia.Error,
                                         GrupoInconsistencias.ControlEspecial);

            // A source id that is not found, or whose type is not the draft type, is reported with
            // a warning and YaConfirmado. The null-id check above does not return, so this lookup
            // still runs when the id is null.
            if (! await DocEsDummie(IdDocumentoOrigen)) {
                PuedeConfirmar = PuedeConfirmarDocumentoStatus.YaConfirmado;
                estado.AddInconsistencia(Recursos.Lenguaje.Labels.DOCUMENTO_GestorDocumentos,
                                         Recursos.Lenguaje.Errores.DOCUMENTO_YaConfirmado,
                                         TipoInconsistencia.Advertencia,
                                         GrupoInconsistencias.ControlEspecial);
                }

            // Any count above zero blocks confirmation with an error.
            if (await DocumentsRepositoryHelper.RegistrosSinConfirmarDoc(IdDocumentoOrigen, Context) > 0)
                estado.AddInconsistencia("",
                                         Recursos.Lenguaje.Errores.DOCUMENTO_NoSePuedeConfirmarRegistrosNoConfirmados,
                                         TipoInconsistencia.Error,
                                         GrupoInconsistencias.ControlEspecial);

            // If estado holds inconsistencies the status becomes ConErrores, otherwise the value
            // set above is kept. The results are then merged into EstadoValidar under
            // ValidacionDatos, which is where callers read them.
            PuedeConfirmar = estado.TieneInconsistencias ? PuedeConfirmarDocumentoStatus.ConErrores : PuedeConfirmar;
            EstadoValidar.JoinSimple(estado, GrupoInconsistencias.ValidacionDatos);
        }




        /// <summary>
        /// Returns true when the header's document type id equals the database function value cast
        /// to int. For example, a header of type 7 with a function value of 7 is a draft.
        /// </summary>
        public async Task<bool> DocEsDummie(string idDocumento)
        {
            // The column aliases match IsDummieStruct's property names, which is how Dapper maps
            // them.
            string cmd = "SELECT E.IntIdDocumento AS TipoDocOrigen, CAST(dbo.gep('StrDummieDoc') AS int) AS TipoDocDummie, TD.BitRequiereResolucion, " +
                            "   M.BitAfectaCuentasxCobrar, M.BitAfectaCuentasPorPagar, M.ModoAplicarDocACartera " +
                            "FROM Merlin_MovimientoDocumentosFacturacion_Enc AS E INNER JOIN " +
                            "   Merlin_TiposDocumentos AS TD ON E.IntIdEmpresa = TD.IntIdEmpresa AND E.IntIdDocumento = TD.IntIdDocumento INNER JOIN " +
                            "   Merlin_Modulos AS M ON E.IntIdModulo = M.IntIdModulo " +
                            "WHERE(E.StrIdDocumento = @StrIdDocumento)";
            using (var dpCx = Credentials.DapperCxFromEfFactory(Context))
            {
                EsDummieStruct = (await dpCx.QueryAsync<IsDummieStruct>(cmd, new { StrIdDocumento = idDocumento })).FirstOrDefault();
                // FirstOrDefault gives null when the document id is not found; that case is not
                // treated as a draft.
                return EsDummieStruct != null && EsDummieStruct.TipoDocOrigen == EsDummieStruct.TipoDocDummie;
            }
        }

        /// <summary>
        /// Looks up the document type configured for a module. When no row matches, First() throws,
        /// the catch records the error, and the method returns 0. When several rows match, the
        /// first one returned is used.
        /// </summary>
        public async Task<int> GetIdDocumentByModule(Modules module, EvvaRexEntities context)
        {

            int idDocumento = 0;
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {   
                try 
                {
                    string cmd = "select IntIdDocumento " + 
                                "   from Merlin_ParametrosEmpresa_x_Modulo " +
                                "   where IntIdModulo = @IntIdModulo ";
                    idDocumento = (await dpCx.QueryAsync<int>(cmd,new {  IntIdModulo = (int)module })).First();

                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia("", "", ex);
                }

            }

            return idDocumento;
        }

        /// <summary>
        /// Reserves the next number of the module's document type without confirming any document.
        /// It locks the type row, increments the counter, writes back only that column, and builds
        /// the Documento with DocId. Any exception is recorded, the transaction is rolled back, and
        /// the method returns null.
        /// </summary>
        public async Task<Documento> GetNextDocumentIdAsync(Modules module, EvvaRexEntities context)
        {

            Documento documento = new Documento(); 
            using (var dpCx = Cx.DapperContextFromEfFactory(context.Database.Connection.ConnectionString))
            {
                using (var transaction = dpCx.BeginTransaction())
                {
                    try
                    {
                        // This overwrites the destination type id the constructor set, so a later
                        // Confirmar on the same instance would use the module's type.
                        IdTipoDocumentoDestino = await GetIdDocumentByModule(module, context);

                        await LockDoc(dpCx);


                        // If no type row matched, TipoDocumento is null and this line throws,
                        // which leads to the rollback and a null result.
                        TipoDocumento.NumConsecutivoActual++;


                        // Only NumConsecutivoActual is written here. The LockGuid set by LockDoc
                        // stays in place, whereas GenerarIdDocumento clears it.
                        await dpCx.UpdateAsync<Merlin_TiposDocumentos>(TipoDocumento, TipoDocumento.GetMemberNames(t => t.NumConsecutivoActual));

                        int IdEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa",Cx.DapperContextFromEfFactory(context.Database.Connection.ConnectionString));

                        documento = new Documento()
                        {
                            IntIdDocumento = IdTipoDocumentoDestino,
                            NumDocumento = TipoDocumento.NumConsecutivoActual,
                            StrIdDocumento = Modelos.DataRepository.DocumentsRepository.DocId(IdEmpresa, TipoDocumento.StrPrefijoDocumento, TipoDocumento.NumConsecutivoActual)
                        };
                      

                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        EstadoValidar.AddInconsistencia("", "", ex);
                        
                        transaction.Rollback();
                        documento = null;
                    }

                    return documento;
                }
            }
        }

        /// <summary>
        /// Returns the new final id on success, the original id when validation blocks it, null
        /// when no resolution or number could be assigned or the receivables posting failed.
        /// </summary>
        public async Task<string> Confirmar()
        {
            // The Dapper context opens before Validar, but the transaction starts only when
            // validation passes. A blocked document therefore returns its original id without
            // touching the type row.
            using (var dpCx = Cx.DapperContextFromEfFactory(Context.Database.Connection.ConnectionString))
            {
                await Validar();
                if (PuedeConfirmar == PuedeConfirmarDocumentoStatus.PuedeConfirmar)
                {
                    using (var transaction = dpCx.BeginTransaction())
                    {

                        try
                        {

                            // LockDoc updates the destination type row with ROWLOCK before reading
                            // it, so the counter comes from a row this connection has just
                            // written. LockDoc's own failures land in EstadoValidar and are caught
                            // by the check below.
                            await LockDoc(dpCx);

                            // An inconsistency recorded by LockDoc stops here with a rollback,
                            // before any number is taken.
                            if (!EstadoValidar.TieneInconsistencias)
                            {

                                // This advances the counter and clears LockGuid in the database.
                                // AsignarResolucion inside it may add a missing-resolution error,
                                // which is checked right after.
                                await GenerarIdDocumento(dpCx);


                                if (EstadoValidar.TieneInconsistencias)
                                {
                                    //Se devuelve el ultimo id reservado para que no queden huecos.
                                    transaction.Rollback();
                                    return null;
                                }


                                // This must follow GenerarIdDocumento, because it copies the
                                // header with the negated new number. It must also precede
                                // ScriptConfirmar, which moves references off the temporary copy
                                // and deletes it. In the parameter object below,
                                // IdDocumentoTemporal is named to match @IdDocumentoTemporal in
                                // the script.
                                await PrepararNuevoTemporal(dpCx);


                                // The generated id is passed as the final id and the draft id as
                                // the draft id, so rows move from the draft id to the generated id.
                                await dpCx.ExecuteAsync(ScriptConfirmar(),
                                 new
                                 {
                                     p_StrIdDocumentoFinal = InfoDocGenerado.StrIdDocumento,
                                     p_StrIdDocumentoDummie = IdDocumentoOrigen,
                                     p_IntIdDocumento = InfoDocGenerado.IntIdDocumento,
                                     p_numDocumentoNumero = InfoDocGenerado.NumDocumento,
                                     IdDocumentoTemporal,
                                     IntIdResolucion = IdResolucion
                                 });




                                // Posts to receivables only after all ids are rewritten, so it
                                // reads the document under its final id. A posting that reports
                                // inconsistencies rolls the confirmation back.
                                if (!await ProcesarCartera(dpCx))
                                {
                                    transaction.Rollback();
                                    return null;
                                }


                                // The commit happens only after the counter update, every rename
                                // and the receivables posting have all succeeded.
                                transaction.Commit();

                            }


                            else
                            {
                                transaction.Rollback();
                                return null;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions, including the one ProcesarCartera rethrows, are recorded
                            // here. The rollback then undoes the counter increment and all
                            // renames.
                            EstadoValidar.AddInconsistencia("", "", ex);

                            transaction.Rollback();
                            return null;
                        }
                    }
                    // Only reached after a commit, so the generated id is final.
                    return InfoDocGenerado.StrIdDocumento;
                }
                else
                    return IdDocumentoOrigen;
            }
        }

        /// <summary>
        /// Writes a new random LockGuid to the destination type row and reads the row back in the
        /// same batch, so TipoDocumento holds the counter as of that update. If no row matches,
        /// TipoDocumento is null. Exceptions are recorded in EstadoValidar instead of thrown.
        /// </summary>
        private async Task LockDoc(DapperContext dpCx)
        {
            try
            {
                string cmd = "update Merlin_TiposDocumentos WITH (ROWLOCK) " +
                             "   set LockGuid = @LockGuid " +
                             "   where IntIdDocumento = @IntIdDocumento " +
                             "select * " +
                             "   from Merlin_TiposDocumentos WITH(ROWLOCK)   " +
                             "where IntIdDocumento = @IntIdDocumento ";

                TipoDocumento = (await dpCx.QueryAsync<Merlin_TiposDocumentos>(cmd, new { IntIdDocumento = IdTipoDocumentoDestino, LockGuid = Guid.NewGuid().ToString() })).FirstOrDefault();

            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", "ConfirmarDocumento.LockDock()", ex);
            }
        }

        /// <summary>
        /// Advances the counter in memory (for example, 41 becomes 42) and builds InfoDocGenerado
        /// from the company id, the type's prefix and 42 through DocId. It then writes the changed
        /// columns back. TipoDocumento must already be loaded by LockDoc.
        /// </summary>
        private async Task GenerarIdDocumento(DapperContext dpCx)
        {
            TipoDocumento.NumConsecutivoActual++;

            //Se usa al confirmar el consecutivo, si se queda activo el LockGuid puede crear algunos problemas de concurrencia. 
            TipoDocumento.LockGuid = null;

            var IdEmpresa = (int)ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa");

            InfoDocGenerado = new Documento()
            {
                IntIdDocumento = IdTipoDocumentoDestino,
                NumDocumento = TipoDocumento.NumConsecutivoActual,
                StrIdDocumento = Modelos.DataRepository.DocumentsRepository.DocId(IdEmpresa, TipoDocumento.StrPrefijoDocumento, TipoDocumento.NumConsecutivoActual)
            };

            // Only NumConsecutivoActual and LockGuid are written. The resolution is looked up
            // after this write, so a missing resolution is undone only by Confirmar's rollback.
            await dpCx.UpdateAsync<Merlin_TiposDocumentos>(TipoDocumento, TipoDocumento.GetMemberNames(p => new { p.NumConsecutivoActual, p.LockGuid }));

            //Resolución de facturacion
            AsignarResolucion();


        }

        /// <summary>
        /// Builds one SQL batch that renames the draft id to the final id across the log, header,
        /// movement, lot, production, order and tag tables. The header update also sets the new
        /// type id, the number and the confirmed flags. Cross references that PrepararNuevoTemporal
        /// pointed at the temporary id move to the final id, and their observation text has the
        /// draft id replaced by the final one. The temporary header is deleted only after those
        /// rows have been moved off it.
        /// </summary>
        private string ScriptConfirmar()
        {
            // TextoResolucion is concatenated into the header's SET list, so it must be empty or
            // start with a comma, as the value from AsignarResolucion does.
            string ret = "update EvvaRex_Log_Documentos set StrIdDocumento = @p_StrIdDocumentoFinal " +
                        "   where StrIdDocumento = @p_StrIdDocumentoDummie " +
                        "SET NOCOUNT ON; " +
                        "update Merlin_MovimientoDocumentosFacturacion_Enc " +
                        "   set StrIdDocumento = @p_StrIdDocumentoFinal " +
                        "   , IntIdDocumento = @p_IntIdDocumento " +
                        "   , NumDocumentonumero = @p_numDocumentoNumero " +
                        "   , PlanillaAcopioGenerada = 1 " +
                        "   , Confirmado = 1 " +
                        TextoResolucion +
                        "   where StrIdDocumento = @p_StrIdDocumentoDummie " +
                        "update Merlin_Movimientos_Novedades " +
                        "   set StrIdDocumentoCruce = @p_StrIdDocumentoFinal " +
                        "   , StrObservacionConcepto = REPLACE(StrObservacionConcepto, @p_StrIdDocumentoDummie, @p_StrIdDocumentoFinal) " +
                        "   where StrIdDocumentoCruce = @IdDocumentoTemporal " +
                        "update Merlin_Movimientos_Novedades " +
                        "   set StrIdDocumento = @p_StrIdDocumentoFinal " +
                        "   , IntIdDocumento = @p_IntIdDocumento " +
                        "   , NumDocumentonumero = @p_numDocumentoNumero " +
                        "   where StrIdDocumento = @p_StrIdDocumentoDummie " +
                        "update Merlin_Movimientos " +
                        "   set StrIdDocumentoCruce = @p_StrIdDocumentoFinal " +
                        "   , StrObservacionConcepto = REPLACE(StrObservacionConcepto, @p_StrIdDocumentoDummie, @p_StrIdDocumentoFinal) " +
                        "   where StrIdDocumentoCruce = @IdDocumentoTemporal " +
                        "update Merlin_Movimientos " +
                        "   set StrIdDocumento = @p_StrIdDocumentoFinal " +
                        "   , IntIdDocumento = @p_IntIdDocumento " +
                        "   , NumDocumentonumero = @p_numDocumentoNumero " +
                        "   where StrIdDocumento = @p_StrIdDocumentoDummie " +
                        "update Acopio_Recogidas " +
                        "   set StrIdDocumentoLiquida = @p_StrIdDocumentoFinal " +
                        "   where StrIdDocumentoLiquida = @p_StrIdDocumentoDummie " +
                        "update Merlin_MovimientoDocumentosFacturacion_Enc " +
                        "   set StrIdDocumentoVinculado = @p_StrIdDocumentoFinal " +
                        "   where StrIdDocumentoVinculado = @p_StrIdDocumentoDummie " +
                        "update Merlin_Movimientos_Pedidos_Impuestos " +
                        "   set StrIdDocumento = @p_StrIdDocumentoFinal " +
                        "   where StrIdDocumento = @p_StrIdDocumentoDummie " +
                        "update Merlin_MovimientoDocumentos_Pedidos_Enc " +
                        "   set StrIdDocumentoRemision = @p_StrIdDocumentoFinal " +
                        "   where StrIdDocumentoRemision = @p_StrIdDocumentoDummie " +
                        "update Merlin_Movimientos " +
                        "   set StrIdDocumentoReferencia = @p_StrIdDocumentoFinal " +
                        "   where StrIdDocumentoReferencia = @p_StrIdDocumentoDummie " +
                        "update EvvaRex_inv_MovimientoLote " +
                        "   set StrIdDocumento = @p_StrIdDocumentoFinal " +
                        "   where StrIdDocumento = @p_StrIdDocumentoDummie " +
                        "update Merlin_Movimientos_Produccion_ComponentesVariables " +
                        "   set StrIdDocumento = @p_StrIdDocumentoFinal " +
                        "   where StrIdDocumento = @p_StrIdDocumentoDummie " +
                        "delete from Merlin_MovimientoDocumentosFacturacion_Enc " +
                        "   where StrIdDocumento = @IdDocumentoTemporal " +
                        "update EvvaRex_Tags_EntidadesEtiquetadas set IdEntidad = @p_StrIdDocumentoFinal" +
                        "   where IdTipoEntidad = 10 and IdEntidad = @p_StrIdDocumentoDummie ";

            return ret;

        }

        /// <summary>
        /// Copies the draft header into a new row under a temporary id: the first 25 characters of
        /// a new GUID string, with the generated number negated (for example, 42 becomes -42). The
        /// Id column is dropped from the temp table so the insert does not repeat the draft's Id;
        /// the remaining columns must line up with the table's columns for the insert. Rows whose
        /// cross reference pointed at the draft id are then pointed at the temporary id.
        /// </summary>
        private async Task PrepararNuevoTemporal(DapperContext dpCx)
        {
            

            IdDocumentoTemporal = Guid.NewGuid().ToString().Substring(0, 25);

            string cmd = "select * " +
            "   into #tmpDummie " +
            "   from Merlin_MovimientoDocumentosFacturacion_Enc " +
            "   where StrIdDocumento = @DummieDoc " +
            "alter table #tmpDummie drop column  Id   " +
            "update #tmpDummie set StrIdDocumento = @FinalDoc " +
            "   , NumDocumentoNumero = @NumeroFinalDoc " +
            "insert into Merlin_MovimientoDocumentosFacturacion_Enc " +
            "   select* from #tmpDummie " +
            "update Merlin_Movimientos " +
            "   set StrIdDocumentoCruce = @FinalDoc " +
            "   where StrIdDocumentoCruce = @DummieDoc " +
            "update Merlin_Movimientos_Novedades " +
            "   set StrIdDocumentoCruce = @FinalDoc " +
            "   where StrIdDocumentoCruce = @DummieDoc " +
            "drop table #tmpDummie ";

            await dpCx.ExecuteAsync(cmd, new { DummieDoc = IdDocumentoOrigen, FinalDoc = IdDocumentoTemporal, NumeroFinalDoc = InfoDocGenerado.NumDocumento * -1 });
        }

        /// <summary>
        /// Only types with BitRequiereResolucion look up a resolution. A missing one records an
        /// error that makes Confirmar roll back. TextoResolucion still gets the assignment in that
        /// case, but the script never runs.
        /// </summary>
        private void AsignarResolucion()
        {
            

            if (TipoDocumento.BitRequiereResolucion)
            {
                IdResolucion = DocumentsRepository.GetResolucionFacturacionByIdTipoDoc(IdTipoDocumentoDestino, Context);

                if (!IdResolucion.HasValue)
                    EstadoValidar.AddInconsistencia("", Recursos.Lenguaje.Errores.DOCUMENTO_NoHayResolucionFacturacionDisponible, TipoInconsistencia.Error, GrupoInconsistencias.ValidacionDatos);

                TextoResolucion = " , IntIdResolucion = @IntIdResolucion ";
            }
            else
                TextoResolucion = string.Empty;
        }

        /// <summary>
        /// Returns true when nothing needs posting or the posting succeeded. Posting is skipped
        /// only when the module uses ModoSigno and both the payables and receivables flags are
        /// false. For example, ModoSigno with BitAfectaCuentasxCobrar true still posts, and any
        /// other mode always posts.
        /// </summary>
        private async Task<bool> ProcesarCartera(DapperContext dpCx)
        {
            bool procesado = true;
            try
            {
                if (!(EsDummieStruct.ModoAplicarDocACartera == ModoAplicarDocACartera.ModoSigno && !EsDummieStruct.BitAfectaCuentasPorPagar) || EsDummieStruct.BitAfectaCuentasxCobrar)
                {
                    // When this company parameter is true (a null value converts to false), a
                    // stored procedure is run with the final id and its outcome is not checked, so
                    // the result stays true. Otherwise CarteraBO posts the document, its
                    // inconsistencies are copied into EstadoValidar, and they make the result
                    // false.
                    if (Convert.ToBoolean(await ParametrosEmpresa.GetFlexAsync("ModoCompatibilidadCarteraMerlin", Context)))
                    {
                        string cmd = "exec Merlin_Sp_IOKernel_ProporcionarRetenciones @IdDocumento,1,0 ";
                        await dpCx.ExecuteAsync(cmd, new
                        {
                            IdDocumento = InfoDocGenerado.StrIdDocumento,
                        });
                    }
                    else
                    {
                        Cartera.CarteraBO cartera = new Cartera.CarteraBO(Context);
                        await cartera.ProcesarDocumentoAsync(InfoDocGenerado.StrIdDocumento);
                        if (cartera.EstadoValidar.TieneInconsistencias)
                            EstadoValidar.JoinSimple(cartera.EstadoValidar, GrupoInconsistencias.ValidacionDatos);
                        procesado = ! cartera.EstadoValidar.TieneInconsistencias;
                    }
                }
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", "ConfirmarDocumento.ProcesarCartera()", ex);
                // The exception is recorded and rethrown, so Confirmar's catch records it a second
                // time and rolls back.
                throw ex;
            }

            return procesado;
        }

        /// <summary>
        /// Row shape for DocEsDummie's query. Dapper fills the properties by matching column
        /// aliases, and the flags default to false.
        /// </summary>
        private class IsDummieStruct
        {
            public int TipoDocOrigen { get; set; }

            public int TipoDocDummie { get; set; }

            public bool BitRequiereResolucion { get; set; } = false;

            public bool BitAfectaCuentasxCobrar { get; set; } = false;

            public bool BitAfectaCuentasPorPagar { get; set; } = false;

            /// <summary>
            /// ProcesarCartera reads this together with the two account flags above to decide
            /// whether to post.
            /// </summary>
            public ModoAplicarDocACartera ModoAplicarDocACartera { get; set; }
        }
    }
}
