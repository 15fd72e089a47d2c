/*
 * Header rules of the document engine for dates, currency, exchange rate, the tax-included flag
 * and the AjusteAlPeso detail line, plus lookups used around them. Most methods take an
 * EngineDocument and read its Header together with the linked Merlin_Modulos and Merlin_Contratos
 * records. They write the derived fields back to the header and record validation failures in
 * Header.EstadoValidar. FechaDocumento fills in the date, resolves its cycle through
 * ObtenerCicloAsync and computes the due date. ActualizarTRM sets the rate and then calls
 * AjustarValorMonedaLocal to recompute the detail lines. Direct queries and writes here run on
 * clones of the caller's DapperContext, each disposed by a using block or a finally.
 */
using AutoMapper;
using NReco.PivotData;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Contabilidad;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.MediosDePago;
using EvvaRex.BussinessObjects.Printing;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using static NReco.PivotData.PivotData;
using System.Runtime.ExceptionServices;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.BussinessObjects.DataRepository;
using Transaccional = EvvaRex.Modelos.Shared.Transaccional;


namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {

        /// <summary>
        /// Keeps the detail line whose concept is the IdItemAjusteAlPeso parameter in step with
        /// ValorAjusteAlPeso: it first records errors, then adds that line or updates its quantity.
        /// </summary>
        public async static Task ProcesarAjusteAlPesoAsync(EngineDocument doc)
        {
            using( DapperContext dpCx = doc.Context.Clone() )
            {
                // A non-zero ValorAjusteAlPeso records CONTABILIDAD_ItemAjusteAlPesoNoAsignado
                // whenever IntIdModulo is not 1998; a zero or null value records nothing.
                doc.Header.EstadoValidar.HandleError(
                    !doc.Header.ValorAjusteAlPeso.IsZeroOrNull() && doc.Header.IntIdModulo != 1998,    // Modulo anticipos
                    Errors.CONTABILIDAD_ItemAjusteAlPesoNoAsignado
                    );

                // Null when the parameter is not configured; a non-zero value then records
                // GENERAL_ModuloNoAplicaAjusteAlPeso and the detail is left untouched.
                decimal? idItemAjuste = await Cache.GetParmAsync<decimal?>("IdItemAjusteAlPeso", dpCx);

                doc.Header.EstadoValidar.HandleError(
                    !doc.Header.ValorAjusteAlPeso.IsZeroOrNull() && !idItemAjuste.HasValue,
                    Errors.GENERAL_ModuloNoAplicaAjusteAlPeso
                );
                
                var item = doc.Detail == null ? null : doc.Detail?.FirstOrDefault(x => x.NumIdConcepto == idItemAjuste);

                // ValorAjusteAlPeso only has to be non-null here, so a zero value still adds or
                // updates the line. HasError also sees a GENERAL_ModuloNoAplicaAjusteAlPeso error
                // recorded before this method ran.
                if (
                    doc.Detail != null 
                    && idItemAjuste.HasValue 
                    && doc.Header.ValorAjusteAlPeso.HasValue
                    && !doc.Header.EstadoValidar.HasError(Errors.GENERAL_ModuloNoAplicaAjusteAlPeso)
                    )
                {

                    // With no line for that concept yet, a base item is created for it; otherwise
                    // the quantity of the first matching line is refreshed.
                    if(item == null)
                    {
                        await DetFuncs.AddBaseItemAsync(doc, idItemAjuste.Value, true);
                    }
                    else
                    {
                        await DetFuncs.UpdateItemAsync(doc, item.NumIdTransaccion, UpType.Quantity);
                    }

                }

            }
        }

        public async static Task<List<EvvaRex_FACE_EventosPorDocumento>> GetEventosPorDocumentoAsync(string idDocumentoBase, DapperContext context)
        {
            using ( var dpCx = context.Clone() )
            {
                // The literal _SplitPoint_ column marks where the event columns end and the
                // send-queue columns begin for splitOn. Because of the left join, an event with
                // several queue rows comes back once per row, and events without any queue row are
                // still returned.
                string cmd = @"select ev.*, '_' as _SplitPoint_ , q.* 
    from EvvaRex_FACE_EventosPorDocumento as ev 
        left outer join EvvaRex_FACE_SendQueue as q on ev.StrIdDocumento = q.StrIdDocumento 
    where ev.StrIdDocumentoBase = @IdDocBase 
";

                return (await dpCx.QueryAsync<EvvaRex_FACE_EventosPorDocumento>(
                    cmd,
                    types: new[] { typeof(EvvaRex_FACE_EventosPorDocumento), typeof(EvvaRex_FACE_SendQueue) },
                    map: (obs) =>
                    {
                        var evento = (EvvaRex_FACE_EventosPorDocumento)obs[0];
                        // The queue part of each row is attached to the event, so callers reach it
                        // through EvvaRex_FACE_SendQueue.
                        evento.EvvaRex_FACE_SendQueue = (EvvaRex_FACE_SendQueue)obs[1];
                        return evento;
                    },
                    new { IdDocBase = idDocumentoBase },
                    splitOn: "_SplitPoint_")
                    ).ToList();

            }
        }

        public async static Task ModificarFechaAsync(EngineDocument doc, DateTime nuevaFecha)
        {
            LockInpc(doc);
            doc.Header.DatFechaDocumento = nuevaFecha;

            // ValidateEnc receives the changed property name, so the configured behavior can run
            // the rules for that field.
            await doc.Config.Behavior.ValidateEnc(doc.Header, doc, nameof(doc.Header.DatFechaDocumento));

            UnLockInpc(doc);
        }
        public async static Task FechaDocumento(EngineDocument doc)
        {
            // A document without a date takes the time returned by the server.
            doc.Header.DatFechaDocumento = doc.Header.DatFechaDocumento ?? await SrvFuncs.NowOnServerAsync(doc.Context);

            // NumIdCiclo receives the cycle key returned by ObtenerCicloAsync (year*100+month),
            // not the cycle row's id.
            doc.Header.NumIdCiclo = await ObtenerCicloAsync(doc.Header.DatFechaDocumento.Value, doc.Context);

            int diasVencimiento = 0;

            // An explicit PlazoPago wins. When it is 0, modules with BitAplicaCompras use the
            // contract's supplier term, with null counted as 0, and other modules use the customer
            // term. Example: PlazoPago 0, a non-purchase module and IntPlazoPagodias 30 put the
            // due date 30 days after the document date.
            diasVencimiento = doc.Header.PlazoPago == 0 ? doc.Header.Merlin_Modulos.BitAplicaCompras ? doc.Header.Merlin_Contratos.IntPlazoPagodiasProv.GetValueOrDefault() : doc.Header.Merlin_Contratos.IntPlazoPagodias : doc.Header.PlazoPago;

            doc.Header.DatFechaVencimiento = doc.Header.DatFechaDocumento.Value.AddDays(diasVencimiento);

            // A negative term would put the due date before the document date, so the due date is
            // clamped to the document date.
            doc.Header.DatFechaVencimiento = doc.Header.DatFechaVencimiento < doc.Header.DatFechaDocumento ? doc.Header.DatFechaDocumento : doc.Header.DatFechaVencimiento;

            doc.Header.EstadoValidar.HandleError(doc.Header.DatFechaDocumento.TruncTime() > doc.Header.DatFechaVencimiento.TruncTime(), Errors.DOCUMENTOS_FechaVencimientoDebeSerMayorFecahDoc);

            // Both fields are queued so that the header refresh and update include them.
            doc.AddToRefreshAndUpdateHeaderList(nameof(doc.Header.DatFechaVencimiento));
            doc.AddToRefreshAndUpdateHeaderList(nameof(doc.Header.DatFechaDocumento));
        }


        /// <summary>
        /// Obtiene el ciclo a partir de una fecha
        /// </summary>
        public async static Task<decimal> ObtenerCicloAsync(DateTime fecha, DapperContext context)
        {

            var ciclo = await Cache.GetAsync<Merlin_Ciclos>(fecha.ToANSI(true), context);

            // A failed insert (for example another session inserting the same cycle first) clears
            // the cache and reads the cycle again; when it is still missing the error is thrown.
            while (ciclo == null)
            {
                try
                {
                    if (ciclo == null)// Le ganó la concurrencia
                    {
                        Cache.CleanCache(context);

                        // A new cycle covers the whole calendar month of fecha. NumClaveCiclo is
                        // the yyyyMM text read as a number, that is year*100+month.
                        // DatFechaFacturacion falls on the month's last day, DatFechaDesde on its
                        // first, and DatFechaHasta at the end of the last day.
                        ciclo = new()
                        {
                            NumClaveCiclo = Convert.ToDecimal(fecha.ToString("yyyyMM")),
                            DatFechaFacturacion = new DateTime(fecha.Year, fecha.Month, DateTime.DaysInMonth(fecha.Year, fecha.Month)),
                            DatFechaDesde = fecha.FirstMonthDay(),
                            DatFechaHasta = fecha.LastMonthDay().JustBeforeNextDay(),
                            DatFechaCrea = await SrvFuncs.NowOnServerAsync(context),
                            TipUsuarioCrea = context.UserName,
                        };


                        using ( var dpCx = context.Clone() )
                        {
                            // The id produced by the insert is stored on the object, and break
                            // leaves the loop.
                            ciclo.NumIdCiclo= await dpCx.InsertAsync(ciclo);
                            break;
                        }

                    }
                }
                catch
                {
                    Cache.CleanCache(context);

                    ciclo = await Cache.GetAsync<Merlin_Ciclos>(fecha.ToANSI(true), context);
                    if (ciclo == null) throw;
                }
            }

            return ciclo.NumClaveCiclo ;
        }

        public static void FechaVencimiento(EngineDocument doc)
        {
            // When the due date is exactly midnight of the document's day, it takes the document
            // date with its time of day, so a same-day due date does not fall before the document
            // itself.
            doc.Header.DatFechaVencimiento = doc.Header.DatFechaDocumento.TruncTime() == doc.Header.DatFechaVencimiento ? doc.Header.DatFechaDocumento : doc.Header.DatFechaVencimiento;
            doc.Header.EstadoValidar.HandleError(
                doc.Header.DatFechaDocumento.TruncTime() > doc.Header.DatFechaVencimiento
                , Errors.DOCUMENTOS_FechaVencimientoDebeSerMayorFecahDoc
                );
        }

        public async static Task<Merlin_parametrosempresa_Fechas> GetFechaByDateAsync(DateTime fecha, DapperContext context)
        {
            using (var dPcx = context.Clone())
            {
                var query = @"select *
                from Merlin_parametrosempresa_Fechas
                where DatFecha = @DatFecha ";

                Merlin_parametrosempresa_Fechas oFecha = (await dPcx.QueryAsync<Merlin_parametrosempresa_Fechas>(
                    query
                    , new { DatFecha = fecha.ToANSI(true) }
                    )).FirstOrDefault();

                // A missing day row is created on demand, so callers get a record for any date.
                if (oFecha == null)
                    oFecha = await CreateFechaByDateAsync(fecha, context);
                return oFecha;
            }
        }

        public async static Task<Merlin_parametrosempresa_Fechas> CreateFechaByDateAsync(DateTime fecha, DapperContext context)
        {
            using (var dPcx = context.Clone())
            {
                // The stored DatFecha has no time part, while the lookup uses fecha as given.
                DateTime justDate = fecha.TruncTime();
                var query = @"select *
                from Merlin_parametrosempresa_Fechas
                where DatFecha = @DatFecha ";

                // The lookup is repeated so that a direct call returns an existing row instead of
                // inserting another.
                Merlin_parametrosempresa_Fechas oFecha = (await dPcx.QueryAsync<Merlin_parametrosempresa_Fechas>(
                    query
                    , new { DatFecha = fecha.ToANSI(true) }
                    )).FirstOrDefault();

                if (oFecha == null)
                {
                    // A new day starts open: not closed, and with no closing date or user.
                    oFecha = new Merlin_parametrosempresa_Fechas
                    {
                        DatFecha = justDate,
                        BitCerrado = false,
                        DatFechaCierre = null,
                        StrUsuarioCierra = null,
                    };
                    // The method returns the object built above; the insert result is not read
                    // back into it.
                    await dPcx.InsertAsync(oFecha);
                }

                return oFecha;
            }
        }

        public async static Task<DateTime> GetFechaDocByDocIdAsync(string idDoc, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                // Only the date column is read, without locks; an unknown document or a null date
                // yields default(DateTime).
                return (await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(s => s.DatFechaDocumento)
                    .WithNoLock()
                    .Where(x => x.StrIdDocumento == idDoc).FirstOrDefaultAsync())?.DatFechaDocumento ?? default;
            }
        }

        public async static Task UpdateFechaAsync(IValidable vld, string idDoc, DateTime newDate, DapperContext context, bool force = false)
        {
            using (var dpCx = context.Clone())
            {

                var doc = await EngineFuncs.LoadDocument(idDoc, default(ModoProcesamiento), dpCx);

                // AuthorizeAsync runs before force is checked, so it is evaluated even when force
                // is true. A document that fails to load skips the update.
                if (doc != null && (await vld.AuthorizeAsync(SecurityFlags.Ejecutar | SecurityFlags.Editar, AuthorizeMode.Normal, dpCx) || force))
                {
                    doc.Header.DatFechaDocumento = newDate;

                    // The due date is adjusted to the new date before saving. Any validation error
                    // this records stays on the loaded document and does not stop the update.
                    EngineFuncs.FechaVencimiento(doc);

                    // Only the two date columns are written; the rest of the header row is
                    // unchanged.
                    await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(g => new { g.DatFechaDocumento, g.DatFechaVencimiento }));

                }
            }
        }

        public async static Task Moneda(EngineDocument doc)
        {
            // Because ?? binds tighter than ?:, the company currency from InfoEmpresa (cache key
            // 0) only backs up IntIdMonedaProv on non-Venta modules. A Venta module always takes
            // the contract's IntIdMoneda.
            doc.Header.IntIdmoneda = doc.Header.Merlin_Modulos.DocMgr_TipoConceptoTransaccional == "Venta" ? doc.Header.Merlin_Contratos.IntIdMoneda : doc.Header.Merlin_Contratos.IntIdMonedaProv ?? (await Cache.GetAsync<InfoEmpresa>(0, doc.Context)).IntIdMoneda;

            // Electronic documents also validate the tags of the chosen currency and merge those
            // results into EstadoValidar.
            if (await doc.EsDocElectronicoAsync())
            {
                var moneda = new Merlin_Monedas { IntIdMoneda = doc.Header.IntIdmoneda };
                doc.Header.EstadoValidar.JoinSimple(
                    await moneda.ValidarEtiquetas(doc.Context, null, doc.Header.EstadoValidar)
                    );
            }
        }

        public async static Task ModificarMonedaAsync(EngineDocument doc, int idMoneda)
        {
            LockInpc(doc);
            doc.Header.IntIdmoneda = idMoneda;

            // Follows the same pattern as ModificarFechaAsync for IntIdmoneda, except that the
            // document itself is passed as the first argument.
            await doc.Config.Behavior.ValidateEnc(doc, doc, nameof(doc.Header.IntIdmoneda));

            UnLockInpc(doc);
        }

        public static void AsignarIndicadorImpuestosIncluidos(EngineDocument doc)
        {
            // Imported documents always end with the flag set to false.
            if (doc.Header.Importado)
            {
                doc.Header.ForzarImpuestosIncluidosCompras = false;
            }
            else
            {
                // Otherwise a value already set is kept. When it is null, purchase modules copy
                // the contract's BitProveedorFacturaImpuestosIncluidos and other modules leave it
                // null.
                doc.Header.ForzarImpuestosIncluidosCompras = doc.Header.ForzarImpuestosIncluidosCompras ?? (doc.Header.Merlin_Modulos.BitAplicaCompras ? doc.Header.Merlin_Contratos.BitProveedorFacturaImpuestosIncluidos : null);
            }
        }

        public async static Task ActualizarIndicadorImpuestosIncluidos(EngineDocument doc)
        {
            using (var dpCx = doc.Context.Clone())
            {
                // The document's choice is written back to the contract when it differs, with null
                // taken as false; only that column is updated.
                if (doc.Header.Merlin_Contratos.BitProveedorFacturaImpuestosIncluidos != doc.Header.ForzarImpuestosIncluidosCompras.GetValueOrDefault())
                {
                    doc.Header.Merlin_Contratos.BitProveedorFacturaImpuestosIncluidos = doc.Header.ForzarImpuestosIncluidosCompras.GetValueOrDefault();
                    await dpCx.UpdateAsync(doc.Header.Merlin_Contratos, doc.Header.Merlin_Contratos.GetMemberNames(g => g.BitProveedorFacturaImpuestosIncluidos));
                }
            }
        }

        public async static Task ActualizarTRM(EngineDocument doc)
        {
            // A document in the local currency gets a rate of 1. Otherwise the rate for
            // IntIdmoneda on DatFechaDocumento is fetched when none is set yet, or when the date
            // or the currency was the last property changed; any other change keeps the current
            // rate. A date with no rate gives 0.
            doc.Header.NumValorTrm = doc.Header.IntIdmoneda == doc.Header.IntIdMonedaLocal ? 1 : (doc.Header.NumValorTrm == 0 || doc.Header.LastPropertyChangedName == nameof(doc.Header.DatFechaDocumento) || doc.Header.LastPropertyChangedName == nameof(doc.Header.IntIdmoneda)) ? ((await MonedaFuncs.GetTrmByDateAsync(doc.Header.IntIdmoneda, doc.Header.DatFechaDocumento.Value, doc.Context))?.NumValorTrm ?? 0) : doc.Header.NumValorTrm;
            doc.AddToRefreshAndUpdateHeaderList(nameof(doc.Header.NumValorTrm));

            // A zero rate records GENERAL_NoSePudoAsignarTRM with the document date as its
            // argument.
            doc.Header.EstadoValidar.HandleError(doc.Header.NumValorTrm == 0, Errors.GENERAL_NoSePudoAsignarTRM, new object[] { doc.Header.DatFechaDocumento }, default, null, true);

            await AjustarValorMonedaLocal(doc);
        }

        public async static Task AjustarValorMonedaLocal(EngineDocument doc)
        {
            // Nothing is recomputed for a rate of 1 or less, so local-currency documents keep
            // their line values.
            if (doc.Header.NumValorTrm > Decimal.One && doc.Detail != null)
            {
                DapperContext dpCx = doc.Context.Clone();

                try
                {
                    // Ocupado and the lock are held while the lines are rewritten, and each line
                    // is persisted as soon as it changes.
                    doc.Ocupado = true;
                    LockInpc(doc);
                    foreach (var item in doc.Detail)
                    {
                        // Example: NumValorMonedaTrans 4,000,000 with NumValorTrm 4,000 gives
                        // NumValorFacturacion 1,000.
                        item.NumValorFacturacion = item.NumValorMonedaTrans / doc.Header.NumValorTrm;
                        await dpCx.UpdateAsync(item, item.GetMemberNames(g => g.NumValorFacturacion));
                    }

                    UnLockInpc(doc);
                    doc.Ocupado = false;

                    // Totals are summarized only after every line has its new value.
                    DetFuncs.SumarizarMonedaExtranjera(doc);
                }
                finally
                {
                    dpCx?.Dispose();
                }
            }
        }
    }
}
