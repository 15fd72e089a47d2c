/*
 * Static helpers of the document engine for moving point-of-sale documents into receivables, for
 * building and saving a cruce de cuentas document, and for gathering printing data. The traslado
 * path first writes the new concept, contract and module values to the database. It then runs its
 * checks, records each failure on the header and reports the outcome as a bool. The cruce path
 * creates a document from its definition and applies the smaller of the cash total and the open
 * balance. It then saves that document and its cash movement in one transaction on dpCx before
 * applying it in cartera. The printing loaders run a query and record any exception as an
 * inconsistency instead of throwing, so callers get an empty list or null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using Dapper;
using static Dapper.SqlMapper;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Tesoreria;
using System.Net.Mail;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Modelos.Shared;
using MovimientoBase = EvvaRex.Modelos.Shared.Transaccional.MovimientoBase;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        #region Validaciones

        /// <summary>
        /// Cash-movement rows are deleted by document id only when the in-memory document holds at
        /// least one cash movement; with a null or empty collection no SQL runs, even if rows for
        /// that id exist in the table.
        /// </summary>
        public async static Task DeleteTrasladosPorCruceCXPXC(EngineDocument doc, DapperContext context)
        {
            if (doc.MovimientoCaja != null && doc.MovimientoCaja.Count() > 0)
            {
                string cmd = @"delete from Merlin_Movimientos_Caja where StrIdDocumento = @StrIdDocumento ";
                await context.ExecuteAsync(cmd, new { StrIdDocumento = doc.Header.StrIdDocumento });
            }
        }

        /// <summary>
        /// Returns true only when the header ends with no inconsistencies; every failing check
        /// below records its error on the header rather than throwing.
        /// </summary>
        public async static Task<bool> ValidarDocumentoTrasladoPOSaCxC(EngineDocument doc, DocModel model, DapperContext context, DapperContext dpCx,
            int idConcTransTraslado, int moduloTrasladoCxC)
        {
            // The document date comes from the server through dpCx, and the due date adds
            // DiasVencimiento days to it, so with 30 days the due date is exactly thirty days
            // after the server time read here.
            doc.Header.DatFechaDocumento = await SrvFuncs.NowOnServerAsync(dpCx);
            doc.Header.DatFechaVencimiento = doc.Header.DatFechaDocumento.Value.AddDays(model.DiasVencimiento);
            doc.Header.NumIdContrato = model.PersonId;
            doc.Header.NumIdContratoShipTo = model.PersonId;
            doc.Header.IntIdConceptoTransaccional = idConcTransTraslado;
            doc.Header.Merlin_ConceptosTransaccionales = await Cache.GetAsync<Merlin_ConceptosTransaccionales>(idConcTransTraslado, dpCx);
            doc.Header.IntIdModulo = moduloTrasladoCxC;
            // Only the five listed members are written; NumIdContratoShipTo and the cached concept
            // object change in memory but are not in this update list.
            await context.UpdateAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(doc.Header, doc.Header.GetMemberNames(g => new
            {
                g.DatFechaDocumento,
                g.DatFechaVencimiento,
                g.NumIdContrato,
                g.IntIdConceptoTransaccional,
                g.IntIdModulo
            }));

            // Each detail is cast to Merlin_Movimientos, so a detail of another runtime type
            // throws InvalidCastException here, after the header update has already run.
            foreach (var det in doc.Detail)
            {
                ((Merlin_Movimientos)det).IntIdConceptoTransaccional = idConcTransTraslado;
                ((Merlin_Movimientos)det).NumIdContrato = model.PersonId;
                ((Merlin_Movimientos)det).IntIdModulo = moduloTrasladoCxC;
                await context.UpdateAsync<MovimientoBase>(det,
                    det.GetMemberNames(g => new { g.IntIdConceptoTransaccional, g.NumIdContrato, g.IntIdModulo }), alias: typeof(Merlin_Movimientos));
            }

            // The checks run after the header and detail updates above, so a failing check does
            // not undo those writes in this method; the mode passed is RaiseException, and a false
            // result records the permission error.
            doc.Header.HandleError(await SeguFuncs.AuthorizeAsync(doc.Header, SecurityFlags.BitCanUpdate, AuthorizeMode.RaiseException, dpCx) == false,
                Errors.CARTERA_SinPermisoTrasaladarPosCxC);

            doc.Header.HandleError(await Cache.GetParmAsync<bool>("BitPos_PermitirTraslados_a_CxC", dpCx) == false,
                Errors.CARTERA_TrasladoPosNoPermitido);

            // The zero-concept check comes after that same id was already stored on the header and
            // every detail.
            doc.Header.HandleError(idConcTransTraslado == 0,
                Errors.CARTERA_FaltaConceptoTransaccionalTrasladoPOS);

            // The closed-period check uses the server date set above; a missing reference row
            // would make BitCerrado throw here.
            var fechaRef = await GetFechaByDateAsync(doc.Header.DatFechaDocumento.Value, dpCx);
            doc.Header.HandleError(fechaRef.BitCerrado, Errors.GENERAL_FechaCerrada);

            return !doc.Header.TieneInconsistencias;
        }

        #endregion Validaciones

        #region General

        /// <summary>
        /// Looks up the station row by machine name and asks for the electronic POS document type
        /// at that station's sede; when the selector returns null, nothing is set and no error is
        /// raised.
        /// </summary>
        public async static Task TrasladarPosCxC(EngineDocument doc, DocModel model, DapperContext context, DapperContext dpCx)
        {
            Merlin_ParametrosEmpresa_Estaciones estacionParms = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(context.MachineName,
                dpCx);

            var tmpIdTipoDoc = await EngineFuncs.DocumentTypeSelectorAsync(Modules.VentasFacturacionPOSElectronico,
            estacionParms.IdSede, dpCx);


            if (tmpIdTipoDoc != null)
            {
                // The resolution is read after this call, from whatever IntIdResolucion the header
                // holds at that point.
                await SetHeaderValue(doc, "IntIdDocumentoConfirmar", tmpIdTipoDoc.Value);
                Merlin_TiposDocumentos_Resoluciones resolucion = await Cache.GetAsync<Merlin_TiposDocumentos_Resoluciones>(doc.Header.IntIdResolucion, dpCx);

                // A matching resolution must exist and have TipoResolucion DocumentoEquivalenteElectronico. Otherwise an error
                // is recorded on the model, not on the document.
                model.HandleError(resolucion == null || resolucion.TipoResolucion != (int)TipoResolucionFacturacion.DocumentoEquivalenteElectronico,
                    Errors.FACE_PosElectronicoResolucionDocEquivRequerida);
            }
        }

        #endregion General

        #region Cruce de Cuentas

        /// <summary>
        /// Only NumIdContrato is taken from the source document; the document type is chosen on
        /// context for the definition's module with no sede, falls back to 0 when none is found,
        /// and the new document is created on dpCx.
        /// </summary>
        public async static Task<EngineDocument> CrearDocumentoCruceDeCuentas(EngineDocument doc, DapperContext context, DapperContext dpCx)
        {
            EngineDocDefinition docDef = EngineFuncs.GetDocDefinitionCruceDeCuentas();
            docDef.Config.ModoProcesamiento = EvvaRex.Modelos.Shared.Enums.ModoProcesamiento.Documento;
            docDef.Config.ModoDummie = EngineDocumentMode.ImpuestosPromocionales;
            docDef.Config.IdTercero = doc.Header.NumIdContrato;
            docDef.Config.IdTipoDocumento = await DocumentTypeSelectorAsync(docDef.Config.Module, null, context) ?? 0;
            return await EngineFuncs.CreateDocument(docDef.Config, dpCx);
        }

        public async static Task<bool> AplicarValorCruceDeCuentas(EngineDocument doc, TesoreriaObject tmpTes,
            ObservableCollection<Merlin_MediosPago> movCaja)
        {
            // The applied amount is the lesser of the open receivables balance and the cash total:
            // a balance of 500 with cash of 300 applies 300, while cash of 800 applies 500.
            decimal valorAplicable = tmpTes.CuentasXCobrar.Detalle.Sum(s => s.TotalBalance);
            decimal valorCaja = movCaja.Sum(s => s.NumValor);
            decimal valorAplicar = (valorCaja < valorAplicable) ? valorCaja : valorAplicable;

            // When the amount is zero or negative, nothing is applied and the result is false.
            if (valorAplicar > 0)
            {
                // The target line is the first receivables detail whose StrIdDocumentoCruce equals
                // this document's id; FirstOrDefault passes null when no line matches.
                await EngineFuncs.AplicarValorTesoreriaProgramatico(tmpTes, tmpTes.CuentasXCobrar,
                    tmpTes.CuentasXCobrar.Detalle
                    .Where(x => x.StrIdDocumentoCruce == doc.Header.StrIdDocumento)
                    .FirstOrDefault(), valorAplicar);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The programmatic document and its cash movement are saved together inside one
        /// transaction on dpCx and committed before the cartera step. Any exception is added as an
        /// inconsistency on the original document's header instead of being rethrown.
        /// </summary>
        public async static Task ValidacionesTrasladosCruceDeCuentasPostDocSave(EngineDocument doc, EngineDocument docObject,
            ObservableCollection<Merlin_MediosPago> movCaja, DapperContext dpCx)
        {
            dpCx.BeginTransaction();
            try
            {
                await EngineFuncs.SaveProgramaticDocumentInExternalContext(docObject, dpCx);
                await EngineFuncs.GenerarMovimientoDeCaja(docObject, movCaja, dpCx, false, true);
                dpCx.Commit();
                // Cartera application runs only after the commit, so the saved document and cash
                // rows exist when it starts.
                await CarteraFuncs.AplicarDocumentoEnCarteraAsync(docObject);
            }
            catch (Exception ex)
            {
                doc.Header.EstadoValidar.AddInconsistencia(ex);
                dpCx.Rollback();
            }
        }

        #endregion Cruce de Cuentas

        #region Impresion

        /// <summary>
        /// Returns the POS third-party id configured for the station whose name matches this
        /// context's machine name, or null when no station row matches.
        /// </summary>
        public async static Task<decimal?> CargarMetadataDocumentoPOSElectronico(DapperContext dpCx)
        {
            return await dpCx.Select<Merlin_ParametrosEmpresa_Estaciones>(s => s.NumIdTercero_POS)
                .Where(x => x.StrNombreEstacion == dpCx.MachineName)
                .FirstOrDefaultAsync<decimal?>();
        }

        public async static Task<EvvaRex.Modelos.Shared.InfoUbicacion> GetInfPostEventDocumentos(List<EngineDocument> documents, InfoUbicacion info)
        {
            // Null entries are skipped. Every other document adds its printing data and its header
            // without the module and document-type objects to info, then leaves the cache.
            foreach (var doc in documents)
            {
                if (doc == null)
                    continue;

                info.InfoImpresion.Add(await GetDocPrintingDataAsync(doc));
                var minHeader = doc.Header;
                minHeader.Merlin_Modulos = null;
                minHeader.Merlin_TiposDocumentos = null;
                info.InfoDocumentos.Add(minHeader);
                // Cache removal comes after the printing data is built from the document.
                Cache.RemoveDocFromCache(doc.Header.StrIdDocumento, doc.Context);
            }

            // The same info instance passed in is filled and returned.
            return info;

        }
        /// <summary>
        /// Runs on dpCx directly, unlike the other loaders that clone their context.
        /// </summary>
        public async static Task<List<EvvaRex.Modelos.Shared.Printing.DocumentoDetalle>> LoadFormaPago(DocumentPrintingData documentPrintingData,
            string tesoreriaId, DapperContext dpCx)
        {
            List<EvvaRex.Modelos.Shared.Printing.DocumentoDetalle> ret = new List<EvvaRex.Modelos.Shared.Printing.DocumentoDetalle>();

            try
            {
                // Groups the tesoreria document's movements by crossed document and StrIdCr_Db,
                // summing each value plus its transaction taxes as NumValorBruto, and adds a
                // reduced id computed with length argument 15.
                string cmd = @"SELECT M.StrIdDocumentoCruce, M.StrIdCr_Db, dbo.Merlin_fn_ReducirIdDocumentoV3(M.StrIdDocumentoCruce, 15) AS IdDoc, SUM(M.NumValor + dbo.Fn_TotalImpuestosPorTransaccion('M', M.NumIdTransaccion)) AS NumValorBruto, Td.StrNombreDocumento AS StrObservacionConcepto, E.NumDocumentonumero 
        FROM Merlin_Movimientos AS M INNER JOIN 
    Merlin_MovimientoDocumentosFacturacion_Enc AS E ON M.StrIdDocumentoCruce = E.StrIdDocumento INNER JOIN 
        Merlin_TiposDocumentos AS Td ON E.IntIdEmpresa = Td.IntIdEmpresa AND E.IntIdDocumento = Td.IntIdDocumento 
        WHERE (M.StrIdDocumento = @StrIdDocumento) 
    GROUP BY M.StrIdDocumentoCruce, M.StrIdCr_Db, Td.StrNombreDocumento, E.NumDocumentonumero 
";
                ret = (await dpCx.QueryAsync<DocumentoDetalle>(cmd, new { StrIdDocumento = tesoreriaId })).ToList(); ;
            }
            catch (Exception ex)
            {
                // On failure the exception is recorded and the empty list created above is
                // returned.
                documentPrintingData.EstadoValidar.AddInconsistencia("", "", ex);
            }

            return ret;
        }
        public async static Task<List<EvvaRex.Modelos.Shared.Printing.DocumentoDetalle>> LoadFactura(DocumentPrintingData facturaPrintingData, string idFactura,
            DapperContext context)
        {
            List<EvvaRex.Modelos.Shared.Printing.DocumentoDetalle> ret = new List<EvvaRex.Modelos.Shared.Printing.DocumentoDetalle>();

            // The cloned context gives the query its own connection, and it is disposed when the
            // using block ends, even on failure.
            using (DapperContext dpCx = Cx.Clone(context))
            {
                try
                {
                    // The query text is loaded at run time by script id instead of being written
                    // inline here.
                    string cmd = await EngineFuncs.GetScript(IdScript.Detalle, dpCx);
                    ret = (await dpCx.QueryAsync<DocumentoDetalle>(cmd, new { StrIdDocumento = idFactura })).ToList();
                }
                catch (Exception ex)
                {
                    facturaPrintingData.EstadoValidar.AddInconsistencia("", "", ex);
                }
            }


            return ret;
        }
        public async static Task<InfoDocumentoElectronico> ConfigurarDatosFacturacionElectronica(string invoiceId, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {

                // A document counts as electronic if EsDocElectronicoAsync says so or, failing
                // that, if EsNotaVentaFace does.
                bool esFacturaElectronica = await EsDocElectronicoAsync(invoiceId, dpCx);

                if (esFacturaElectronica == false)
                    esFacturaElectronica = await EsNotaVentaFace(invoiceId, dpCx);

                if (esFacturaElectronica)
                {
                    string cmd = " select dbo.fn_GetDocumentQR(@StrIdDocumento) as QrCode";
                    // The send-queue row is read with no lock, and null is returned when the
                    // document has no row there.
                    EvvaRex.Modelos.Shared.Transaccional.EvvaRex_FACE_SendQueue infoDocElectronico = await dpCx.Select<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_FACE_SendQueue>()
                        .WithNoLock()
                        .Where(x => x.StrIdDocumento == invoiceId)
                        .FirstOrDefaultAsync<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_FACE_SendQueue>();

                    if (infoDocElectronico != null)
                    {
                        // The UUID and send date come from the send-queue row, the QR value from
                        // fn_GetDocumentQR, and the software and legal representative fields from
                        // cached parameters.
                        EvvaRex.Modelos.Shared.Printing.InfoDocumentoElectronico info = new EvvaRex.Modelos.Shared.Printing.InfoDocumentoElectronico()
                        {
                            UUIDDocElectronico = infoDocElectronico.UUID,
                            FechaEnvioDian = infoDocElectronico.FechaEnviado,
                            UrlQrCode = (await dpCx.QueryAsync<string>(cmd, new { StrIdDocumento = invoiceId })).FirstOrDefault(),
                            ModoFacturacionElectronica = "FACTURA ELECTRONICA EMITIDA A NOMBRE PROPIO",
                            NombreSoftwareFacturacionElectronica = await Cache.GetParmAsync<string>("FACE_NombreDelSoftware", dpCx),
                            StrNitRepresentanteLegal = await Cache.GetParmAsync<string>("StrNitrepresentantelegal", dpCx),
                            StrRepresentanteLegal = await Cache.GetParmAsync<string>("StrRepresentanteLegal", dpCx),
                            InfoProveedorSoftware = "Software por Proveedor Ejemplo SAS, Nit: 900000000-0"
                        };
                        return info;
                    }
                }

                // Reached for non-electronic documents and for electronic ones with no send-queue
                // row.
                return null;
            }

        }
        public async static Task<List<EvvaRex.Modelos.Shared.Printing.DocumentoDetalle>> LoadRemision(DocumentPrintingData remisionPrintingData, string idFactura,
            DapperContext context)
        {
            List<EvvaRex.Modelos.Shared.Printing.DocumentoDetalle> ret = new List<EvvaRex.Modelos.Shared.Printing.DocumentoDetalle>();

            using (DapperContext dpCx = Cx.Clone(context))
            {
                try
                {
                    // Same pattern as LoadFactura, but it loads the DetalleRemision script and
                    // reports errors on the remision printing data.
                    string cmd = await EngineFuncs.GetScript(IdScript.DetalleRemision, dpCx);

                    ret = (await dpCx.QueryAsync<DocumentoDetalle>(cmd, new { StrIdDocumento = idFactura })).ToList();
                }
                catch (Exception ex)
                {
                    remisionPrintingData.EstadoValidar.AddInconsistencia("", "", ex);
                }
            }

            return ret;
        }
        #endregion Impresion

    }
}
