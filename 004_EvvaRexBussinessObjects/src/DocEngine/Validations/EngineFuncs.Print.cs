/*
 * Gathers everything needed to print a billing document and records that it has been printed.
 * GetDocPrintingDataAsync reads the document's module from the billing header table and routes it
 * to a treasury, sales-remittance or default invoice loader. Each loader fills a
 * DocumentPrintingData from scripts fetched with GetScript and bound to the document id as
 * vrstrIdFactura, and GetDocPrintingDataAsync then adds cached company and POS format settings.
 * The invoice and remittance loaders end by calling MarcarDocImpresoAsync, which sets the printed
 * flag and increments the copy counter. The query helpers each open their own cloned or default
 * DapperContext and record query exceptions on the IValidable they receive instead of rethrowing.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Logging;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public  static partial class EngineFuncs
    {
        /// <summary>
        /// Entry point for printing: picks a loader from the document's module, then attaches the
        /// settings that every printed document shares.
        /// </summary>
        public static async Task<DocumentPrintingData> GetDocPrintingDataAsync(string documentId, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Only the module id is read here, so this costs one scalar lookup before the
                // heavier loader runs; any value other than the two named cases falls to the
                // invoice loader.
                var modulo =
                    await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(s => s.IntIdModulo)
                    .Where(x => x.StrIdDocumento == documentId).FirstOrDefaultAsync<Modules>();
                var data = new DocumentPrintingData();
                switch (modulo)
                {
                    case Modules.Tesoreria:
                        data = await GetTesoreriaDataAsync(documentId, dpCx);
                        break;
                    case Modules.RemisionVentas:
                        data = await GetRemisionVentasDataAsync(documentId, dpCx);
                        break;
                    default:
                        data = await GetFacturaDataAsync(documentId, dpCx);
                        break;
                }
                // Assigned after the switch so every branch gets them, overwriting anything the
                // chosen loader may have put in these properties.
                data.InfoEmpresa = await Cache.GetAsync<InfoEmpresa>(0, dpCx);
                data.PosPrintingFormatInfo = await Cache.GetAsync<PosPrintingFormatInfo>("0", dpCx);
                return data;
            }
        }
       
        /// <summary>
        /// The treasury loader reuses LoadFactura and the invoice helpers, but loads no materials
        /// or electronic-document data and does not mark the document as printed.
        /// </summary>
        private static async Task<DocumentPrintingData> GetTesoreriaDataAsync(string tesoreriaId, DapperContext context)
        {            

            using (DapperContext dpCx = Cx.Clone(context))
            {
                var documentPrintingData = new DocumentPrintingData();
           
                    documentPrintingData = new DocumentPrintingData
                    {
                        Detalle = new ObservableCollection<DocumentoDetalle>(await LoadFactura(documentPrintingData, tesoreriaId, dpCx)),
                        Encabezado = await GetFacturaEncabezadoAsync(documentPrintingData,tesoreriaId
                        , context),
                        Caja = new ObservableCollection<FacturaDetalleCaja>(await GetFacturaDetalleCajaAsync(documentPrintingData  
                            ,tesoreriaId
                            ,context)),
                        ResumenImpuestos = new ObservableCollection<FacturaImpuestos>(await GetFacturaImpuestosAsync(documentPrintingData  
                            ,tesoreriaId, context)),
                        Subtotales = new ObservableCollection<Subtotal>(await GetSubtotalesAsync(documentPrintingData  
                            ,tesoreriaId
                            , context)),
                    };

                    // The copy count comes from the first row of the NumeroDeCopias script; if it
                    // returns no rows or a null value, the count falls back to 1.
                    documentPrintingData.NumeroCopiasUbicacion = (await dpCx
                            .QueryAsync<int?>
                            (await GetScript(IdScript.NumeroDeCopias, dpCx)
                            , new { vrstrIdFactura = tesoreriaId })).FirstOrDefault() ?? 1;

                    // The messages script is run without parameters, so the same message list is
                    // loaded whatever document is printed.
                    documentPrintingData.Mensajes = (await dpCx
                        .QueryAsync<Mensajes>(await GetScript(IdScript.Mensajes, dpCx))).ToList();

                return documentPrintingData; 
            }
        }

        /// <summary>
        /// The invoice loader is the fullest path: lines, header, cash movements, taxes, subtotals,
        /// copies, messages, electronic-document data and, when enabled, production materials,
        /// after which the document is marked printed.
        /// </summary>
        private static async Task<DocumentPrintingData> GetFacturaDataAsync(string invoiceId, DapperContext context)
        {
            DocumentPrintingData facturaPrintingData = new DocumentPrintingData();

            using (DapperContext dpCx = Cx.Clone(context))
            {
                
                
                facturaPrintingData = new DocumentPrintingData();

                // Each helper call is wrapped in a child step of parentId that is completed right
                // after the call, and parentId itself is completed once all the steps have run.
                var parentId = Log.Logger.ChildStep($"GetFacturaDataAsync({invoiceId})");
                var child = Log.Logger.ChildStep(parentId, "GetFacturaDataAsync.GetFacturaDetalleAsync()");
                facturaPrintingData.Detalle = new ObservableCollection<DocumentoDetalle>(await LoadFactura(facturaPrintingData, invoiceId, dpCx));
                child.CompleteStep();
                child = Log.Logger.ChildStep(parentId, "GetFacturaDataAsync.GetFacturaEncabezadoAsync()");
                facturaPrintingData.Encabezado = await GetFacturaEncabezadoAsync(facturaPrintingData,invoiceId, dpCx);
                child.CompleteStep();
                child = Log.Logger.ChildStep(parentId, "GetFacturaDataAsync.GetFacturaDetalleCajaAsync()");
                facturaPrintingData.Caja = new ObservableCollection<FacturaDetalleCaja>(await GetFacturaDetalleCajaAsync(facturaPrintingData  
                            ,invoiceId
                            , dpCx));
                child.CompleteStep();
                child = Log.Logger.ChildStep(parentId, "GetFacturaDataAsync.GetFacturaImpuestosAsync()");
                facturaPrintingData.ResumenImpuestos = new ObservableCollection<FacturaImpuestos>(await GetFacturaImpuestosAsync(facturaPrintingData  
                            ,invoiceId, dpCx));
                child.CompleteStep();
                // The subtotals step is started without parentId and closed through
                // StepProfiler.CompleteStep, so it is timed as a separate root step rather than
                // nested under the invoice step.
                var newchild = Log.Logger.ChildStep("GetFacturaDetalleAsync.GetSubtotalesAsync()");
                facturaPrintingData.Subtotales = new ObservableCollection<Subtotal>(await GetSubtotalesAsync(facturaPrintingData  
                            ,invoiceId
                            , dpCx));
                StepProfiler.CompleteStep(newchild);
                child = Log.Logger.ChildStep(parentId, "GetFacturaDataAsync.GetNumeroCopiasUbicacionAsync()");
                facturaPrintingData.NumeroCopiasUbicacion = (await dpCx
                            .QueryAsync<int?>(await GetScript(IdScript.NumeroDeCopias, dpCx), new { vrstrIdFactura = invoiceId })).FirstOrDefault() ?? 1;
                child.CompleteStep();
                child = Log.Logger.ChildStep(parentId, "GetFacturaDataAsync.GetMensajesAsync()");
                facturaPrintingData.Mensajes = (await dpCx
                            .QueryAsync<Mensajes>(await GetScript(IdScript.Mensajes, dpCx)))
                            .ToList();
                child.CompleteStep();
                child = Log.Logger.ChildStep(parentId, "GetFacturaDataAsync.GetInfoFacturaElectronicaAsync()");
                // Only invoices get InfoDocumentoElectronico; the treasury and remittance loaders
                // leave it unset.
                facturaPrintingData.InfoDocumentoElectronico = await ConfigurarDatosFacturacionElectronica(invoiceId, dpCx);
                child.CompleteStep();
                StepProfiler.CompleteStep(parentId);
           

             

            }

            // Materials are loaded after the cloned context is disposed, using the caller's
            // context; the list is empty unless PosPrintingPrintRelatedMaterials is enabled.
            var materiales = new List<FacturaDetalleMateriales>(await GetMaterialesAsync(facturaPrintingData, invoiceId, context));
            foreach (DocumentoDetalle detalle in facturaPrintingData.Detalle)
            {
                // Lines without a production order id are skipped, so their Materiales keep
                // whatever value they already had.
                if(detalle.IdProduccionComanda != null)
                {
                    // Ids are compared after Trim on both sides, so trailing padding in either
                    // column still matches; a material without IdProduccion matches no line.
                    detalle.Materiales = new ObservableCollection<FacturaDetalleMateriales>
                        (materiales.Where(x => x.IdProduccion?.Trim()==detalle.IdProduccionComanda.Trim()).ToList());
                }
            }

            // Marking happens only after all the data has been assembled, and its boolean result
            // is ignored here.
            await MarcarDocImpresoAsync(facturaPrintingData, invoiceId, context);

            return facturaPrintingData;
        }

        /// <summary>
        /// The remittance loader reads its lines with LoadRemision and takes its tax summary from
        /// DatosImpresionRemision instead of GetFacturaImpuestosAsync; it sets no Caja and no
        /// electronic-document data.
        /// </summary>
        private static async Task<DocumentPrintingData> GetRemisionVentasDataAsync(string invoiceId, DapperContext context)
        {
            DocumentPrintingData remisionPrintingData = new DocumentPrintingData();

            using (DapperContext dpCx = Cx.Clone(context))
            {
                remisionPrintingData = new DocumentPrintingData
                {
                    Detalle = new ObservableCollection<DocumentoDetalle>(await LoadRemision(remisionPrintingData, invoiceId, dpCx)),
                    Encabezado = await GetFacturaEncabezadoAsync(remisionPrintingData,invoiceId
                    , dpCx),
                    ResumenImpuestos = new ObservableCollection<FacturaImpuestos>(await new DatosImpresionRemision(remisionPrintingData, dpCx).FacturaImpuestosAsync(
                        invoiceId)),
                    Subtotales = new ObservableCollection<Subtotal>(await GetSubtotalesAsync(remisionPrintingData  
                        ,invoiceId
                        , dpCx)),               
                    NumeroCopiasUbicacion = (await dpCx.QueryAsync<int?>(await GetScript(IdScript.NumeroDeCopias, dpCx), new { vrstrIdFactura = invoiceId })).FirstOrDefault() ?? 1,
                    Mensajes = (await dpCx.QueryAsync<Mensajes>(await GetScript(IdScript.Mensajes, dpCx))).ToList()
                };
                // This runs inside the using block, so the printed mark goes through the cloned
                // context rather than the caller's.
                await MarcarDocImpresoAsync(remisionPrintingData, invoiceId
                            , dpCx);
                return remisionPrintingData;
            }
        }

        

        

        /// <summary>
        /// Marks a document as printed and returns the resulting flag, which is false when no
        /// header row matches the id or the lookup fails.
        /// </summary>
        public static async Task<bool> MarcarDocImpresoAsync(this IValidable vld, string idDocumento
            , DapperContext context)
        {
            var ret = new Merlin_MovimientoDocumentosFacturacion_Enc();
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                try
                {
                    // The id is compared with LIKE, so any % or _ in it act as wildcards and
                    // several rows may match; only the first one returned is updated.
                    var cmd =
                        "select StrIdDocumento "                       +
                        ", BitEstadoImpreso "                        +
                        ", IntNumeroCopias "                         +
                        "   from Merlin_MovimientoDocumentosFacturacion_enc "   +
                        "   where StrIdDocumento like @StrIdDocumento ";
                    
                    ret =(await dpCx.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>
                            (cmd, new {StrIdDocumento=idDocumento }))
                            .FirstOrDefault();

                    // When no header is found, a blank entity with the flag set to false is
                    // returned and nothing is written.
                    if (ret != null)
                    {
                        ret.BitEstadoImpreso = true;
                        // Each print adds one copy, so a header that shows 2 copies stores 3 after
                        // this call.
                        ret.IntNumeroCopias += 1;
                   
                        {
                            // GetMemberNames limits the update to the printed flag and the copy
                            // count, so the other columns, which this select never loaded, are not
                            // overwritten.
                            await dpCx.UpdateAsync(ret
                            ,ret.GetMemberNames(g => new { g.BitEstadoImpreso,g.IntNumeroCopias
                            }));
                        }
                    }
                    else
                        ret = new Merlin_MovimientoDocumentosFacturacion_Enc { BitEstadoImpreso = false };
                }
                catch (Exception ex)
                {
                    // The exception is recorded as an inspection inconsistency with empty codes,
                    // and the method returns the flag that ret holds at that point.
                    vld.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Inspección);
                }
            }
            return ret.BitEstadoImpreso;
        }


        /// <summary>
        /// Loads the header row for the document and decides whether it counts as electronic.
        /// </summary>
        public static async Task<DocumentoEncabezado> GetFacturaEncabezadoAsync(IValidable vld, string idFactura, DapperContext context)
        {
            DocumentoEncabezado ret = new DocumentoEncabezado();

            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                try
                {
                    var cmd = await GetScript(IdScript.Encabezado, dpCx);
                    ret = (await dpCx.QueryAsync<DocumentoEncabezado>
                        (cmd, new {vrstrIdFactura=idFactura})).FirstOrDefault();
                    // The electronic-invoice check is done first, and the electronic sales-note
                    // check runs only when it returns false, so either one is enough to set the
                    // flag.
                    ret.EsDocumentoElectronico = await EsDocElectronicoAsync(idFactura,dpCx);
                    if(!ret.EsDocumentoElectronico)
                        ret.EsDocumentoElectronico = await EsNotaVentaFace(idFactura, dpCx);

                }
                catch (Exception ex)
                {
                    // Any exception in this block is recorded on vld, and the method returns
                    // whatever ret holds when the exception is thrown.
                    vld.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Inspección);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the cash-movement rows for the document; if the query throws, the error is
        /// recorded and the initial empty list is returned.
        /// </summary>
        public static async Task<List<FacturaDetalleCaja>> GetFacturaDetalleCajaAsync(IValidable vld, string idFactura, DapperContext context)
        {
            var ret = new List<FacturaDetalleCaja>();

            using (DapperContext dpCx = Cx.CloneOrDefault(context)) 
            {
                try
                {
                    var cmd = await GetScript(IdScript.MovimientoCaja, dpCx);
                    ret = (await dpCx.QueryAsync<FacturaDetalleCaja>(cmd, new { vrstrIdFactura = idFactura })).ToList();
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Inspección);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the per-tax summary rows for the document; if the query throws, the error is
        /// recorded and the initial empty list is returned.
        /// </summary>
        public static async Task<List<FacturaImpuestos>> GetFacturaImpuestosAsync(IValidable vld, string idFactura, DapperContext context)
        {
            var ret = new List<FacturaImpuestos>();

            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                try
                {
                    var cmd = await GetScript(IdScript.Impuestos, dpCx);
                    ret = (await dpCx.QueryAsync<FacturaImpuestos>(
                        cmd, new { vrstrIdFactura = idFactura })).ToList();
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Inspección);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the production materials linked to the document's lines, or an empty list when
        /// the POS format setting disables them.
        /// </summary>
        private static async Task<List<FacturaDetalleMateriales>> GetMaterialesAsync(IValidable vld, string idFactura,DapperContext context)
        {
            var ret = new List<FacturaDetalleMateriales>();

            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                // The settings are read from the cache under the same key that
                // GetDocPrintingDataAsync uses; this read sits outside the try, so its failures
                // propagate to the caller.
                var cfg= await Cache.GetAsync<PosPrintingFormatInfo>("0", dpCx);
                if (cfg.PosPrintingPrintRelatedMaterials) 
                {
                    try
                    {
                        var cmd = await GetScript(IdScript.MaterialesProduccion, dpCx);
                        ret = (await dpCx.QueryAsync<FacturaDetalleMateriales>(
                            cmd, new { vrstrIdFactura = idFactura })).ToList();
                    }
                    catch (Exception ex)
                    {
                        vld.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Inspección);
                    }
                }
            }
            return ret;
        }

        

    
    
    
    }
}
