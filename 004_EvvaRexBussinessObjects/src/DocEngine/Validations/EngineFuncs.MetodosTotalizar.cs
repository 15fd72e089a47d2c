/*
 * Helpers of the document engine for totalling documents and refreshing bound header fields.
 * TotalizarDocumento picks one totalling method from the document's module and control mode, then
 * runs it over a TotalizarState passed by reference, so every step writes into the same
 * EngineTotals. The standard method sums items, freight, deductions, retentions and taxes before
 * combining them into the grand total and the cash value. The header refresh methods raise change
 * notifications for queued field names and then empty the queue. Other helpers attach production
 * lines to a movement, look up the POS third party of the machine's station and build the SQL that
 * sums tax bases per document.
 */
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Salud;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        // State handed by reference to the steps of the header refresh, the totalling and the
        // tax-base query.
        private struct RefreshFieldsState
        {
            public EngineDocument doc;
            /// <summary>
            /// Extra field names to notify; a null value is replaced by an empty list, and the
            /// caller sees that through the ref parameter.
            /// </summary>
            public List<string> fields;
        }

        private struct TotalizarState
        {
            public InfoTotalizar infoTot;
            public EngineTotals totals;
            /// <summary>
            /// When true, freight lines are totalled apart into Fletes and left out of the item
            /// totals.
            /// </summary>
            public bool totalizarFletes;
        }

        private struct BaseImpuestosQueryState
        {
            public string tablaMovimientos;
            public string tablaImpuestos;
            /// <summary>
            /// Must hold a complete WHERE clause over the aliases Mi, I, TI and enc, because each
            /// branch of the query appends AND conditions right after it.
            /// </summary>
            public string bulkWhere;
        }

        /// <summary>
        /// Replaces the movement's production collection with a new one on every call, filled with
        /// the detail rows whose trimmed IdProduccion equals the movement's. tmpMov must be a
        /// Merlin_Movimientos, or the cast throws.
        /// </summary>
        internal static void AsignarProduccion<TMov, TImp>(MovimientoBase tmpMov, List<Merlin_Movimientos_Produccion> detail)
            where TImp : IImpuestos
        {
            var produccion = detail.Where(x => x.IdProduccion.Trim() == ((Merlin_Movimientos)tmpMov).IdProduccion).ToList();
            ((Merlin_Movimientos)tmpMov).Merlin_Movimientos_Produccion = new ObservableCollection<Merlin_Movimientos_Produccion>();
            foreach (var item in produccion)
            {
                ((Merlin_Movimientos)tmpMov).Merlin_Movimientos_Produccion.Add(item);
            }
        }

        /// <summary>
        /// Saves the suppression flag and clears it so the notifications are actually handled, then
        /// puts the saved value back once the queue is drained.
        /// </summary>
        private static void RefrescarCamposHeader(ref RefreshFieldsState state)
        {
            var dontHandleOnPropertyChanged = state.doc.Header.DontHandleOnPropertyChanged;
            state.doc.Header.DontHandleOnPropertyChanged = false;
            state.fields = state.fields ?? new List<string>();
            state.doc.FieldsToRefreshHeader.AddRange(state.fields);
            state.doc.FieldsToRefreshHeader.Add("EstadoValidar");
            // Iterates over a snapshot so entries can be removed during the loop. A duplicated
            // name is raised once per copy, and each pass removes one copy, so the queue ends
            // empty of everything it held before the loop.
            foreach (var fld in state.doc.FieldsToRefreshHeader.ToList())
            {
                state.doc.Header.OnPropertyChanged(fld);
                state.doc.FieldsToRefreshHeader.Remove(fld);
            }
            state.doc.Header.DontHandleOnPropertyChanged = dontHandleOnPropertyChanged;
        }

        /// <summary>
        /// Same queue-and-notify routine as RefrescarCamposHeader, run on the auxiliary orders
        /// header. When that header is null, nothing happens and fields is left as given.
        /// </summary>
        private static void RefrescarCamposHeaderAuxPedidos(ref RefreshFieldsState state)
        {
            if (state.doc.HeaderAuxPedidos != null)
            {
                var dontHandleOnPropertyChanged = state.doc.HeaderAuxPedidos.DontHandleOnPropertyChanged;
                state.doc.HeaderAuxPedidos.DontHandleOnPropertyChanged = false;
                state.fields = state.fields ?? new List<string>();
                state.doc.HeaderAuxPedidos.FieldsToRefresh.AddRange(state.fields);
                state.doc.HeaderAuxPedidos.FieldsToRefresh.Add("EstadoValidar");
                foreach (var fld in state.doc.HeaderAuxPedidos.FieldsToRefresh.ToList())
                {
                    state.doc.HeaderAuxPedidos.OnPropertyChanged(fld);
                    state.doc.HeaderAuxPedidos.FieldsToRefresh.Remove(fld);
                }
                state.doc.HeaderAuxPedidos.DontHandleOnPropertyChanged = dontHandleOnPropertyChanged;
            }
        }

        /// <summary>
        /// Finds the station cached under the connection's machine name and returns its POS
        /// third-party id, or 0 when no station is found.
        /// </summary>
        internal static async Task<decimal> ObtenerTerceroPosEstacion(DapperContext cx)
        {
            var estacion = await CacheInfo.Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(cx.MachineName, cx, false);
            return estacion?.NumIdTercero_POS ?? 0;
        }

        /// <summary>
        /// Totals one document from its summarised lines by the method its module and control mode
        /// ask for; the result goes into totals when given, else into a new EngineTotals.
        /// </summary>
        internal static EngineTotals TotalizarDocumento(InfoTotalizar info, bool totalizarFletes, EngineTotals totals)
        {
            // A totals object passed in is filled in place and returned. Fields that the chosen
            // method does not set keep their earlier values.
            var state = new TotalizarState { infoTot = info, totalizarFletes = totalizarFletes, totals = totals ?? new EngineTotals() };
            switch (ObtenerMetodoTotalizar(ref state))
            {
                case MetodoTotalizar.CruceDeCuentas: TotalizarCruceDeCuentas(ref state); break;
                case MetodoTotalizar.EgresosRecibos: TotalizarEgresosRecibos(ref state); break;
                case MetodoTotalizar.CajasBancos: TotalizarCajasBancos(ref state); break;
                default: TotalizarEstandar(ref state); break;
            }
            return state.totals;
        }

        // Items are gross of commercial discount, so the discount is taken off again; freight,
        // taxes and other movements add, deductions and withholdings subtract.
        private static void CalcularTotalGeneral(EngineTotals t)
        {
            // Example: items 1000 (gross, including a discount of 100), freight 50, taxes 171,
            // deductions 20, retentions 25, others 0 gives 1000 - 100 + 50 + 171 - 20 - 25 = 1076.
            // None of this file's steps set ValorOtrosDescuentos, so it keeps whatever the totals
            // object already held.
            t.ValorTotal = t.ValorItems - t.ValorDescuentosComerciales + t.Fletes + t.ValorImpuestos + t.ValorOtrosMovimientos
                - t.ValorDeducciones - t.ValorRetenciones - t.ValorOtrosDescuentos;
        }

        private static void TotalizarCruceDeCuentas(ref TotalizarState state)
        {
            state.totals.TotalDebito = state.infoTot.Detalle.Where(x => x.StrIdCr_Db == "D").Sum(s => s.NumValor);
            state.totals.TotalCredito = state.infoTot.Detalle.Where(x => x.StrIdCr_Db == "C").Sum(s => s.NumValor);
            // The total is the absolute gap between the two sides: debits 100 and credits 130 give
            // 30, and so do debits 130 and credits 100.
            state.totals.ValorTotal = Math.Abs((state.totals.TotalDebito - state.totals.TotalCredito));
            state.totals.PorcentajeDescuentoPiePagina = state.infoTot.PorcentajeDescuentoPiePagina;
        }

        private static void TotalizarEstandar(ref TotalizarState state)
        {
            // All the components must be summed before CalcularTotalGeneral combines them. The
            // cash step runs last and does not change ValorTotal.
            TotalizarItems(ref state);
            TotalizarFletes(ref state);
            TotalizarDeducciones(ref state);
            TotalizarRetenciones(ref state);
            TotalizarImpuestos(ref state);
            state.totals.BaseImpuestos = state.infoTot.BaseImpuestos;
            state.totals.ValorOtrosMovimientos = state.infoTot.OtrosMovimientos;
            CalcularTotalGeneral(state.totals);
            state.totals.PorcentajeDescuentoPiePagina = state.infoTot.PorcentajeDescuentoPiePagina;
            TotalizarCaja(ref state);
        }

        private static void TotalizarCaja(ref TotalizarState state)
        {
            // Both the cash lines and the cash nature are needed. Otherwise ValorCaja becomes 0,
            // and the cash debit and credit totals are left untouched.
            if (state.infoTot.DetalleCaja != null && state.infoTot.NaturalezaCaja != null)
            {
                var valorCr = state.infoTot.DetalleCaja.Where(x => x.StrIdCr_Db == "C").Sum(s => s.NumValor);
                var valorDb = state.infoTot.DetalleCaja.Where(x => x.StrIdCr_Db == "D").Sum(s => s.NumValor);
                state.totals.TotalDebitoCaja = valorDb;
                state.totals.TotalCreditoCaja = valorCr;
                // Nature "C" gives credits minus debits, and any other nature gives debits minus
                // credits. For example, credits 500 and debits 200 give 300 under "C" and -300
                // otherwise.
                state.totals.ValorCaja = state.infoTot.NaturalezaCaja == "C" ? valorCr - valorDb : valorDb - valorCr;
            }
            else state.totals.ValorCaja = 0;
        }

        private static void TotalizarItems(ref TotalizarState state)
        {
            // Retention lines and lines of special type DESCUENTOS are always excluded here. Freight lines
            // are excluded only when freight is totalled apart, so they are never counted twice.
            var infotototaldetalle = state.totalizarFletes ? state.infoTot.Detalle.Where(y => y.BitEsretencion == false && y.IntTipoEspecialItem != (int)TipoEspecialItem.DESCUENTOS && !y.BitEsFlete).ToList() : state.infoTot.Detalle.Where(y => y.BitEsretencion == false && y.IntTipoEspecialItem != (int)TipoEspecialItem.DESCUENTOS).ToList();
            state.totals.CostoTotal = infotototaldetalle.Sum(s => s.NumCostoTotal);
            state.totals.Cantidad = infotototaldetalle.Sum(s => s.NumCantidad);
            state.totals.ValorDescuentosComerciales = infotototaldetalle.Sum(s => s.NumValorDescuentoComercial);
            // NumValor is taken as net of the commercial discount, so the discount is added back.
            // A line worth 90 after a discount of 10 yields ValorItems 100, and
            // CalcularTotalGeneral takes the 10 off again.
            state.totals.ValorItems = infotototaldetalle.Sum(s => s.NumValor) + state.totals.ValorDescuentosComerciales;
        }

        private static void TotalizarFletes(ref TotalizarState state)
        {
            // With freight not totalled apart, Fletes is 0 and the freight lines stay in the item
            // totals instead.
            var infoTotDetalle = state.totalizarFletes ? state.infoTot.Detalle.Where(y => y.BitEsFlete).ToList() : new List<InfoTotalizarDetallado>();
            state.totals.Fletes = infoTotDetalle.Sum(s => s.NumValor);
        }

        private static void TotalizarDeducciones(ref TotalizarState state)
        {
            // Non-retention lines of special type DESCUENTOS count as deductions; TotalizarItems excludes
            // the same lines, so the two sets never overlap.
            var infoTotDetalle = state.infoTot.Detalle.Where(y => y.BitEsretencion == false && y.IntTipoEspecialItem == (int)TipoEspecialItem.DESCUENTOS).ToList();
            state.totals.ValorDeducciones = infoTotDetalle.Sum(s => s.NumValor);
        }

        private static void TotalizarRetenciones(ref TotalizarState state)
        {
            // Retention lines of every special type are counted here, including DESCUENTOS.
            // TotalizarDeducciones skips retentions, so no line falls in both sums.
            var infoTotDetalle = state.infoTot.Detalle.Where(y => y.BitEsretencion == true).ToList();
            state.totals.ValorRetenciones = infoTotDetalle.Sum(s => s.NumValor);
        }

        private static void TotalizarImpuestos(ref TotalizarState state)
        {
            // Unlike the other steps, taxes are summed over every line, including retention,
            // freight and DESCUENTOS lines.
            state.totals.ValorImpuestos = state.infoTot.Detalle.Sum(s => s.NumValorImpuesto);
        }

        private static void TotalizarEgresosRecibos(ref TotalizarState state)
        {
            // In this mode, DESCUENTOS lines are reported as commercial discounts, not deductions.
            // They are then added to the total, together with retentions, as stored.
            state.totals.ValorDescuentosComerciales = state.infoTot.Detalle.Where(x => x.IntTipoEspecialItem == (int)TipoEspecialItem.DESCUENTOS).Sum(s => s.NumValor);
            state.totals.ValorRetenciones = state.infoTot.Detalle.Where(x => x.BitEsretencion).Sum(s => s.NumValor);
            state.totals.ValorItems = state.infoTot.Detalle.Where(x => x.IntTipoEspecialItem != (int)TipoEspecialItem.DESCUENTOS && !x.BitEsretencion).Sum(s => s.NumValor);
            state.totals.ValorImpuestos = state.infoTot.Detalle.Sum(s => s.NumValorImpuesto);
            state.totals.ValorTotal = state.totals.ValorItems + state.totals.ValorImpuestos + state.totals.ValorRetenciones + state.totals.ValorDescuentosComerciales;
        }

        /// <summary>
        /// Sums of lines marked "D" become TotalDebitoCaja, and sums of lines marked "C" become
        /// TotalCreditoCaja. ValorCaja is the "C" sum minus the "D" sum, and ValorTotal is the
        /// absolute "D" sum. Without cash lines, the totals stay as they were.
        /// </summary>
        private static void TotalizarCajasBancos(ref TotalizarState state)
        {
            if (state.infoTot.DetalleCaja != null)
            {
                var valorCr = state.infoTot.DetalleCaja.Where(x => x.StrIdCr_Db == "D").Sum(s => s.NumValor);
                var valorDb = state.infoTot.DetalleCaja.Where(x => x.StrIdCr_Db == "C").Sum(s => s.NumValor);
                state.totals.ValorCaja = valorDb - valorCr;
                state.totals.TotalDebitoCaja = valorCr;
                state.totals.TotalCreditoCaja = valorDb;
                state.totals.ValorTotal = Math.Abs(valorCr);
            }
        }

        /// <summary>
        /// The cross-accounts module takes precedence over the control mode. Any control mode other
        /// than the two listed falls back to the standard method.
        /// </summary>
        private static MetodoTotalizar ObtenerMetodoTotalizar(ref TotalizarState state)
        {
            if (state.infoTot.Modulo == Modules.CruceDeCuentas) return MetodoTotalizar.CruceDeCuentas;
            else
            {
                switch (state.infoTot.ModoControlDocumental)
                {
                    case ModoControlDocumental.EgresosRecibos:
                        return MetodoTotalizar.EgresosRecibos;
                    case ModoControlDocumental.CajasBancos:
                        return MetodoTotalizar.CajasBancos;
                }
                return MetodoTotalizar.Estandar;
            }
        }
        /// <summary>
        /// For each document, the query adds the Aiu_U amounts of movement lines carrying a tax of
        /// type 3 to the NumValor amounts of lines carrying any other type that has no fixed value.
        /// UNION ALL keeps both partial sums, and the outer GROUP BY merges them into one row per
        /// document. Because each branch selects lines through IN, a line with several matching
        /// taxes is counted once per branch. The table names are placed into the text as given.
        /// </summary>
        private static string ConsultaBaseImpuestos(ref BaseImpuestosQueryState state)
        {
            return
                $@"
                    select StrIdDocumento, sum(NumBase) as NumBase 
                    from  
                    ( 
                        select StrIdDocumento, COALESCE(SUM(cast(Aiu_U as numeric(18,3))),0.000) as NumBase from {state.tablaMovimientos} where NumIdTransaccion in 
                        ( 
                            SELECT  Mi.NumIdTransaccion 
                            FROM    {state.tablaImpuestos}  AS Mi with(nolock) INNER JOIN    
                                    Merlin_ConceptosFacturacion AS I with(nolock) ON Mi.NumIdConcepto_Impuesto = I.NumIdConcepto INNER JOIN 
                                    Merlin_ConceptosFacturacionTipoImpuesto AS TI with(nolock) ON I.IntIdTipoImpuesto = TI.IntIdTipoImpuesto 
                                    LEFT outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc on Mi.StrIdDocumento = enc.StrIdDocumento
                            {state.bulkWhere}
                                AND (TI.IntIdTipoImpuesto = 3) 
                        ) GROUP BY StrIdDocumento
                        union all  
                        select StrIdDocumento, COALESCE(SUM(cast(NumValor as numeric(18,3))),0.000) as NumBase from {state.tablaMovimientos} where NumIdTransaccion in  
                        ( 
                            SELECT  Mi.NumIdTransaccion 
                            FROM    {state.tablaImpuestos}  AS Mi with(nolock) INNER JOIN 
                                    Merlin_ConceptosFacturacion AS I with(nolock) ON Mi.NumIdConcepto_Impuesto = I.NumIdConcepto INNER JOIN 
                                    Merlin_ConceptosFacturacionTipoImpuesto AS TI with(nolock) ON I.IntIdTipoImpuesto = TI.IntIdTipoImpuesto 
                                    LEFT outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc on Mi.StrIdDocumento = enc.StrIdDocumento
                            {state.bulkWhere}
                                    AND (TI.IntIdTipoImpuesto != 3 and TI.BitTieneValorFijo = 0) 
                        )
                        GROUP BY StrIdDocumento
                    ) as t
                    GROUP BY StrIdDocumento
                ";
        }
    }
}
