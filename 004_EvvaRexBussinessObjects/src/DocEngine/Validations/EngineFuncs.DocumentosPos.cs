/*
 * Holds part of the static EngineFuncs class: version-log helpers, order (pedido) date checks, a
 * post-process for order status, and the generation of POS documents. GenerarDocumentoPOS picks a
 * generator from docModel.ModoPos, and the classic mode picks again from the cached
 * "PosModoElectronico" parameter. The generators shown clone the caller's DapperContext and load
 * the EngineDocument from cache. They run the preparation and confirmation steps in one
 * transaction, checking doc.IsValid between steps, and commit only if the document is still valid.
 * Work after the commit covers cartera, DIAN and print info. Problems are recorded in
 * EstadoValidar objects, and a caught exception becomes an inconsistency plus a rollback.
 */
using AutoMapper;
using DocumentFormat.OpenXml.Presentation;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Logging;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Serilog;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using static System.Net.Mime.MediaTypeNames;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    using BussinessObjects.CacheInfo;
    using BussinessObjects.Engine;
    using BussinessObjects.Inventario;
    using EvvaRex.BussinessObjects.Demanda;
    using EvvaRex.Modelos.Shared;
    using EvvaRex.Tools.Dapper;

    public static partial class EngineFuncs
    {
        #region Versiones

        /// <summary>
        /// Takes the highest Version among the Facturacion_Enc rows of the document and adds one,
        /// so a current maximum of 3 gives 4; a default of 0 from the query gives 1.
        /// </summary>
        private async static Task<int> GetNewVersionId(string idDoc, DapperContext dpCx)
        {
            int versionMaxima = await dpCx.SelectMax<Merlin_MovimientoDocumentosFacturacion_Enc>(s => s.Version)
                .Where(x => x.StrIdDocumento == idDoc)
                .FirstOrDefaultAsync<int>();
            return versionMaxima + 1;
        }

        /// <summary>
        /// Only builds the log record and saves nothing; dpCx supplies the server time and the user
        /// name, and Observacion holds the enum name of logEvent.
        /// </summary>
        private static Modelos.Shared.Transaccional.EvvaRex_Log_Documentos GetNewVersion(string idDocumento, LogEvents logEvent, DapperContext dpCx, int version)
        {
            return new Modelos.Shared.Transaccional.EvvaRex_Log_Documentos()
            {
                StrIdDocumento = idDocumento,
                IdVersion = version,
                DatFecha = SrvFuncs.NowOnServer(dpCx),
                Usuario = dpCx.UserName,
                Observacion = logEvent.ToString()
            };
        }

        #endregion

        #region Validaciones

        #region Pedido

        public static void ValidarOrdenDeCompraPedido(EngineDocument doc)
        {
        }

        /// <summary>
        /// Fills in default dates before validating, so the checks at the end see the suggested
        /// values; DateTime.MinValue is the marker for an unset date.
        /// </summary>
        public async static Task ValidarFechaPedido(EngineDocument doc)
        {

            // The auxiliary order header is loaded lazily, and every line below reads it, so it
            // must exist first.
            if (doc.HeaderAuxPedidos == null)
                await doc.EncabezadoAuxiliarPedido();

            // La sugerencia para la fecha del pedido es la misma fecha del documento.
            if (doc.HeaderAuxPedidos.DatFechaPedido == DateTime.MinValue && doc.Header.DatFechaDocumento.HasValue)
                doc.HeaderAuxPedidos.DatFechaPedido = doc.Header.DatFechaDocumento.Value;

            // La sugerencia para la fecha de entrega es la misma del pedido
            if (doc.HeaderAuxPedidos.DatFechaEntrega == DateTime.MinValue)
                doc.HeaderAuxPedidos.DatFechaEntrega = doc.HeaderAuxPedidos.DatFechaPedido;


            // El la fecha de pedido es obligatoria
            doc.Header.EstadoValidar.HandleError(doc.HeaderAuxPedidos.DatFechaPedido == DateTime.MinValue,
                 Errors.PEDIDOS_LaFechaDePedidoEsNecesaria);

            // La fecha de pedido es suerior a la fecha de entrega
            doc.Header.EstadoValidar.HandleError(doc.HeaderAuxPedidos.DatFechaPedido.TruncTime() > doc.HeaderAuxPedidos.DatFechaEntrega.TruncTime(),
                 Errors.PEDIDOS_FechaDelPedidoMayorQueEntrega);

        }

        /// <summary>
        /// En la factura de venta se valida la fecha de despacho.
        /// </summary>
        public static void ValidarFechaDespachoEnPedido(EngineDocument doc)
        {
            // En la factura de venta esta fecha es obligatoria
            doc.Header.EstadoValidar.HandleError(doc.HeaderAuxPedidos.DatFechaEntrega == DateTime.MinValue,
                 Errors.PEDIDOS_LaFechaDeEntregaEsNecesaria);

            // La fecha de pedido es suerior a la fecha de entrega
            doc.Header.EstadoValidar.HandleError(doc.HeaderAuxPedidos.DatFechaPedido.TruncTime() > doc.HeaderAuxPedidos.DatFechaEntrega.TruncTime(),
                 Errors.PEDIDOS_FechaDelPedidoMayorQueEntrega);

        }

        /// <summary>
        /// Registers the order status through a demand action, then moves the date of the
        /// remission's billing document to the order's delivery date; pedStatus is returned as the
        /// same reference it came in as.
        /// </summary>
        public async static Task<Merlin_MovimientoDocumentos_Pedidos_Enc> PostProcesoPedido(Merlin_MovimientoDocumentos_Pedidos_Enc pedStatus,
            EngineDocument docCausacion, DapperContext context)
        {
            // Works on a clone, so the action and the update run on their own context object
            // instead of the caller's.
            using (DapperContext dpCx = context.Clone())
            {
                await DemandaFuncs.EjecutarAccionAsync(Acciones.REGISTRAR_STATUS_PEDIDO_CAUSACION, pedStatus, null, dpCx);

                // Only the key and the date are set; the rest of this entity is left at its
                // defaults.
                Merlin_MovimientoDocumentosFacturacion_Enc causacion = new Merlin_MovimientoDocumentosFacturacion_Enc()
                {
                    StrIdDocumento = pedStatus.StrIdDocumentoRemision,
                    DatFechaDocumento = pedStatus.DatFechaEntrega
                };

                // The member list limits the UPDATE to DatFechaDocumento, so the defaulted fields
                // of this partial object are not written over the stored row.
                await dpCx.UpdateAsync(causacion, causacion.GetMemberNames(g => g.DatFechaDocumento));

                return pedStatus;
            }
        }

        public async static Task ElaborarCertificadoFitoSanitario(EngineDocument doc)
        {
        }

        #endregion

        #endregion

        #region Documentos POS

        /// <summary>
        /// Returns null for any mode not listed, and callers must handle that; the profiler step
        /// opened here is closed only when no generator throws.
        /// </summary>
        public async static Task<InfoUbicacion> GenerarDocumentoPOS(DocModel docModel, DapperContext context)
        {
            var stepId = StepProfiler.ChildStep(Log.Logger, "EngineFuncs.GenerarDocumentoPOS()");
            InfoUbicacion info = null;
            switch (docModel.ModoPos)
            {
                case ModoDocumentoPOS.FacturaVentaClasica:
                    info = await GenerarPOS(docModel, context);
                    break;
                case ModoDocumentoPOS.FacturaVentaElectronica:
                    info = await GenerarElectronica(docModel, context);
                    break;
                case ModoDocumentoPOS.Traslado_Restaurante_CxC:
                    info = await GenerarTrasladoPos(docModel, context);
                    break;
                case ModoDocumentoPOS.Traslado_Restaurante_CxC_Electronico:
                    info = await GenerarTrasladoPosElectronico(docModel, context);
                    break;
                case ModoDocumentoPOS.Remision:
                    info = await GenerarRemisionDesdePos(docModel, context);
                    break;
                default:
                    info = null;
                    break;
            }
            StepProfiler.CompleteStep(stepId);
            return info;
        }

        /// <summary>
        /// Extension used by the traslado path; all of its work depends on SonProbablesPropinas
        /// returning true for the cached traslado concept, and otherwise the document is left as it
        /// was.
        /// </summary>
        private async static Task PrepareDocParaTrasladoaCxC(this EngineDocument doc,DocModel model, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var idConcTransTraslado = await Cache.GetParmAsync<int>("IntIdConceptoTransaccional_Traslados", dpCx);
                int moduloTrasladoCxC = 27;

                if(await SonProbablesPropinas(doc,model,idConcTransTraslado, dpCx))
                {
                    // The numbering, the conversion to a CxC transfer and the confirmation run in
                    // this order between LockInpc and UnLockInpc.
                    LockInpc(doc);
                    await AsignarNumeracionPropiaACajaMenorPropinas(doc, dpCx);
                    await ConvertirEnTrasladoaCxC(doc, dpCx);
                    await ConfirmarDocumentoYPrepararDatos(doc, dpCx);
                    UnLockInpc(doc);
                }

            }
        }


        /// <summary>
        /// Returns info holding a treasury error when the pre-check refuses, info with print data
        /// on success, and null after an exception, whose details go to model.EstadoValidar.
        /// </summary>
        private async static Task<InfoUbicacion> GenerarTrasladoPos(DocModel model, DapperContext context)
        {
            InfoUbicacion info = new InfoUbicacion();

            using (DapperContext dpCx = context.Clone())
            {

                // Se valida si se puede continuar con el traslado
                if (!await SeguirConTrasladoAsync(model, info, context))
                    return info;


                // The transaction opens only after the pre-check, so a refused transfer never
                // touches the database.
                dpCx.BeginTransaction();
                try
                {
                    // Each later step runs only while the document stays valid, because any step
                    // may mark it invalid.
                    EngineDocument doc = await Cache.GetDocFromCache(model.DocInfo.StrIdDocumento, dpCx);
                    if(doc.IsValid)
                        await PrepareDocParaTrasladoaCxC(doc, model, dpCx);

                    if (doc.IsValid)
                        await ConfirmarDocumentoEnContextoExterno(doc, dpCx, true);

                    if (doc.IsValid)
                    {
                        // Runs inside the transaction, so the contract stamp is committed or
                        // rolled back together with the confirmation.
                        await DarDeAltaEnDocsXCobrar(doc.Header.StrIdDocumento, doc.Header.NumIdContrato, dpCx);
                        // The commit comes before the cartera and receipt steps, which use the
                        // external model and context and therefore need the data already
                        // committed.
                        dpCx.Commit();
                        // Aplica el documento en cartera. (Debe hacerse con el context externo)
                        await AplicarDocumentoEnCartera(doc, model);

                        // Aplica el abono parcial tras el traslado. (Debe hacerse con el context externo)
                        EngineDocument docRecibo = await AplicarAbonoParcialPorTraslado(doc, model, context);

                        // The print info covers both the transferred document and the
                        // partial-payment receipt.
                        await GetPrintInfo(info, doc, docRecibo);

                    }
                    else
                        dpCx.Rollback();

                    return info;
                }
                catch (Exception e)
                {
                    model.EstadoValidar.AddInconsistencia(e);
                    dpCx.Rollback();
                }
                // Reached only through the catch block, so a null result tells the caller that an
                // exception happened.
                return null;
            }
        }

        /// <summary>
        /// Only payment lines with a positive value count. For example, values 0 and 50 leave one
        /// line, so the cached module parameter with key 1998 must exist and carry a nonzero
        /// document id; with no positive lines the transfer may always go on.
        /// </summary>
        private async static Task<bool> SeguirConTrasladoAsync(DocModel model, InfoUbicacion info, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                var movCaja = new ObservableCollection<Merlin_MediosPago>(model.MovimientoCaja.Where(x => x.NumValor > 0).ToList());

                var infoDoc = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>(1998, dpCx);
                bool sePuede = true;

                if ((movCaja.Count > 0) && (infoDoc == null || infoDoc.IntIdDocumento.IsZeroOrNull()))
                    sePuede = false;

                info.HandleError(!sePuede, Errors.TESORERIA_CruceDeCuentasSinDocumento);
                return sePuede;
            }
        }

        /// <summary>
        /// Sets the contract on every receivable row of the document and runs on the given context,
        /// so it joins the caller's open transaction; if no row matches, nothing changes and no
        /// error is raised.
        /// </summary>
        private async static Task DarDeAltaEnDocsXCobrar(string idDocumento, decimal idContrato, DapperContext context)
        {
            // Corregir la cabecera.
            var cmd = @"update Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar 
    set NumIdContrato = @NumIdContrato 
    where StrIdDocumento = @StrIdDocumento 
";
            await context.ExecuteAsync(cmd, new { NumIdContrato = idContrato, StrIdDocumento = idDocumento });

        }

        /// <summary>
        /// Chooses among the electronic, equivalent-document and classic generators, passing each
        /// the cloned context.
        /// </summary>
        private async static Task<InfoUbicacion> GenerarPOS(DocModel docModel, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // The VentasDevoluciones module always takes the classic path, whatever the electronic mode parameter
                // says.
                if (docModel.DocInfo.IntIdModulo == (int)Modules.VentasDevoluciones)
                    return await GenerarPOSClasico(docModel, dpCx);

                // The cached integer is cast straight to the enum, so a value with no matching
                // member falls to the default branch.
                var modoPOS = (ModoPosElectronico)await Cache.GetParmAsync<int>("PosModoElectronico", dpCx);

                switch (modoPOS)
                {
                    case ModoPosElectronico.Electronico:
                        return await GenerarElectronica(docModel, dpCx);
                    case ModoPosElectronico.Equivalente:
                        return await GenerarDocEquivPosElectronico(docModel, dpCx);
                    case ModoPosElectronico.Clasico:
                        return await GenerarPOSClasico(docModel, dpCx);
                    default:
                        // An unconfigured mode adds an error to the model and ends with a null
                        // result.
                        docModel.HandleError(true, Errors.FACE_PosElectronicoSinConfigurar);
                        break;
                }

                return null;
            }
        }

        /// <summary>
        /// Unlike the traslado path, this returns info even after an exception; the error then sits
        /// in model.EstadoValidar and info stays empty.
        /// </summary>
        private async static Task<InfoUbicacion> GenerarPOSClasico(DocModel model, DapperContext context)
        {
            InfoUbicacion info = new InfoUbicacion();

            using (DapperContext dpCx = context.Clone())
            {
                dpCx.BeginTransaction();
                try
                {

                    // Se obtiene el documento a partir de la cabecera
                    EngineDocument doc = await Cache.GetDocFromCache(model.DocInfo.StrIdDocumento, dpCx);
                    // Only payment lines with a positive value are sent to the collection step.
                    if (doc.IsValid)
                    {
                        // Se prepara la causacion del documento
                        await RecaudarDocumentoPos(doc,
                            new ObservableCollection<Merlin_MediosPago>(model.MovimientoCaja.Where(x => x.NumValor > 0).ToList()),
                            dpCx);

                        // Se guardan los cambios del documento
                        await ConfirmarDocumentoEnContextoExterno(doc, dpCx, true);
                    }


                    // Checked again because collection or confirmation may have invalidated the
                    // document.
                    if (doc.IsValid)
                    {
                        // All three dates take the same server timestamp, and the UPDATE writes
                        // only these three columns.
                        DateTime fecha = await SrvFuncs.NowOnServerAsync(dpCx);
                        doc.Header.DatFechaRecaudo = fecha;
                        doc.Header.DatFechaDocumento = fecha;
                        doc.Header.DatFechaVencimiento = fecha;

                        await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(
                            g => new
                            {
                                g.DatFechaRecaudo,
                                g.DatFechaDocumento,
                                g.DatFechaVencimiento
                            }));

                        // The commit comes before the DIAN submission, so a failed send cannot
                        // undo the saved document.
                        dpCx.Commit();


                        // Only documents configured for the POS module are sent to DIAN here.
                        if (doc.Config.Module == Modules.POS)
                            await EnviarDian(doc);

                        await GetPrintInfo(info, doc, null);
                    }
                    else
                        dpCx.Rollback();

                    // Copies the header's validation results into info on both the commit and the
                    // rollback paths.
                    info.EstadoValidar.JoinSimple(doc.Header);

                }
                catch (Exception e)
                {
                    model.EstadoValidar.AddInconsistencia(e);
                    dpCx.Rollback();
                }

                return info;
            }
        }

        /// <summary>
        /// Runs TrasladarPosCxC outside any transaction and then goes on only if the model lacks
        /// the equivalent-document resolution error; when that error is present, info comes back
        /// without it, because the error stays in the model.
        /// </summary>
        private async static Task<InfoUbicacion> GenerarDocEquivPosElectronico(DocModel model, DapperContext context)
        {
            InfoUbicacion info = new InfoUbicacion();

            using (DapperContext dpCx = context.Clone())
            {
                // Se obtiene el documento a partir de la cabecera
                EngineDocument doc = await Cache.GetDocFromCache(model.DocInfo.StrIdDocumento, dpCx);

                // Se prepara la validación del documento en su configuración actual
                await TrasladarPosCxC(doc, model, dpCx, dpCx);

                // Se continua si no hay errores
                if (!model.HasError(Errors.FACE_PosElectronicoResolucionDocEquivRequerida))
                {
                    // From here on the flow matches the classic path: collect positive payments,
                    // confirm, then stamp the dates.
                    dpCx.BeginTransaction();
                    try
                    {
                        if (doc.IsValid)
                        {
                            // Se prepara la causacion del documento
                            await RecaudarDocumentoPos(doc,
                                new ObservableCollection<Merlin_MediosPago>(model.MovimientoCaja.Where(x => x.NumValor > 0).ToList()),
                                dpCx);

                            // Se guardan los cambios del documento
                            await ConfirmarDocumentoEnContextoExterno(doc, dpCx, true);
                        }


                        if (doc.IsValid)
                        {
                            DateTime fecha = await SrvFuncs.NowOnServerAsync(dpCx);
                            doc.Header.DatFechaRecaudo = fecha;
                            doc.Header.DatFechaDocumento = fecha;
                            doc.Header.DatFechaVencimiento = fecha;

                            await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(
                                g => new
                                {
                                    g.DatFechaRecaudo,
                                    g.DatFechaDocumento,
                                    g.DatFechaVencimiento
                                }));


                            // The DIAN "sending" notice is written inside the transaction, so it
                            // is committed only together with the document.
                            await doc.NotificarEnviandoDian(dpCx);
                            dpCx.Commit();
                            // Post-processing runs after the commit on the same cloned context and
                            // fills info for the caller.
                            await PostprocesarDocumentoPosElectronicoAsync(info, doc, null, dpCx);
                        }
                        else
                            dpCx.Rollback();
                    }
                    catch (Exception e)
                    {
                        // The exception is recorded on the header rather than on the model, so the
                        // joins below carry it into info.
                        dpCx.Rollback();
                        doc.Header.EstadoValidar.AddInconsistencia(e);
                    }

                    info.EstadoValidar.JoinSimple(doc);
                    info.EstadoValidar.JoinSimple(doc.Header);

                }
                return info;
            }
        }

        #endregion
    }
}
