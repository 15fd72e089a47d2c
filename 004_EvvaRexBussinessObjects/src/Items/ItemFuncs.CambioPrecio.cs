/*
 * Runs the price-change workflow for billing concepts. It loads costs not yet marked as
 * price-updated, with their concept and taxes, and gathers each item's current prices per price
 * list. It then sets the profit rate against the company minimum and confirms each suggested price
 * through an authorization request inside a transaction, or marks the change as ignored. The
 * remaining paths export the suggestions to Excel or queue shelf-label printing. Notification of a
 * saved price (pending-change review plus e-commerce update) runs on a started task that callers
 * here do not await.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// Returns every cost row with PrecioActualizado = 0, with its concept attached and its
        /// taxes loaded by a separate query per row. The pending-price review call is awaited, but
        /// its Validable is not read.
        /// </summary>
        public static async Task<List<Merlin_ConceptosFacturacion_Costos>> GetItemsParaCambioPrecioAsync(DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                // The _SplitPoint_ alias marks where the columns for the second mapped type (the
                // concept) begin, so C.* fills the cost and I.* fills the concept.
                string cmd = @"SELECT  C.*, C.NumIdConcepto AS _SplitPoint_, 
		I.* 
FROM	Merlin_ConceptosFacturacion_Costos AS C INNER JOIN 
        Merlin_ConceptosFacturacion AS I ON C.NumIdConcepto = I.NumIdConcepto 
WHERE   (C.PrecioActualizado = 0) ";
                var costos = (await dpCx.QueryAsync<Merlin_ConceptosFacturacion_Costos>(cmd,
                    new[] { typeof(Merlin_ConceptosFacturacion_Costos), typeof(Merlin_ConceptosFacturacion) },
                    objects =>
                    {
                        Merlin_ConceptosFacturacion_Costos costo = (Merlin_ConceptosFacturacion_Costos)objects[0];
                        costo.Merlin_ConceptosFacturacion = (Merlin_ConceptosFacturacion)objects[1];
                        return costo;
                    })).ToList();

                foreach (Merlin_ConceptosFacturacion_Costos costo in costos)
                {
                    costo.Impuestos = await GetImpuestosPorConcepto(costo.NumIdConcepto, dpCx);
                }

                await ApiFuncs.RevisarCambioPreciosPendientes(new Validable());

                return costos;
            }
        }

        /// <summary>
        /// Builds one price per price list by running the item-price query and then the new-price
        /// query in that order. The map callback adds a row only if no price for the same
        /// IntIdlista is already held, so the first query wins. Example: query one returns lists 1
        /// and 2, query two returns lists 2 and 3. With calculoManual the result is 1 and 2 from
        /// query one plus 3. Without calculoManual the loop stops after query one and the result is
        /// 1 and 2.
        /// </summary>
        public static async Task<List<Merlin_ListaPreciosdetalle>> GetPreciosActualesByItemAsync(decimal idItem, DapperContext context, bool calculoManual = false)
        {
            using (var dpCx = context.Clone())
            {
                List<Merlin_ListaPreciosdetalle> precios = new List<Merlin_ListaPreciosdetalle>();
                var queries = new List<string>
                {
                   GetQueryPreciosItem(calculoManual),
                   GetQueryPreciosNuevos()
                };

                foreach (var cmd in queries)
                {
                    // The list returned here is discarded. Results are gathered into precios as a
                    // side effect of the map callback.
                    var _ = (await dpCx.QueryAsync<Merlin_ListaPreciosdetalle>(cmd,
                        new[] { typeof(Merlin_ListaPreciosdetalle), typeof(Merlin_ListasPrecios) },
                        objects =>
                        {
                            Merlin_ListaPreciosdetalle precio = (Merlin_ListaPreciosdetalle)objects[0];
                            precio.Merlin_ListasPrecios = (Merlin_ListasPrecios)objects[1];

                            var _precio = precios.Where(x => x.IntIdlista == precio.IntIdlista).FirstOrDefault();
                            if (_precio == null) precios.Add(precio);

                            return precio;

                        }, new { NumIdConcepto = idItem })).ToList();




                    // Without manual calculation, the new-price query is only a fallback for items
                    // that have no current price.
                    if (!calculoManual && precios.Count > 0) break;
                }

                return precios;
            }
        }

        /// <summary>
        /// Acts only on prices that include taxes. For each tax whose tax concept computes on
        /// previous taxes, it applies the cascading adjustment under the configured sale-price
        /// method. item.Impuestos must already be loaded with Merlin_ConceptosFacturacion1 set, as
        /// GetImpuestosPorConcepto does.
        /// </summary>
        public static async Task AjustarTasaCambioPrecioManual(Merlin_ConceptosFacturacion_Costos item, Merlin_ListaPreciosdetalle precio, DapperContext context)
        {
            int metodo = await Cache.GetParmAsync<int>("IntMetodoCalculoPrecioVenta", context);
            MetodoCaluloPrecio metodoCalculo = (MetodoCaluloPrecio)metodo;

            if (precio.BitImpuestosIncluidos)
            {
                foreach (Merlin_Impuestos_x_Concepto impuesto in item.Impuestos)
                {
                    if (impuesto.Merlin_ConceptosFacturacion1.BitCalculaConBaseEnImpuestosPrevios)
                    {
                        consideraImpuestosEnCascada(impuesto, item, metodoCalculo, precio);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the rate from three sources: the typed rate if it is positive and at least the
        /// company minimum; otherwise the list's rate under the same test; otherwise the minimum.
        /// Example: minimum 20, typed 15, list 25 gives 25. Typed 0, list 10 gives 20. Whenever the
        /// result differs from the typed rate, a warning is recorded with the typed and minimum
        /// rates. The chosen rate is written back to the price.
        /// </summary>
        public static async Task<decimal> SetTasaUtilidadAsync(Merlin_ListaPreciosdetalle precio, DapperContext context)
        {
            decimal tasaEmpresa = await Cache.GetParmAsync<decimal>("NumPorcentajeUtilidadMinimo", context);
            decimal tasaDigitada = precio.NumPorcentajeUtilidad;
            decimal tasa = precio.NumPorcentajeUtilidad > decimal.Zero &&
                           precio.NumPorcentajeUtilidad >= tasaEmpresa
                           ? precio.NumPorcentajeUtilidad
                           : precio.Merlin_ListasPrecios.NumPorcentajeUtilidad > decimal.Zero &&
                             precio.Merlin_ListasPrecios.NumPorcentajeUtilidad >= tasaEmpresa
                             ? precio.Merlin_ListasPrecios.NumPorcentajeUtilidad
                             : tasaEmpresa;

            precio.EstadoValidar.HandleError(tasa != tasaDigitada, Errors.PRECIOS_NoSePudoAplicarLaTasaDigitada, new object[] { tasaDigitada, tasaEmpresa }, TipoInconsistencia.Warning);
            precio.NumPorcentajeUtilidad = tasa;
            return tasa;
        }

        public static async Task<List<Merlin_Impuestos_x_Concepto>> GetImpuestosPorConcepto(decimal idItem, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                // Only the tax concept's description, sale/purchase flags, rate and id are
                // selected, so the other members of Merlin_ConceptosFacturacion1 stay unfilled.
                string cmd = @"SELECT Imp.* , Imp.NumIdConcepto_Impuesto as _SplitPoint_ , 
	Itm.StrDescripcionConcepto, Itm.BitImpuestoVentas, Itm.BitImpuestoCompras, Itm.NumTasaImpuesto, Itm.NumIdConcepto 
FROM   Merlin_Impuestos_x_Concepto AS Imp with (nolock) INNER JOIN 
       Merlin_ConceptosFacturacion AS Itm with (nolock) ON Imp.NumIdConcepto_Impuesto = Itm.NumIdConcepto 
WHERE  (Imp.NumIdConcepto = @NumIdConcepto ) ";

                var impuestos = (await dpCx.QueryAsync<Merlin_Impuestos_x_Concepto>(cmd,
                    new[] { typeof(Merlin_Impuestos_x_Concepto), typeof(Merlin_ConceptosFacturacion) },
                    objects =>
                    {
                        Merlin_Impuestos_x_Concepto impuesto = (Merlin_Impuestos_x_Concepto)objects[0];
                        impuesto.Merlin_ConceptosFacturacion1 = (Merlin_ConceptosFacturacion)objects[1];
                        return impuesto;
                    }, new { NumIdConcepto = idItem })).ToList();

                return impuestos;
            }
        }

        /// <summary>
        /// Saves every price with a positive PrecioSugerido without notifying. Only after all of
        /// them succeed does it mark the cost as updated, commit, and start the notification for
        /// the first price. Any exception rolls back and is recorded on the cost instead of being
        /// thrown.
        /// </summary>
        public static async Task ConfirmarCambioDePrecioAsync(Merlin_ConceptosFacturacion_Costos costo, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                dpCx.BeginTransaction();

                try
                {
                    foreach (Merlin_ListaPreciosdetalle precio in costo.Precios.Where(x => x.PrecioSugerido > decimal.Zero))
                    {
                        await GuardarPrecioAsync(precio, dpCx, false);

                        // A price without a valid CambioDePrecio ticket aborts the whole
                        // confirmation. Its validation state is copied to the cost, and the prices
                        // saved earlier in this loop are rolled back.
                        if (!precio.HasValidTicket(SecurityFlags.CambioDePrecio))
                        {
                            costo.EstadoValidar.JoinSimple(precio);
                            dpCx.Rollback();
                            return;
                        }
                    }

                    costo.PrecioActualizado = true;
                    await context.UpdateAsync(costo, costo.GetMemberNames(c => c.PrecioActualizado));
                    dpCx.Commit();
                    // Not awaited, so confirmation returns before the review and e-commerce update
                    // finish.
                    NotificarCambioPrecioAsync(costo.Precios.First(), context);
                }
                catch (Exception ex)
                {
                    dpCx.Rollback();
                    costo.EstadoValidar.AddInconsistencia($"", $"ItemFuncs(Precios).ConfirmarCambioDePrecio()", ex);
                }
            }
        }

        /// <summary>
        /// The work runs on a started Task; the unwrapped task is returned so a caller may await it.
        /// Errors of the review or the e-commerce update are recorded on the price.
        /// </summary>
        public static Task NotificarCambioPrecioAsync(Merlin_ListaPreciosdetalle precio, DapperContext context)
        {
            // Exceptions are caught inside the task body, so the unwrapped task completes normally
            // even when the work fails.
            var t = new Task<Task>(async () =>
            {
                try
                {
                    using (var dpCx = context.Clone())
                    {
                        await ApiFuncs.RevisarCambioPreciosPendientes(precio);
                        // ActualizarEnECommerce needs the concept, so it is fetched when the price
                        // does not carry it.
                        precio.Merlin_ConceptosFacturacion = precio.Merlin_ConceptosFacturacion ?? (await GetItemAsync(precio.NumIdConcepto, dpCx));
                        await ActualizarEnECommerce(precio.Merlin_ConceptosFacturacion, dpCx);
                    }
                }
                catch (Exception ex)
                {
                    precio.EstadoValidar.AddInconsistencia($"", $"ItemFuncs(Precios).NotificarCambioPrecioAsync()", ex);
                }

            });

            t.Start();
            return t.Unwrap();
        }

        /// <summary>
        /// Asks for CambioDePrecio authorization, with a log text built before the save. A denied
        /// request returns silently with nothing stored. An id of 0 means a new row to insert; any
        /// other id updates the existing row.
        /// </summary>
        public static async Task GuardarPrecioAsync(Merlin_ListaPreciosdetalle precio, DapperContext context, bool notificar)
        {
            using (var dpCx = context.Clone())
            {
                // Must run before the insert, because the log text is chosen by NumIdPrecio still
                // being 0.
                string detail = await GetCambioPrecioLogDetail(precio, dpCx);
                var request = await precio.GetAuthorizeRequestAsync(SecurityFlags.CambioDePrecio, null, precio.NumIdConcepto, detail, context);

                if (!request.IsAllowed()) return;

                if (precio.NumIdPrecio == 0)
                {
                    await dpCx.InsertAsync(precio);
                }
                else
                {
                    await dpCx.UpdateAsync(precio);
                }

                if (notificar) NotificarCambioPrecioAsync(precio,context);
            }
        }

        /// <summary>
        /// Also fills precio.Merlin_ConceptosFacturacion when it is missing. A new price logs its
        /// NumValorFacturacion. An existing price logs the change from NumValorFacturacion to
        /// PrecioSugerido.
        /// </summary>
        private static async Task<string> GetCambioPrecioLogDetail(Merlin_ListaPreciosdetalle precio, DapperContext context)
        {
            precio.Merlin_ConceptosFacturacion = precio.Merlin_ConceptosFacturacion ?? (await GetItemAsync(precio.NumIdConcepto, context));

            string detail;

            if (precio.NumIdPrecio == 0)
            {
                detail = string.Format("{0} creó precio para {1} ${2}", context.UserName, precio.Merlin_ConceptosFacturacion.StrDescripcionConcepto, precio.NumValorFacturacion);
            }
            else
            {
                detail = string.Format("{0} cambió el precio de {1} de {2} a {3}", context.UserName, precio.Merlin_ConceptosFacturacion.StrDescripcionConcepto, precio.NumValorFacturacion, precio.PrecioSugerido);
            }

            return detail;
        }

        /// <summary>
        /// With authorization, marks the cost as price-updated without touching any price. The log
        /// entry is written on a started task that is not awaited.
        /// </summary>
        public static async Task IgnorarCambioDePrecio(Merlin_ConceptosFacturacion_Costos costo, DapperContext context)
        {
            var request = await costo.GetAuthorizeRequestAsync(SecurityFlags.CambioDePrecio, null, costo.NumIdConcepto, costo.Log_DetalleOperacionPendiente(), context);

            if (request.IsAllowed())
            {
                using (var dpCx = context.Clone())
                {
                    costo.PrecioActualizado = true;
                    await context.UpdateAsync(costo, costo.GetMemberNames(c => c.PrecioActualizado));

                    Task t = new Task(()=>costo.LogTransaccion(context,"Ignorar cambio de precio")); 
                    t.Start();  
                }
            }
        }

        /// <summary>
        /// Produces one export row per cost and price pair. Each price must carry
        /// Merlin_ListasPrecios, as GetPreciosActualesByItemAsync sets it. The concept is loaded
        /// for costs that lack it before the shared fields are copied by CrearInfoCambioPrecio.
        /// </summary>
        public static async Task ExportarCambioPrecioSugerido(List<Merlin_ConceptosFacturacion_Costos> costos, ProgresoTarea progreso, DapperContext context)
        {
            progreso.IniciarProgreso("Consolidando los datos");

            List<InfoCambioPrecio> info = new List<InfoCambioPrecio>();

            foreach (Merlin_ConceptosFacturacion_Costos costo in costos)
            {
                costo.Merlin_ConceptosFacturacion = costo.Merlin_ConceptosFacturacion ?? (await GetItemAsync(costo.NumIdConcepto, context));

                foreach (Merlin_ListaPreciosdetalle precio in costo.Precios)
                {
                    InfoCambioPrecio infoPrecio = CrearInfoCambioPrecio(costo);
                    infoPrecio.PrecioActual = precio.NumValorFacturacion;
                    infoPrecio.PrecioSugerido = precio.PrecioSugerido;
                    infoPrecio.PorcentajeUtilidad = precio.NumPorcentajeUtilidad;
                    infoPrecio.NombreLista = precio.Merlin_ListasPrecios.StrNombreLista;
                    infoPrecio.ImpuestoIncluido = precio.BitImpuestosIncluidos;
                    info.Add(infoPrecio);
                }
            }

            await info.SendToExcel("CambioDePrecioSugerido", progreso, context);
        }

        /// <summary>
        /// Returns null whether the parameters fail validation or the print is queued. Printing
        /// happens later through the queued "REPORTSPrintDocByDocId" task, which receives the
        /// barcode report and its parameters.
        /// </summary>
        public static async Task<string> PrintEtiquetasPrecioEstanteriaAsync(this IValidable vld, ModoImpresionEtiquetaEstanteria modo, int idListaPrecios, decimal grupo, decimal idItem, DateTime fechaIni, DateTime fechaFin, string listaItems, DapperContext context, string file = null)
        {
            using (var dpCx = context.Clone())
            {
                if (!await ParametrosValidosImpresionEtiquetasAsync(vld, modo, idListaPrecios, grupo, idItem, fechaIni, fechaFin, listaItems, dpCx)) return null;

                ReportHolder holder = new ReportHolder("Imprimir cod barras");

                (await holder.AddGenericReport(ReportesEmpresa.CodigoBarras, 0, dpCx))
                    .AddParameter(ParmsAllowed.LISTA_PRECIO, idListaPrecios)
                    .AddParameter(ParmsAllowed.MODO_IMPRESION, (int)modo)
                    .AddParameter(ParmsAllowed.FECHA_INICIAL, fechaIni, DatePart.Complete)
                    .AddParameter(ParmsAllowed.FECHA_FINAL, fechaFin, DatePart.Complete)
                    .AddParameter(ParmsAllowed.ITEM, idItem)
                    .AddParameter(ParmsAllowed.GRUPO, grupo)
                    .AddParameter(ParmsAllowed.LISTA_ITEMS, listaItems ?? string.Empty);

                await TaskFuncs.PutTaskAsync("REPORTSPrintDocByDocId", holder, dpCx);

                return null;
            }
        }
    }
}
