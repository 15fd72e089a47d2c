/*
 * Gathers the data needed to print a billing document, identified by its document id, from a fixed
 * set of SQL texts kept in a static list keyed by an enum. Each getter opens its own Dapper
 * connection and runs one script. On failure a getter records the exception in the shared
 * EstadoUltimaOperacion and returns its starting value instead of throwing. GetFacturaDataAsync
 * calls the getters in sequence and runs the copy-count and message queries itself. It then
 * attaches production materials to each detail line and finally marks the document as printed.
 */
using FacturaDetalle = EvvaRex.Modelos.Shared.Printing.DocumentoDetalle;
using FacturaEncabezado = EvvaRex.Modelos.Shared.Printing.DocumentoEncabezado;
using FacturaPrintingData = EvvaRex.Modelos.Shared.Printing.DocumentPrintingData;
using Dapper;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    public static class PrintingRepository
    {
        static PrintingRepository()
        {
            // Besides the detail and header reads, the taxes script sums tax and taxable base per
            // rate and concept description. The copies script walks from the document's table to
            // that table's location to read its invoice copy count. The materials script sums the
            // quantities of production movements that belong to documents referenced by this
            // document's movements, grouped by material and production id. The messages script
            // fetches three fixed message codes and replaces a placeholder token in the text with
            // the dbo.gep value for the suggested tip rate.
            Scripts = new List<Script> {
                new Script
                {
                    // Detail lines come from the generated-document view joined to the movements
                    // table on transaction id; that join supplies IdProduccionComanda, which
                    // GetFacturaDataAsync later uses to attach materials, and the tax rate is
                    // computed per transaction by a database function.
                    IdScript = IdScript.Detalle,
                    ScriptText = @"SELECT Det.NumIdTransaccion, Det.StrItemCodigo, Det.NumIdConcepto, Det.StrObservacionConcepto, Det.NumCantidad, Det.StrCodigoUM,
       Det.NumValorFacturacion, Det.NumValor, Det.NumValorBruto, Det.NumValorImpuesto, Det.StrEstacionDeTrabajo, Det.StrCodigoBodega,
       Det.NumPorcentajeDescuento, dbo.fn_TasaImpuestoUsada(Det.NumIdTransaccion) AS TasaImpuesto, Det.BitEsretencion,
       Det.NumValorFacturacionDigitado, Det.NumValorDescuentoComercial, Det.NumCantidadObsequio, Mov.IdProduccionComanda
    FROM merlin_Vw_DocumentoGenerado_Detalle AS Det INNER JOIN
       Merlin_Movimientos AS Mov ON Det.NumIdTransaccion = Mov.NumIdTransaccion
    WHERE (Det.StrIdDocumento = @StrIdDocumento) ",
                },
                new Script
                {
                     IdScript = IdScript.Encabezado,
                     ScriptText = @"SELECT StrObservacionDocumento, StrNombreDocumento, StrPrefijoDocumento, NumDocumentonumero, DatFechaGenera,
    DatFechaDocumento, StrPiePagina, StrNombreSector, DatFechaVencimiento, NumValorTrm, StrNombreMoneda,
    StrSimbolo, StrResolucion,TextoResolucion, DatFechaResolucion, NumConsecutivoInicialResolucion, StrEstacionDeTrabajo,
    StrDocReferenciaCompras, StrNombreVendedor, StrNitVendedor, StrNitUsuario, StrNombreUsuario, StrDireccion,
    StrEmail, StrDireccionFacturacion, StrTelefono , IntDigitoVerificacion , dbo.fn_SaldoCxC_Tercero(NumIdContrato) as SaldoCxC ,
    StrUbicacionGeografica, BitEstadoImpreso, StrNombreMesa, StrTipoUbicacion, StrTeleFonoMoviltercero, NumIdTerceroMesa, NumIdContrato,
   IntIdModulo, NumIdTercero_POS FROM merlin_vw_DocumentoGenerado_Encabezado WHERE StrIdDocumento = @StrIdDocumento "
                },
                new Script
                {
                     IdScript = IdScript.MovimientoCaja,
                     ScriptText = @"SELECT M.StrIdDocumento, Mp.StrDescripcionMedioPago, M.NumValor, M.StrIdCr_Db, M.StrUsuaRiocrea
    FROM Merlin_Movimientos_Caja AS M INNER JOIN
        Merlin_MediosPago AS Mp ON M.IntIdmedioPago = Mp.IntIdmedioPago
    WHERE(M.StrIdDocumento = @StrIdDocumento) "
                },
                new Script
                {
                     IdScript = IdScript.Impuestos,
                     ScriptText = @"SELECT  top 100 percent
     Mi.NumTasa, SUM(Mi.NumValorImpuesto) AS NumValorImpuesto , Sum(NumValor) as BaseImpuesto , I.StrDescripcionConcepto
    FROM Merlin_Movimientos_Impuestos AS Mi INNER JOIN
        Merlin_ConceptosFacturacion AS I ON Mi.NumIdConcepto_Impuesto = I.NumIdConcepto
    WHERE StrIdDocumento = @StrIdDocumento
    GROUP BY Mi.NumTasa, I.StrDescripcionConcepto "
                 },
                new Script
                {
                     IdScript = IdScript.Subtotales,
                     ScriptText = @"exec [dbo].[SSRS_SubTotalesDocumento] @StrIdDocumento "
                },
                new Script
                {
                    IdScript = IdScript.NumeroDeCopias,
                    ScriptText = @"select IntNumeroCopiasFactura
    from Merlin_br_ubicaciones
    where IntIdUbicacion IN
   (
       select IntIdUbicacion
            from merlin_br_Mesas
            where intIdmesa in
            (
               select IntIdMesa from merlin_vw_DocumentoGenerado_Encabezado
                where StrIdDocumento = @StrIdDocumento
            )
    )"
                },
                new Script
                {
                     IdScript = IdScript.MaterialesProduccion,
                     ScriptText = @"SELECT Mp.NumIdConceptoMaterial, I.StrDescripcionConcepto, SUM(Mp.NumCantidad) AS NumCantidad, Mp.IdProduccion
    FROM Merlin_Movimientos_Produccion AS Mp INNER JOIN
        Merlin_ConceptosFacturacion AS I ON Mp.NumIdConceptoMaterial = I.NumIdConcepto
    WHERE (Mp.StrIdDocumento IN
            (SELECT DISTINCT StrIdDocumentoreferencia
                FROM  Merlin_Movimientos
                WHERE (StrIdDocumento = @StrIdDocumento)))
    GROUP BY I.StrDescripcionConcepto, Mp.NumIdConceptoMaterial, Mp.IdProduccion "
                },
                new Script
                {
                     IdScript = IdScript.Mensajes,
                     ScriptText = @"select ltrim(rtrim(StrCodigoMensaje)) as StrCodigoMensaje ,replace(cast(TxtMensaje as nvarchar(max)),'!!alltrim(str(gep([[NumTasaPropinaSugerida]])))!!',ltrim(str(cast(dbo.gep('NumTasaPropinaSugerida') as numeric(18,1)),5,2))) as TxtMensaje
   from Merlin_MensajesUsuario
    where StrCodigoMensaje in ('POS-PROPSUG','INFO-SOFTWARE','COPYRIGTH-INFO') "
                },
            };
        }

        /// <summary>
        /// Pairs a query key with its SQL text; GetScript looks entries up by key.
        /// </summary>
        private class Script
        {
            public IdScript IdScript { get; set; }
            public string ScriptText { get; set; }
        }

        /// <summary>
        /// Each member has exactly one entry in Scripts, so GetScript finds text for every value.
        /// </summary>
        private enum IdScript
        {
            Detalle = 0,
            Encabezado = 1,
            Impuestos = 2,
            MovimientoCaja = 3,
            Subtotales = 4,
            NumeroDeCopias = 5,
            MaterialesProduccion = 6,
            Mensajes = 7
        }

        private static string GetScript(IdScript idScript)
        {
            // Linear search over the list; returns null for a key that has no entry.
            return Scripts.Where(x => x.IdScript == idScript).Select(s => s.ScriptText).FirstOrDefault();
        }

        private static List<Script> Scripts { get; set; }

        /// <summary>
        /// Shared by all callers and threads, and replaced on each failure; nothing in this class
        /// clears it after a successful call, so it may describe an earlier call rather than the
        /// caller's own.
        /// </summary>
        public static EstadoProceso EstadoUltimaOperacion { get; set; }

        private static void SetEstadoUltimaOperacion(Exception ex)
        {
            // A fresh EstadoProceso per failure, so only the latest exception is kept.
            EstadoUltimaOperacion = new EstadoProceso();
            EstadoUltimaOperacion.AddInconsistencia("", "", ex);
        }

        public static async Task<List<FacturaDetalle>> GetFacturaDetalleAsync(string idFactura,DapperContext context)
        {
            // Starts as an empty list, so a failed query returns no lines rather than null.
            List<FacturaDetalle> ret = new List<FacturaDetalle>();
            // The connection is disposed when the using block ends, so the getters never share one
            // connection.
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                try
                {
                    string cmd = GetScript(IdScript.Detalle);
                    ret = (await dpCx.QueryAsync<FacturaDetalle>(cmd, new { StrIdDocumento = idFactura })).ToList();
                }
                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
            }
            return ret;
        }

        public static async Task<FacturaEncabezado> GetFacturaEncabezadoAsync(string idFactura,DapperContext context)
        {
            FacturaEncabezado ret = new FacturaEncabezado();
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                try
                {
                    string cmd = GetScript(IdScript.Encabezado);
                    // When no header row matches, FirstOrDefault yields null and that null is
                    // returned; the new empty header survives only when the query throws.
                    ret = (await dpCx.QueryAsync<FacturaEncabezado>(cmd, new { StrIdDocumento = idFactura })).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
            }
            return ret;
        }

        public static async Task<List<FacturaDetalleCaja>> GetFacturaDetalleCajaAsync(string idFactura, DapperContext context)
        {
            List<FacturaDetalleCaja> ret = new List<FacturaDetalleCaja>();
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                try
                {
                    string cmd = GetScript(IdScript.MovimientoCaja);
                    ret = (await dpCx.QueryAsync<FacturaDetalleCaja>(cmd, new { StrIdDocumento = idFactura })).ToList();
                }
                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
            }
            return ret;
        }

        public static async Task<List<FacturaImpuestos>> GetFacturaImpuestosAsync(string idFactura, DapperContext context)
        {
            List<FacturaImpuestos> ret = new List<FacturaImpuestos>();
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                try
                {
                    string cmd = GetScript(IdScript.Impuestos);
                    ret = (await dpCx.QueryAsync<FacturaImpuestos>(cmd, new { StrIdDocumento = idFactura })).ToList();
                }
                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
            }
            return ret;
        }

        public static async Task<List<FacturaDetalleMateriales>> GetMaterialesAsync(string idFactura, DapperContext context)
        {
            List<FacturaDetalleMateriales> ret = new List<FacturaDetalleMateriales>();
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // Read outside the try block, so a failure here propagates to the caller; when the
                // cached settings under key "0" have the flag off, the empty list is returned
                // without querying.
                var posPrintingInfo = await Cache.Get<PosPrintingInfo>("0", dpCx);
                if (posPrintingInfo.PosPrintingPrintRelatedMaterials)
                {
                    try
                    {
                        string cmd = GetScript(IdScript.MaterialesProduccion);
                        ret = (await dpCx.QueryAsync<FacturaDetalleMateriales>(cmd, new { StrIdDocumento = idFactura })).ToList();
                    }
                    catch (Exception ex)
                    {
                        SetEstadoUltimaOperacion(ex);
                    }
                }
            }
            return ret;
        }

        public static async Task<List<Subtotal>> GetSubtotalesAsync(string idFactura, DapperContext context)
        {
            List<Subtotal> ret = new List<Subtotal>();
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                try
                {
                    string cmd = GetScript(IdScript.Subtotales);
                    // The stored procedure's rows are sorted in memory by OrdenLogico, so the
                    // subtotal order does not depend on the order in which the procedure returns
                    // rows.
                    ret = (await dpCx.QueryAsync<Subtotal>(cmd, new { StrIdDocumento = idFactura })).OrderBy(o => o.OrdenLogico).ToList();
                }
                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
            }
            return ret;
        }

        public static async Task<FacturaPrintingData> GetFacturaDataAsync(string invoiceId,DapperContext context)
        {
            FacturaPrintingData r = new FacturaPrintingData();
            // The getters run one after another, each on its own connection; a getter that fails
            // contributes its empty default and the build continues.
            r.Detalle = new ObservableCollection<FacturaDetalle>(await GetFacturaDetalleAsync(invoiceId,context));
            // May be null when the document has no header row.
            r.Encabezado = await GetFacturaEncabezadoAsync(invoiceId,context);
            r.Caja = new ObservableCollection<FacturaDetalleCaja>(await GetFacturaDetalleCajaAsync(invoiceId,context));
            r.ResumenImpuestos = new ObservableCollection<FacturaImpuestos>(await GetFacturaImpuestosAsync(invoiceId,context));
            r.Subtotales = new ObservableCollection<Subtotal>(await GetSubtotalesAsync(invoiceId,context));
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // Unlike the getters, this and the next query are not wrapped in try blocks, so
                // their errors propagate. No matching table or location row, or a null copy count,
                // yields null from FirstOrDefault on int?, which falls back to 1 copy.
                r.NumeroCopiasUbicacion = (await dpCx.QueryAsync<int?>(GetScript(IdScript.NumeroDeCopias), new { StrIdDocumento = invoiceId })).FirstOrDefault() ?? 1;
                // Takes no parameters; every document gets the same three messages.
                r.Mensajes = (await dpCx.QueryAsync<Mensajes>(GetScript(IdScript.Mensajes))).ToList();
            }
            // Materials are loaded once for the whole document and then split per line below.
            List<FacturaDetalleMateriales> materiales = new List<FacturaDetalleMateriales>(await GetMaterialesAsync(invoiceId, context));
            foreach (var detalle in r.Detalle)
            {
                // Each line gets the materials whose production id equals its order's production
                // id, compared after trimming; a line with no IdProduccionComanda gets no
                // materials.
                detalle.Materiales = new ObservableCollection<FacturaDetalleMateriales>(materiales.Where(x => detalle.IdProduccionComanda != null && x.IdProduccion?.Trim() == detalle.IdProduccionComanda.Trim()).ToList());
            }
            // Runs only after all data has been read, so the header's BitEstadoImpreso reflects
            // the state before this print; the result is discarded, and a failure is recorded in
            // EstadoUltimaOperacion rather than thrown.
            await MarcarDocImpresoAsync(invoiceId, context);
            return r;

        }

        public static async Task<bool> MarcarDocImpresoAsync(string idDocumento, DapperContext context)
        {
            Merlin_MovimientoDocumentosFacturacion_Enc ret = new Merlin_MovimientoDocumentosFacturacion_Enc();
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                try
                {
                    string cmd = @"select StrIdDocumento , BitEstadoImpreso , IntNumeroCopias
    from Merlin_MovimientoDocumentosFacturacion_enc
    where StrIdDocumento like @StrIdDocumento ";

                    // Loads only the key, the printed flag and the copy count, since only the
                    // latter two are written back.
                    ret = (await dpCx.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(cmd, new { StrIdDocumento = idDocumento })).FirstOrDefault();
                    if (ret != null)
                    {
                        ret.BitEstadoImpreso = true;
                        // Each print adds one to the stored count, e.g. 2 becomes 3.
                        ret.IntNumeroCopias = ret.IntNumeroCopias + 1;

                        // Only the two listed fields are written, leaving the row's other columns
                        // untouched.
                        await dpCx.UpdateAsync(
                            entity: ret,
                            fields: ret.GetMemberNames(g => new { BitEstadoImpreso = g.BitEstadoImpreso, IntNumeroCopias = g.IntNumeroCopias }));
                    }
                    else
                        ret = new Merlin_MovimientoDocumentosFacturacion_Enc { BitEstadoImpreso = false };
                }

                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
            }
            // False when no row was found, true when the row was found and marked.
            return ret.BitEstadoImpreso;
        }
    }
}
