/*
 * Annuls a document after checking whether it may be annulled, then records the annulment and
 * reprocesses the documents it affected. EsAnulableAsync gathers the blocking conditions into one
 * EstadoProceso for the document and for its linked document: dispatch to the DIAN, closed dates,
 * posted accounting, CorteX inclusion, crossing documents, fixed assets, lots, serials, acopio and
 * financial projections. AnularDocumentoAsync calls it first and goes ahead only when it reports
 * no inconsistencies or the document is dummy. The annulment itself is a formatted SQL script; for
 * non-dummy documents a full log is written before it, and an annulled-record row and a Cartera
 * pass follow it. AnularDocumentoAsync reports its own failures as inconsistencies in the
 * EstadoProceso it returns.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Tools.Dapper;

using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.DataRepository.DocumentsLogger;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Recursos.Lenguaje;

using System;
using System.Threading.Tasks;

using Dapper;

using static EvvaRex.Tools.Dapper.Cx;

using EvvaRex.Helpers;


using System.Data.Entity;


namespace EvvaRex.BussinessObjects
{
    [IsSecured(nameof(AnularDocument), SecurityModules.AnularDocument, "Utilidades para anular un documento")]
    public class AnularDocument : Modelos.Transaccional.EvvaRexBase
    {
        /// <summary>
        /// Uses the shared Credentials.Db context; the dummy lookup, the cloned context, the Dapper
        /// connections and CarteraBO all derive from Context.
        /// </summary>
        public AnularDocument()
        {
            Context = Credentials.Db;
        }

        /// <summary>
        /// Lets a caller supply the EF context so that every instance operation works against it
        /// instead of Credentials.Db.
        /// </summary>
        public AnularDocument(EvvaRexEntities context)
        {
            Context = context;
        }

        public EvvaRexEntities Context { get; set; }

        /// <summary>
        /// Passes empty observaciones and idArchivo, so EsAnulableAsync records the
        /// missing-description and missing-file entries for this call.
        /// </summary>
        public async Task<EstadoProceso> AnularDocumentoAsync(string IdDocumento) => await AnularDocumentoAsync(IdDocumento, string.Empty, string.Empty);


        /// <summary>
        /// IsAllowed is queried with nameof(AnularDocumentoAsync), the same name given here, so
        /// renaming the method changes the permission key in both places.
        /// </summary>
        [SecurityOptions(nameof(AnularDocument), "Anular Documento*Intenta anular un documento", nameof(AnularDocumentoAsync),true)]
        public async Task<EstadoProceso> AnularDocumentoAsync(string idDocumento, string observaciones, string idArchivo)
        {

            // Conditions are evaluated before the dummy and permission checks, over a Dapper
            // context built from the EF connection string; for dummy documents this result is
            // ignored.
            var EstadoCondiciones = await EsAnulableAsync(idDocumento, observaciones, idArchivo,context: DapperContextFromEfFactory(Context.Database.Connection.ConnectionString));

            var EstadoAnular = new EstadoProceso(idDocumento);
            // Los documentos dummie se anulan sin validar permisos
            var EsDummie = DocumentsRepository.DocEsDummie(idDocumento, Context);

            if (!EsDummie )
            {
                // Only non-dummy documents reach this permission check; a denied user gets a
                // single Error and nothing further is attempted.
                if (!IsAllowed(nameof(AnularDocumentoAsync))) 
                {
                    EstadoAnular.AddInconsistencia(idDocumento,Errores.DOCUMENTO_SinPermisoParaAnular
                                                 , TipoInconsistencia.Error);
                    return EstadoAnular;
                }
            }


            // Non-short-circuit | over two bools: proceed when the conditions hold no
            // inconsistencies, or always for dummy documents.
            if (!EstadoCondiciones.TieneInconsistencias | EsDummie )

            {

                // Affected documents are collected before the script runs, so the list reflects
                // relationships as they stood before annulment; ReprocesarCarteraVinculados
                // consumes it.
                var DocsAfectados = await DocumentsRepository.DocumentosAfectadosAnular(idDocumento);
                // The clone, passed through Credentials.TimeOut with 0, supplies the connection
                // string for the full-document log; the script itself runs on a Dapper connection
                // from the original Context.
                using (var context = Credentials.CloneDb(Context))
                {



                    Credentials.TimeOut(context, 0);

                    try
                    {
                        var anulado = 0;

                        // The script is built as text, so idDocumento has its single quotes
                        // doubled by EscaparLiteralSql before being substituted into the format
                        // string.
                        var instruccion = string.Format(Scripts.DOCUMENTO_AnularDocumento,
                                                               EscaparLiteralSql(idDocumento));

                        // The log is written before the script runs and only for non-dummy
                        // documents.
                        if (!EsDummie) await EngineFuncs.LogFullDocumentAsync(idDocumento, LogEvents.Cancel,
                                                                                        DapperContextFromEfFactory(context.Database.Connection.ConnectionString));

                        // commandTimeout 0 lets the script run with no ADO.NET time limit.
                        using (var dpContext = Credentials.DapperCxFromEfFactory(Context))
                            await dpContext.ExecuteAsync(instruccion, commandTimeout: 0);

                        // Dummy documents stop after the script: they get no annulled-record row
                        // and no Cartera reprocessing.
                        if (!EsDummie)
                        {
                            if (anulado >= 0)
                            {

                                // Writes the annulled-record row with the observations and file id
                                // given to this call.
                                await ActualizarEstado(idDocumento, observaciones, idArchivo);


                                // Reprocesses every affected document except idDocumento itself.
                                await ReprocesarCarteraVinculados(DocsAfectados, idDocumento,EstadoAnular);

                            } else
                            {

                                EstadoAnular.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                                             , String.Format(Errores.DOCUMENTO_ErroAlAnular, idDocumento)
                                                             , TipoInconsistencia.Error);

                            }
                        }

                    }
                    catch (Exception e)
                    {
                        // An exception from logging, the script, the state update or the
                        // reprocessing is returned as an Error carrying the exception; the handler
                        // only records it and does not revert earlier steps.
                        EstadoAnular.AddInconsistencia(String.Format(Errores.DOCUMENTO_ErroAlAnular, idDocumento)
                                                     , e.Message,e 
                                                    , TipoInconsistencia.Error);

                    }
                }

            } else
            {
                // Blocked non-dummy documents return the collected condition inconsistencies
                // without running the script.
                EstadoAnular.Join(EstadoCondiciones);
            }

            return EstadoAnular;
        }




        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. AB'C
        /// becomes AB''C; null stays null.
        /// </summary>
        private static string EscaparLiteralSql(string valor)
        {
            return valor?.Replace("'", "''");
        }

        private async Task ReprocesarCarteraVinculados(List<string> docsAfectados,string idDocAnulado, EstadoProceso EstadoAnular)
        {


            var ObjCartera = new Cartera.CarteraBO(Context);
            foreach (var DocAfectado in docsAfectados)
            {
                if (DocAfectado != idDocAnulado)
                {
                    await ObjCartera.ProcesarDocumentoAsync(DocAfectado, 0, ActualizarCompatibilidadCartera.Todos);
                }

            }
        }



        /// <summary>
        /// Opens its own context from Credentials.DbNoDetectChanges, while the dummy test uses the
        /// instance Context.
        /// </summary>
        private async Task ActualizarEstado(string idDocumento, string observaciones, string idArchivo)
        {

            using (var context = Credentials.DbNoDetectChanges) {
                if (DocumentsRepository.DocEsDummie(idDocumento,Context))
                {
                    // For a dummy document the header row is marked Deleted; First throws if no
                    // header exists.
                    context.Entry(context.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == idDocumento).First()).State = System.Data.Entity.EntityState.Deleted;
                    await context.SaveChangesAsync();

                }
                else
                {
                    // Upsert: an existing annulled-record row for idDocumento is reused and
                    // overwritten, otherwise a new one is created, so repeated annulments never
                    // produce a second row.
                    var estado = await context.Merlin_MovimientoDocumentosFacturacion_Enc_DocsAnulados
                                    .Where(x => x.StrIdDocumento == idDocumento).FirstOrDefaultAsync();

                    if (estado is null) estado = new Merlin_MovimientoDocumentosFacturacion_Enc_DocsAnulados();

                    estado.StrIdDocumento = idDocumento;
                    estado.StrObservacionDocumentoAnulado = observaciones;
                    estado.IntIdArchivo = idArchivo;
                    // The date comes from FechasHelper.SrvDate, and the same Credentials.usuario
                    // is stored as both generator and authorizer.
                    estado.DatFechaDocumentoAnulado = FechasHelper.SrvDate();
                    estado.StrUsuarioGenera = Credentials.usuario;
                    estado.StrUsuarioAutoriza = Credentials.usuario;

                    await context.SaveEntityAsync(estado);

                }
            }
        }

        /// <summary>
        /// Static, so callers can test annulability without annulling. Accumulates in order: the
        /// DIAN dispatch check, the linked-document warning, CheckDoc for the document and then for
        /// its linked document, the description check and the missing-file warning. The Dapper
        /// connection serves the FACE and closed-date checks; the other lookups open their own
        /// contexts.
        /// </summary>
        public static async Task<EstadoProceso> EsAnulableAsync(string idDoc, string observaciones,string idArchivo
                           , DapperContext context = null)
        {
            var Estado = new EstadoProceso(idDoc);

            

            using (var dpCx = Cx.CloneOrDefault(context))
            {


                // Comprobar si es un documento FE
                // Para validar si el documento es enviado con la DIAN
                // no se podra anular
                bool esFace = await EngineFuncs.EsDocumentoFace(idDoc, Modules.Nodefinido, dpCx);
                bool enviado = false;

                // Dispatch status is queried only for FACE documents.
                if (esFace) enviado = await EngineFuncs.DocumentoFaceEnviado(idDoc, dpCx);


                Estado.HandleError((enviado && esFace), Errors.FACE_DocumentoYaEnviadoDian);

                // Runs before the CheckDoc calls, so its warning is already in Estado when their
                // gates test TieneInconsistencias.
                var IdDocVinculado = await GetIdDocVinculado(idDoc, Estado);

                await CheckDoc(idDoc, Estado, dpCx);

                // The linked document is checked into the same Estado, so the findings of both
                // documents are mixed, and the main document's findings also gate the linked
                // document's deeper checks.
                if (IdDocVinculado != null) await CheckDoc(IdDocVinculado, Estado, dpCx);



                Estado.Join(RevisarCausaAnulacion(observaciones));


                // A blank file id yields only an Advertencia.
                if (string.IsNullOrEmpty(idArchivo) || string.IsNullOrWhiteSpace(idArchivo))
                    Estado.AddInconsistencia(Labels.GENERAL_Anular
                                           , Errores.DOCUMENTO_AnularSinImagenDocumento
                                           , TipoInconsistencia.Advertencia
                                          );


                return Estado;
            }
        }

        /// <summary>
        /// Requires at least three words longer than one character, splitting on single spaces
        /// only. Example: "se anula por error" gives four qualifying words and passes; "a b error"
        /// gives one and is flagged. Tabs and newlines do not separate words here.
        /// </summary>
        public static EstadoProceso RevisarCausaAnulacion(string observaciones)
        {
            // This EstadoProceso is keyed by the observations text rather than a document id;
            // EsAnulableAsync merges it with Join.
            var Estado = new EstadoProceso(observaciones);
            if (string.IsNullOrEmpty(observaciones) || string.IsNullOrWhiteSpace(observaciones))
                Estado.AddInconsistencia(Labels.GENERAL_Anular
                                       , Errores.DOCUMENTO_AnularRequiereDescripcion
                                      );
            else
            {
                var aPalabras = observaciones.Split(' ').ToList();
                if (aPalabras.Where(x=> !string.IsNullOrEmpty(x) && x.Length>1 && !string.IsNullOrWhiteSpace(x)).Count() < 3)
                    Estado.AddInconsistencia(Labels.GENERAL_Anular
                           , Errores.DOCUMENTO_AnularRequiereDescripcion
                          );
            }
            return Estado;
        }

        /// <summary>
        /// Gated sequence: CheckDocState and CheckCorteX always run; CheckRelatedDocs runs only if
        /// Estado has no inconsistencies yet; the remaining five run only if it is still free of
        /// them. The gate sees everything already in Estado, including entries from earlier steps
        /// or from the other document.
        /// </summary>
        private static async Task CheckDoc(string idDoc, EstadoProceso Estado,DapperContext context)
        {
            await CheckDocState(idDoc, Estado,context);

            await CheckCorteX(idDoc, Estado);

            if (!Estado.TieneInconsistencias)
            {

                await CheckRelatedDocs(idDoc, Estado);

                if (!Estado.TieneInconsistencias)
                {
                    // The five checks start together on thread-pool tasks and are waited on
                    // synchronously, all adding to the same Estado.
                    var Tasks = new Task[] { CheckAF(idDoc, Estado)
                                            , CheckSalidasLotes(idDoc, Estado)
                                            , CheckSalidasSeriales(idDoc, Estado)
                                            , CheckAcopio(idDoc, Estado)
                                            , CheckProyeccionesFinancieras(idDoc,Estado)
                    };
                    Task.WaitAll(Tasks);
                }
            }
        }

        /// <summary>
        /// Reads the document header; when no header exists nothing is added, and a header with a
        /// null DatFechaDocumento makes .Value throw. Closed dates and posted (Contabilizado)
        /// documents become Errors in the Anulacion group.
        /// </summary>
        public static async Task CheckDocState(string idDoc, EstadoProceso Estado, DapperContext context)
        {
            var IdAdd = idDoc;
            using (var tmpContext = Credentials.DbNoDetectChanges)
            {
                var FechaYCerrado = await tmpContext.Merlin_MovimientoDocumentosFacturacion_Enc
                                                .Where(x => x.StrIdDocumento == IdAdd)
                                                .Select(s => new { s.BitEstadoImpreso, s.NumIdLote , s.Contabilizado ,s.DatFechaDocumento })
                                                .FirstOrDefaultAsync();

                if (FechaYCerrado != null)
                {
                    // This closed-date entry appends the document date formatted by
                    // FechasHelper.ToBritish.
                    if (await FechasHelper.IsDateClosed(FechaYCerrado.DatFechaDocumento.Value,context)) 
                        Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                                   , Errores.GENERAL_FechaCerrada + " ("+ FechasHelper.ToBritish(FechaYCerrado.DatFechaDocumento.Value) +")"
                                                   ,TipoInconsistencia.Error,GrupoInconsistencias.Anulacion);
                    if (FechaYCerrado.Contabilizado) Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                                                                                                                        , Labels.CONTABILIDAD_DocumentosContabilizados
                                                                                                                                       , TipoInconsistencia.Error, GrupoInconsistencias.Anulacion);

                    if (await FechasHelper.IsDateClosed(FechaYCerrado.DatFechaDocumento.Value, context)) 
                        Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                                                                                          , Errores.GENERAL_FechaCerrada
                                                                                                       , TipoInconsistencia.Error, GrupoInconsistencias.Anulacion
                                                                                                      );

                }

            }
        }


        /// <summary>
        /// Finds the first cash movement of the document that belongs to a CorteX. A BitEstado of
        /// false on that corte yields an Advertencia, true yields an Error; a corte with no header
        /// row also reads as false and gives the warning.
        /// </summary>
        public static async Task CheckCorteX(string idDoc, EstadoProceso Estado)
        {
            var idDoc2 = idDoc;
            using (var tmpContext = Credentials.DbNoDetectChanges)
            {
                var IdCorteX = await tmpContext.Merlin_Movimientos_Caja.Where(x => x.StrIdDocumento == idDoc2
                                                                           && x.NumIdCorteX != null)
                                       .Select(s => s.NumIdCorteX)
                                            .FirstOrDefaultAsync();

                if (IdCorteX != null)
                {
                    var Cerrado = await tmpContext.Merlin_Movimientos_Caja_CteX_Enc
                                      .Where(x => x.NumIdCorteX == IdCorteX)
                                       .Select(s => s.BitEstado)
                                            .FirstOrDefaultAsync();
                    if (!Cerrado)
                        Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                               , $"{ Errores.DOCUMENTO_NoDeberiaAnularCorteXSinCerrar}: {IdCorteX}"
                                               , TipoInconsistencia.Advertencia
                                               );
                    else
                        Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                               , $"{ Errores.DOCUMENTO_IncluidoEnCorteX}: {IdCorteX}"
                                               , TipoInconsistencia.Error
                                               );
                }
            }
        }

        /// <summary>
        /// Lists other documents whose striddocumentocruce points at idDoc, excluding idDoc itself;
        /// any such document blocks annulment with an Error naming them. The query is parameterized
        /// through Dapper.
        /// </summary>
        public static async Task CheckRelatedDocs(string idDoc, EstadoProceso Estado)
        {

            using (var tmpContext = Credentials.DbNoDetectChanges)
            {
                using (var dpContext = Credentials.DapperCxFromEfFactory(tmpContext))
                {

                    var command = " select distinct StrIdDocumento " +
                                    "     from Merlin_Movimientos  " +
                                    "     where striddocumentocruce = @idDoc " +
                                    "          and StrIdDocumento != @idDoc";

                    var ListaCruzados = (await dpContext.QueryAsync<string>(command, new { idDoc })).ToList();

                    if (ListaCruzados.Count() > 0)
                    {
                        var Docs = Modelos.Shared.Extensions.ListExtensions.StringListToString(ListaCruzados, false, "'", ",");
                        Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                               , $"{ Errores.DOCUMENTO_AfectadoPorOtrosDocumentos} : {Docs} "

                                               , TipoInconsistencia.Error, GrupoInconsistencias.Anulacion
                                               );
                    }
                }
            }

        }

        /// <summary>
        /// Returns the linked document id from the header, or null when there is none or no header
        /// row exists; a non-null link adds only an Advertencia here, and EsAnulableAsync then runs
        /// CheckDoc on it.
        /// </summary>
        public static async Task<string> GetIdDocVinculado(string idDoc, EstadoProceso Estado)
        {
            string IdDOcVinvulante;
            var idDoc2 = idDoc;
            using (var context = Credentials.DbNoDetectChanges)
            {
                IdDOcVinvulante = await context.Merlin_MovimientoDocumentosFacturacion_Enc
                                            .Where(x => x.StrIdDocumento == idDoc2)
                                            .Select(s => s.StrIdDocumentoVinculado).FirstOrDefaultAsync();



                if (IdDOcVinvulante!=null) Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                                                   , $"{Errores.DOCUMENTO_AnularConVinvulante}: {IdDOcVinvulante}"
                                                                   , TipoInconsistencia.Advertencia);

                return IdDOcVinvulante;

            }
        }

        /// <summary>
        /// Flags fixed assets bought with this document, naming each by the first concept
        /// description of its asset type.
        /// </summary>
        public static Task CheckAF(string idDoc, EstadoProceso Estado)
        {
            var IdAdd = idDoc;
            return Task.Factory.StartNew(() =>
            {
                using (var tmpContext = Credentials.DbNoDetectChanges)
                {
                    var Activos = tmpContext.Merlin_AF_ActivosFijos
                                        .Where(x => x.StrIdDocumentoCompra == IdAdd)
                                        .Select(s => s.Merlin_AF_TiposDeActivos.Merlin_ConceptosFacturacion.FirstOrDefault().StrDescripcionConcepto).ToList();

                    if (Activos.Count() > 0)
                    {
                        var Docs = Modelos.Shared.Extensions.ListExtensions.StringListToString(Activos, false, "'", ",");
                        Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                                               , $"{Errores.DOCUMENTO_ActivosFijosRelacionados}: {Docs}"

                                                               , TipoInconsistencia.Error);
                    }
                }
            });
        }

        /// <summary>
        /// Follows the lots entered by this document to their movements and production ids, then to
        /// other documents in Merlin_Movimientos or Merlin_Movimientos_Novedades that use those
        /// production ids. Lots with movements but no such documents add nothing.
        /// </summary>
        public static Task CheckSalidasLotes(string idDoc, EstadoProceso Estado)
        {
            return Task.Factory.StartNew(() =>
            {
                using (var tmpContext = Credentials.DbNoDetectChanges)
                {
                    var Lotes = tmpContext.EvvaRex_inv_MaestroLotes.Where(x => x.StrIdDocumentoEntrada == idDoc).Select(s => s.IdLote).ToList();

                    var lotesP = tmpContext.EvvaRex_inv_MovimientoLote.Where(x => Lotes.Contains(x.IdLote))
                                      .Select(s => new LotesHolder { 
                                          IdLote = s.IdLote, 
                                          IdProduccion = s.IdProduccion 
                                      }).ToList();

                    if (lotesP.Count() > 0)
                    {
                        var IdsProd = lotesP.Select(s => s.IdProduccion).ToList();

                        var Docs = tmpContext.Merlin_Movimientos.Where(x => IdsProd.Contains(x.IdProduccion)
                                                                       && x.StrIdDocumento != idDoc)
                                            .Select(s => s.StrIdDocumento).Distinct().ToList();

                        var DocsNovedades = tmpContext.Merlin_Movimientos_Novedades.Where(x => IdsProd.Contains(x.IdProduccion)
                                                                       && x.StrIdDocumento != idDoc)
                                                  .Select(s => s.StrIdDocumento).Distinct().ToList();


                        if ((Docs.Count() + DocsNovedades.Count()) > 0)
                        {
                            var DocsStr = Modelos.Shared.Extensions.ListExtensions.StringListToString(Docs, false, "'", ",");
                            DocsStr += Modelos.Shared.Extensions.ListExtensions.StringListToString(DocsNovedades, false, "'", ",");
                            Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                                                   , $"{Errores.DOCUMENTO_LotesRelacionadosConSalidas}: {DocsStr}"

                                                                   , TipoInconsistencia.Error);

                        }
                    }

                }
            });
        }

        /// <summary>
        /// Collects the serials on this document, then every other document carrying any of them;
        /// any such document blocks annulment.
        /// </summary>
        public static Task CheckSalidasSeriales(string idDoc, EstadoProceso Estado)
        {
            var IdAdd = idDoc;
            return Task.Factory.StartNew(() =>
            {
                using (var tmpContext = Credentials.DbNoDetectChanges)
                {
                    var Seriales = tmpContext.Merlin_Movimientos_Seriales.Where(x => x.StrIdDocumento == IdAdd)
                                                                .Select(s => s.NumIdSerial).ToList();

                    var Docs = tmpContext.Merlin_Movimientos_Seriales.Where(x => Seriales.Contains(x.NumIdSerial)
                                                                       && x.StrIdDocumento != idDoc)
                                        .Select(s => s.StrIdDocumento).Distinct().ToList();

                    if (Docs.Count() > 0)
                    {
                        var DocsStr = Modelos.Shared.Extensions.ListExtensions.StringListToString(Docs, false, "'", ",");
                        Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                                               , $"{Errores.DOCUMENTO_SerialesRelacionadosConSalidas}: {DocsStr}"

                                                               , TipoInconsistencia.Error);
                    }
                }
            });
        }

        /// <summary>
        /// Blocks annulment when an Acopio_Recogidas row of this document already has a remisión or
        /// liquidación document, listing both kinds.
        /// </summary>
        public static Task CheckAcopio(string idDoc, EstadoProceso Estado)
        {
            var IdAdd = idDoc;
            return Task.Factory.StartNew(() =>
            {
                using (var tmpContext = Credentials.DbNoDetectChanges)
                {
                    var LstRemisiones = tmpContext.Acopio_Recogidas.Where(x => x.StrIdDocumento == IdAdd
                                                                         && x.StrIdDocumentoRemision != null
                                                                )
                                                                .Select(s => s.StrIdDocumentoRemision).ToList();

                    var LstLiquidaciones = tmpContext.Acopio_Recogidas.Where(x => x.StrIdDocumento == IdAdd
                                                                        && x.StrIdDocumentoLiquida != null
                                                        )
                                                       .Select(s => s.StrIdDocumentoLiquida).ToList();

                    if ((LstRemisiones.Count() + LstLiquidaciones.Count()) > 0)
                    {
                        var DocsStr = Modelos.Shared.Extensions.ListExtensions.StringListToString(LstRemisiones, false, "'", ",");
                        DocsStr += "," + Modelos.Shared.Extensions.ListExtensions.StringListToString(LstLiquidaciones, false, "'", ",");
                        Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                                               , $"{Errores.DOCUMENTO_AcopioConRemisionesLiquidaciones}: {DocsStr}"

                                                               , TipoInconsistencia.Error);
                    }
                }
            });
        }

        /// <summary>
        /// Blocks annulment when a payment projection crossed with this document already has a
        /// non-blank causación document, listing each such document once.
        /// </summary>
        public static Task CheckProyeccionesFinancieras(string idDoc, EstadoProceso Estado)
        {
            var IdAdd = idDoc;
            return Task.Factory.StartNew(() =>
            {
                using (var tmpContext = Credentials.DbNoDetectChanges)
                {
                    var lstIdsDeCausacion = tmpContext.Merlin_ProyeccionPagos.Where(x => x.StrIdDocumentoCruce == IdAdd
                                                                                  && (!string.IsNullOrEmpty(x.StrIdDocumentoCausacion.Trim())))
                                        .Select(s => s.StrIdDocumentoCausacion).Distinct().ToList();

                    if (lstIdsDeCausacion.Count() > 0)
                    {
                        var DocsStr = Modelos.Shared.Extensions.ListExtensions.StringListToString(lstIdsDeCausacion, false, "'", ",");
                        Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos
                                                               , $"{Errores.DOCUMENTO_ProyeccionFinancieraConCausaciones}: {DocsStr}"
                                                               , TipoInconsistencia.Error);
                    }
                }
            });
        }
    }
}
