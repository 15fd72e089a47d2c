/*
 * Static lookups and small updates keyed by a document's string id, mostly against the header
 * table Merlin_MovimientoDocumentosFacturacion_Enc and its movement, tax and receivables tables.
 * Several methods first work out the movement origin (Factura, Contabilizacion or Pos) from the
 * document's module, then query the matching table family. Methods that do not receive an
 * EvvaRexEntities open their own context from Credentials and dispose it before returning. DocId
 * builds the fixed-width id string that the other lookups take.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using Labels = EvvaRex.Recursos.Lenguaje.Labels;
using Errores = EvvaRex.Recursos.Lenguaje.Errores;

namespace EvvaRex.Modelos.DataRepository
{
    public static partial class DocumentsRepository
    {
        public static async Task<OrigenDelMovimiento> DeterminarOrigen(string IdDoc)
        {
            using (var cx = Credentials.Db)
            {
                // A document with no header row yields 0, which is cast to Modules and passed to
                // the synchronous overload like any other module value.
                int mod = await cx.Merlin_MovimientoDocumentosFacturacion_Enc.AsNoTracking().Where(x => x.StrIdDocumento == IdDoc).Select(s => s.IntIdModulo).FirstOrDefaultAsync();
                return DeterminarOrigen((Modules)mod);
            }
        }

        public static IDetalleMovimiento IDetalleMovimientoGuardado(decimal IdTransaccion, OrigenDelMovimiento origen)
        {
            using (var cx = Credentials.DbNoDetectChanges)
            {
                IDetalleMovimiento output = null;
                // An id of 0 returns null without querying, and an origin outside the three cases
                // below also leaves output null.
                if (IdTransaccion != 0)
                {
                    switch (origen)
                    {
                        case OrigenDelMovimiento.Factura:
                            output = cx.Merlin_Movimientos.Where(x => x.NumIdTransaccion == IdTransaccion).FirstOrDefault();
                            break;
                        case OrigenDelMovimiento.Contabilizacion:
                            output = cx.Merlin_Movimientos_Novedades.Where(x => x.NumIdTransaccion == IdTransaccion).FirstOrDefault();
                            break;
                        case OrigenDelMovimiento.Pos:
                            output = cx.Merlin_Movimientos_Pedidos.Where(x => x.NumIdTransaccion == IdTransaccion).FirstOrDefault();
                            break;
                    }
                    return output;
                }
                return null;
            }
        }

        public static async Task<EstadoProceso> AsignarDocFacturaARemisionAsync(string IdDocumentoRemision, string IdDocumentoFactura)
        {
            EstadoProceso estado = new EstadoProceso();
            using (var cx = Credentials.Db)
            {
                var rm = await cx.Merlin_MovimientoDocumentosFacturacion_Enc.Include(i => i.Merlin_Movimientos_Novedades).Where(x => x.StrIdDocumento == IdDocumentoRemision).FirstOrDefaultAsync();
                if (rm != null)
                {
                    rm.StrIdDocumentoFactura = IdDocumentoFactura;
                    // Each changed column is flagged as modified so that SaveChangesAsync writes
                    // it, both on the header and on every linked novedad row.
                    cx.Entry(rm).Property("StrIdDocumentoFactura").IsModified = true;
                    foreach (var item in rm.Merlin_Movimientos_Novedades)
                    {
                        item.StrIdDocumentoCausacion = IdDocumentoFactura;
                        cx.Entry(item).Property("StrIdDocumentoCausacion").IsModified = true;
                    }
                    await cx.SaveChangesAsync();
                }
                else
                {
                    // With no matching header row nothing is saved, and the caller gets the
                    // inconsistency in the returned EstadoProceso instead.
                    estado.AddInconsistencia(Labels.ACOPIO_LiquidarTitulo, Errores.DESPACHOS_SoloSePuedeActualizarRemision, TipoInconsistencia.Icon);
                }
            }
            return estado;
        }

        public static DateTime[] GetFirstAndLastDocumentDates()
        {
            using (var context = Credentials.Db)
            {
                // Both slots are overwritten by the two aggregate queries below, so the
                // DateTime.Now values never reach the caller.
                DateTime[] dates = new DateTime[2] { DateTime.Now, DateTime.Now };
                DateTime firstDate = context.Merlin_MovimientoDocumentosFacturacion_Enc.Select(x => x.DatFechaDocumento).Cast<DateTime>().Min();
                DateTime LastDate = context.Merlin_MovimientoDocumentosFacturacion_Enc.Select(x => x.DatFechaDocumento).Cast<DateTime>().Max();
                dates[0] = firstDate;
                dates[1] = LastDate;
                return dates;
            }
        }

        public static async Task<DateTime[]> GetFirstAndLastDocumentDatesAsync()
        {
            using (var context = Credentials.Db)
            {
                DateTime[] dates = new DateTime[2] { DateTime.Now, DateTime.Now };
                // Same result as GetFirstAndLastDocumentDates, but the two queries run one after
                // the other with await on the shared context.
                DateTime firstDate = await context.Merlin_MovimientoDocumentosFacturacion_Enc.Select(x => x.DatFechaDocumento).Cast<DateTime>().MinAsync();
                DateTime LastDate = await context.Merlin_MovimientoDocumentosFacturacion_Enc.Select(x => x.DatFechaDocumento).Cast<DateTime>().MaxAsync();
                dates[0] = firstDate;
                dates[1] = LastDate;
                return dates;
            }
        }

        public static async Task<AsyncObservableCollection<Merlin_MovimientosCxC>> ExtractoDocumentoDetalladoItem(string IdDocumento, bool sync = false)
        {
            // Owns the context only for the duration of the call. The collection is fully
            // materialized inside, so it stays usable after disposal.
            using (var tmpContext = EvvaRex.Modelos.Transaccional.Credentials.DbNoDetectChanges)
            {
                return await ExtractoDocumentoDetalladoItem(IdDocumento, tmpContext, sync);
            }
        }

        public static async Task<AsyncObservableCollection<Merlin_MovimientosCxC>> ExtractoDocumentoDetalladoItem(string IdDocumento, EvvaRexEntities context, bool sync = false)
        {
            // Rows that cross against the document are preferred. Only when none exist (checked by
            // the extra Count query) does the lookup fall back to rows belonging to the document
            // itself.
            var Query = context.Merlin_MovimientosCxC.Where(x => x.StrIdDocumentoCruce == IdDocumento).AsNoTracking();

            if (Query.Count() == 0) Query = context.Merlin_MovimientosCxC.Where(x => x.StrIdDocumento == IdDocumento).AsNoTracking();
            List<Merlin_MovimientosCxC> datos;
            // When sync is true the list loads through ToListAsync, and otherwise through the
            // blocking ToList.
            if (sync)
                datos = await Query.ToListAsync();
            else
                datos = Query.ToList();

            if (datos != null)
                return new AsyncObservableCollection<Merlin_MovimientosCxC>(datos);
            else
                return new AsyncObservableCollection<Merlin_MovimientosCxC>();
        }

        /// <summary>
        /// Returns true only when the document exists and its numeric IntIdDocumento equals the
        /// company parameter StrDummieDoc. A null id, an unknown id or a missing parameter all give
        /// false.
        /// </summary>
        public static bool DocEsDummie(string doc, EvvaRexEntities context)
        {
            if (doc == null)
                return false;
            using (DbConnection cxDapper = Credentials.DapperCxFromEfFactory(context))
            {
                // The nolock hint lets the read proceed without waiting on locks held by other
                // transactions.
                var sql = $@"select IntIdDocumento
                    from Merlin_MovimientoDocumentosFacturacion_Enc with (nolock)
                    where StrIdDocumento = @StrIdDocumento ";

                int docDB = cxDapper.Query<int>(sql, new { StrIdDocumento = doc }).FirstOrDefault();

                // Dapper's FirstOrDefault on int gives 0 when no row matches, so 0 is treated as
                // "document not found".
                if (docDB == 0)
                    return false;

                var IdDummieDoc = ParametrosEmpresa.ParametroEmpresaToInt("StrDummieDoc");

                if (IdDummieDoc.HasValue && IdDummieDoc.Value == docDB)
                    return true; //el documento que estoy manipulando es un dummie documento y no afectan los aplicados

                return false;//si no existe el iddummiedoc en la empresa, cualquier doc va sumar el aplicado
            }
        }

        public static async Task<EvvaRex_vw_DocumentSettingsCartera> GetDocumentSettingsAsync(string IdDocument)
        {
            using (var cx = Credentials.DbNoDetectChanges)
            {
                EvvaRex_vw_DocumentSettingsCartera DocSettings = await cx.EvvaRex_vw_DocumentSettingsCartera.Where(x => x.StrIdDocumento == IdDocument).FirstOrDefaultAsync();
                return DocSettings;
            }
        }

        public static async Task<DateTime?> FechaDocAsync(string IdDocumento, EvvaRexEntities context)
        {
            using (var cx = Credentials.Db)
            {
                return await cx.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == IdDocumento).Select(s => s.DatFechaDocumento).FirstOrDefaultAsync();
            }
        }

        public static async Task<List<string>> DocumentosAfectadosAnular(string docId)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                List<string> DocsAfectados = await context.Merlin_Movimientos.Where(x => x.StrIdDocumento == docId).Select(s => s.StrIdDocumentoCruce).Distinct().ToListAsync();
                return DocsAfectados;
            }
        }

        public static async Task<bool> EstaAnuladoONoExiste(string idDocumento)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
                // Casting to bool? makes a missing row come back as null rather than false, which
                // the next check turns into true, treating a nonexistent document the same as a
                // voided one.
                bool? estado = await context.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == idDocumento).Select(s => (bool?)s.BitEstadoAnulado).FirstOrDefaultAsync();
                if (!estado.HasValue)
                    return true;
                return estado.Value;
            }
        }

        public static async Task<decimal> GetImpByDocTipoImp(string idDocumento, TipoDeImpuesto[] tipoImpuesto)
        {
            // The enum values are converted to ints so that Contains can be translated into a SQL
            // IN list against IntIdTipoImpuesto.
            List<int> listImp = tipoImpuesto.Cast<int>().ToList();
            using (var context = Credentials.DbNoDetectChanges)
            {
                decimal ValorImpuestos = 0;
                // Origin lookup opens its own context. An origin outside the three cases leaves
                // the result at 0.
                OrigenDelMovimiento origen = await DeterminarOrigen(idDocumento);
                switch (origen)
                {
                    case OrigenDelMovimiento.Factura:
                        // Tax lines whose concept has no tax type are excluded before the type
                        // filter, so the cast inside Contains never sees null.
                        ValorImpuestos = await context.Merlin_Movimientos_Impuestos.Where(x => x.StrIdDocumento == idDocumento && x.Merlin_ConceptosFacturacion_Impuesto.IntIdTipoImpuesto != null && listImp.Contains((int)x.Merlin_ConceptosFacturacion_Impuesto.IntIdTipoImpuesto)).SumAsync(s => s.NumValorImpuesto);
                        break;
                    case OrigenDelMovimiento.Contabilizacion:
                        ValorImpuestos = await context.Merlin_Movimientos_Novedades_Impuestos.Where(x => x.StrIdDocumento == idDocumento && x.Merlin_ConceptosFacturacion_Impuesto.IntIdTipoImpuesto != null && listImp.Contains((int)x.Merlin_ConceptosFacturacion_Impuesto.IntIdTipoImpuesto)).SumAsync(s => s.NumValorImpuesto);
                        break;
                    case OrigenDelMovimiento.Pos:
                        ValorImpuestos = await context.Merlin_Movimientos_Pedidos_Impuestos.Where(x => x.StrIdDocumento == idDocumento && x.Merlin_ConceptosFacturacion_Impuesto.IntIdTipoImpuesto != null && listImp.Contains((int)x.Merlin_ConceptosFacturacion_Impuesto.IntIdTipoImpuesto)).SumAsync(s => s.NumValorImpuesto);
                        break;
                }
                return ValorImpuestos;
            }
        }
        public static async Task<bool> ResetCompatibilidadCartera(string idDoc, CompatibilidadCartera compatibilidad)
        {
            using (var context = Credentials.Db)
            {
                var status = true;
                try
                {
                    // The {0} and {1} placeholders are sent as SQL parameters. A null id is
                    // replaced by an empty string. The affected row count is not checked, so an id
                    // that matches nothing still returns true.
                    await context.Database.ExecuteSqlCommandAsync("update Merlin_MovimientoDocumentosFacturacion_Enc set CompatibilidadCartera = {0} where StrIdDocumento = {1}", (int)compatibilidad, idDoc ?? string.Empty);
                }
                catch (Exception)
                {
                    // Any exception from the update is swallowed and reported only as false.
                    status = false;
                }
                return status;
            }
        }

        /// <summary>
        /// Builds a fixed-width id by concatenating three padded parts: the company as 3 digits,
        /// the trimmed prefix as 5 characters and the number as 17 digits. For example, IdEmpresa
        /// 7, PrefijoDoc "FV" and NumDoc 123 give "007" + "000FV" + "00000000000000123", a
        /// 25-character id. PadLeft never truncates, so longer parts lengthen the id.
        /// </summary>
        public static string DocId(int IdEmpresa, string PrefijoDoc, decimal NumDoc)
        {
            return IdEmpresa.ToString().PadLeft(3, '0') + PrefijoDoc.Trim().PadLeft(5, '0') + NumDoc.ToString("G0").PadLeft(17, '0');
        }
    }
}
