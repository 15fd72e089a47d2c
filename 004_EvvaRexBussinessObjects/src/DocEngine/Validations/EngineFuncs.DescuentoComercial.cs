/*
 * Handles several document-engine steps: copying order rows into new document lines, saving each
 * line's taxes, the closing steps of a confirmed document, and checks on footer and per-line
 * commercial discounts and on promotion tags. AcumularDatosRows clones source rows in a fixed
 * order and validates and saves each copy, keeping a map from old to new transaction ids so later
 * copies can point at already-saved parents. ValidarDescuentoComercial first calls
 * AsignarDescuentoAutomatico and then checks and caps the resulting rate. The async ValidarDia
 * fills the shared static DyPActivos list, and the per-line ValidarDia reads it, so the async
 * overload must run first. ReportarTagPromocion appends InfoPromo to the line observation, and
 * LimpiarTagPromocion removes that same text again.
 */
using AutoMapper;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Xml.XPath;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Each source row becomes a new line of this document, and the source row is stamped with
        /// this document's id as its causing document.
        /// </summary>
        internal static async Task AcumularDatosRows(this Engine.EngineDocument doc, List<MovimientoBase> lstOriginalDet, bool descontar)
        {
            var newMov = new List<MovimientoBase>();
            // Maps each source NumIdTransaccion to the id of its saved copy. A parent reference
            // can only be remapped if its row was saved in an earlier pass of the loop, so the
            // sort order below decides which parents are found.
            var idMap = new Dictionary<decimal, decimal>();
            // Rows are sorted by NumPadre, then IntContenedor3, then NumIdTransaccion. For
            // example, rows with NumPadre 0, 0, 5 are handled in that order.
            var orderedDetalle = lstOriginalDet.OrderBy(x => x.Merlin_ConceptosFacturacion.NumPadre).ThenBy(x => x.Merlin_ConceptosFacturacion.IntContenedor3).ThenBy(x => x.NumIdTransaccion);
            
            foreach (var detalleBase in orderedDetalle)
            {
                var newDet = ClonarDetalle(doc, detalleBase);
                // This stamp is written back to the source table at the UpdateAsync call further
                // down.
                detalleBase.StrIdDocumentoCausacion = doc.Header.StrIdDocumento;
                newDet.NumCantidadDigitada = detalleBase.NumCantidadDigitada;
                newDet.NumCantidad = detalleBase.NumCantidad;
                newDet.StrIdDocumentoreferencia = detalleBase.StrIdDocumento;
                newDet.IdProduccionComanda = detalleBase.IdProduccion;// Para que en el módulo de produccion se muestre que esta en movimiento un pedido (comanda)
                newDet.StrIdCr_Db = null;// Hace referencia a documento dac, se limpia porque no tiene que ver nada este registro referente a pedido con documento dac
                // Only concepts that control inventory take the header's inventory movement and
                // warehouse. Other concepts keep whatever ClonarDetalle set.
                if (newDet.Merlin_ConceptosFacturacion.BitControlInventario)
                {
                    newDet.IntIdMovimientoInv = doc.Header.IntIdMovimientoInv;
                    newDet.IntIdBodega = doc.Header.IntIdBodega;
                }

                // The parent is remapped before validation and saving, so the saved line refers to
                // the new parent id and not to the source row's id.
                RemapNumIdtransaccionParentFromMap(newDet, idMap);
                // Validation results are merged into the header state and do not stop the loop.
                // Invalid lines are still added and saved.
                doc.Header.EstadoValidar.JoinSimple(await doc.Config.Behavior.ValidateDet(doc, newDet));

                newMov.Add(newDet);

                // Only the StrIdDocumentoCausacion column is updated, using
                // Merlin_Movimientos_Pedidos as the table alias.
                await doc.Context.UpdateAsync(detalleBase, detalleBase.GetMemberNames(p => p.StrIdDocumentoCausacion), alias: typeof(Merlin_Movimientos_Pedidos));
                await GuardarDetalle(doc, newDet, doc.Context);
                // Written after GuardarDetalle so the map holds the id of the saved line. If two
                // source rows share an id, the later one overwrites the entry.
                idMap[detalleBase.NumIdTransaccion] = newDet.NumIdTransaccion;
            }
        }

        /// <summary>
        /// Second step of GuardarDetalle, once the line has its NumIdTransaccion: stores its taxes.
        /// </summary>
        internal static async Task CompletarDetalleGuardadoAsync(Engine.EngineDocument doc, MovimientoBase detalle, DapperContext context)
        {
            // The tax table is chosen per document through this alias.
            var aliasImpuestos = GetAliasImpuestosByDoc(doc);

            // Existing tax rows for the line are deleted first, so saving again replaces them
            // instead of duplicating them. An empty Impuestos list leaves the line with no tax
            // rows.
            await context.ExecuteAsync($"delete from {aliasImpuestos.Name} where NumIdTransaccion = @NumIdTransaccion ", new { detalle.NumIdTransaccion });

            foreach (var imp in detalle.Impuestos)
            {
                // Each tax is stamped with the line id before insertion.
                imp.NumIdTransaccion = detalle.NumIdTransaccion;
                await context.InsertAsync(imp, false, null, aliasImpuestos);
            }
        }

        /// <summary>
        /// Runs the closing steps of a document in order: log, the 085 confirmation, sending,
        /// portfolio posting, cost notification, optional printing, the editability check, demand
        /// for purchase orders and tags.
        /// </summary>
        internal static async Task Rows_Finish(this Engine.EngineDocument doc, Engine.EngineDocument docNota = null, bool dontPrint = false)
        {
            if (doc.Config.AddToLog)
                await LogFullDocumentAsync(doc.Header.StrIdDocumento, LogEvents.FinishTransmission, doc.Context);

            // The 085 confirmation starts only for imported documents bought on credit. A null
            // CompraACredito counts as false.
            if (doc.Header.Importado && doc.Header.CompraACredito.GetValueOrDefault())
                await IniciarConfirmacionDocResolucion085(doc);

            // The result of sending decides further down whether the document is printed here.
            var print = await SendFaceDocument(doc);
            await EvvaRex.BussinessObjects.Cartera.CarteraFuncs.AplicarDocumentoEnCarteraAsync(doc);
            // The optional note document is posted to the portfolio after the main document.
            if (docNota != null)
                await EvvaRex.BussinessObjects.Cartera.CarteraFuncs.AplicarDocumentoEnCarteraAsync(docNota);

            await NotificarCambioCosto(doc);

            // Prints only when sending returned NoImprimir, the caller did not pass dontPrint, and
            // the module parameter ImprimirAlConfirmar is set. Because of short-circuiting, the
            // cache is read only when the first two conditions hold.
            if (print == PrintAfterSend.NoImprimir && !dontPrint && (await EvvaRex.BussinessObjects.CacheInfo.Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>(doc.Header.IntIdModulo, doc.Context)).ImprimirAlConfirmar)
                await PrintDocument(doc);

            // Recomputed at the end, so it reflects every change made above.
            doc.CanBeModified = await PuedoModificarElDocumento(doc, true);

            await EvvaRex.BussinessObjects.Demanda.DemandaFuncs.EjecutarAccionAsync(Acciones.AplicarDemandaPorOC, doc.HeaderAuxPedidos, null, doc.Context);
            await AddTags(doc, doc.Context);
        }

        /// <summary>
        /// Each header concept's post-save validation set runs in ascending Order. A null concept
        /// or a null set gives an empty list, which validates nothing.
        /// </summary>
        internal static async Task ValidateEncConcepts(this Engine.EngineDocument doc)
        {
            foreach (Engine.IEngineHeaderConcept concept in doc.Config.Behavior.EncBehavior.IConcepts)
            {
                var vldSet = concept?.PostSaveValidationSet?.OrderBy(o => o.Order).ToList() ?? new List<BasicValidationItem<Engine.EngineDocument>>();
                await VldFuncs.ValidateObject(doc, vldSet);
            }
        }

        #region Funciones Aux
        /// <summary>
        /// Este método verifica la posibilidad de aplicar descuento. Existen dos puntos de comprobación:
        /// <para>1. Si el descuento es mayor que el parámetro de la empresa</para>
        /// <para>2. Si existe autorización para aplicar descuento</para>
        /// </summary>
        internal static async Task<bool> PuedoAplicarDescuentosAsync(DapperContext dpCx, Engine.EngineDocument document)
        {
            // Documents of purchase modules or purchase remissions skip every footer-discount
            // check and always pass.
            if ((document.Header.Merlin_Modulos.BitAplicaCompras || document.Header.Merlin_Modulos.BitRemisionesCompras))
                return true;
            try
            {
                var validStates = new List<TicketState>() { TicketState.ACTIVO, TicketState.CERRADO };
                // The authorization ticket is looked up by security flag and document id. A null
                // result means no authorization was requested.
                var ticket = await EvvaRex.BussinessObjects.Seguridad.SeguFuncs.GetTicketStatusByKeyValueAsync(SecurityFlags.Doc_DescuentosPies, document.Header.StrIdDocumento, dpCx);
                decimal tasaMaxEmpresa = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetParmAsync<decimal>(nombreParm: "NumTasaMaximaDesctoComercial", context: dpCx);
                // The percentage may be derived from a value amount (see
                // ObtenerPorcentajeDescuentoPiePagina), so a value discount counts as an attempt
                // as well.
                bool intentandoAplicarDescuento = ObtenerPorcentajeDescuentoPiePagina(document) > 0;                
                decimal tasaTercero = document.Config.ParametrosDyP?.TasaTercero ?? 0;                
                // Authorization is needed whenever the percentage exceeds the third-party rate.
                // With no rate configured (0), any positive discount needs it. Example: a rate of
                // 5 and a discount of 8 need a ticket.
                var requiereAutorizacion = ObtenerPorcentajeDescuentoPiePagina(document) > tasaTercero;

                // HandleError records the error only when its condition is true, so each check
                // below is independent and several can be recorded.
                document.Header.HandleError(requiereAutorizacion && ticket == null, Errors.GENERAL_DescuentoSinAutorizacion);

                // Se toma como valido el ticket si está cerrado o esta activo                
                document.Header.HandleError(requiereAutorizacion && ticket != null && (ticket.RequestedTask() != SecurityFlags.Doc_DescuentosPies || !validStates.Contains(ticket.GetState())),
                    Errors.GENERAL_DescuentoSinAutorizacion);                

                // Any footer discount is rejected when the company parameter
                // BitPermiteDesctoComercial is false.
                document.Header.HandleError(intentandoAplicarDescuento && !await EvvaRex.BussinessObjects.CacheInfo.Cache.GetParmAsync<bool>(nombreParm: "BitPermiteDesctoComercial", context: dpCx), Errors.GENERAL_EmpresaNoPermiteDescuentoComercial);

                document.Header.HandleError(intentandoAplicarDescuento && ObtenerPorcentajeDescuentoPiePagina(document) > tasaMaxEmpresa, Errors.GENERAL_TasaDescuentoMayorQuePermitidaEmpresa, new object[] { document.Header.PorcentajeDescuentoPiePagina, tasaMaxEmpresa });
                // This check does not look at the ticket. A discount above a positive third-party
                // rate is recorded here even when the ticket is valid.
                document.Header.HandleError(intentandoAplicarDescuento && tasaTercero > 0 && ObtenerPorcentajeDescuentoPiePagina(document) > tasaTercero, Errors.GENERAL_TasaDescuentoMayorQuePermitidaTercero);                
            }
            catch (Exception ex) { document.Header.EstadoValidar.AddInconsistencia(ex); }
            // The result is the header's overall inconsistency state, so errors recorded before
            // this call also make it return false.
            return !document.Header.TieneInconsistencias;
        }

        /// <summary>
        /// Runs the footer checks and then always records the "not implemented" error. The boolean
        /// result of the checks is discarded.
        /// </summary>
        internal static async Task Porcentaje(DapperContext dpCx, Engine.EngineDocument document)
        {
            await PuedoAplicarDescuentosAsync(dpCx, document);
            document.Header.HandleError(true, Errors.GENERAL_DescuentoPuiePaginaEnValorNoImplementado);
        }

        /// <summary>
        /// Clears the value-based footer discount and revalidates every line for the
        /// NumValorFacturacionDigitado field.
        /// </summary>
        internal static async Task LimpiarDescuentoPiePaginaEnValor(Engine.EngineDocument document)
        {
            document.Header.ValorDescuentoPiePagina = 0;
            foreach (var det in document.Detail)
                await document.Config.Behavior.ValidateDet(document, det, "NumValorFacturacionDigitado");
        }

        /// <summary>
        /// A directly entered percentage takes priority. Otherwise a value is converted, for
        /// example 50 on ValorItems 1000 gives 5. A value with ValorItems 0 throws
        /// DivideByZeroException.
        /// </summary>
        private static decimal ObtenerPorcentajeDescuentoPiePagina(Engine.EngineDocument document)
        {
            // Si se ingresa directo porcentaje no se calcula valor
            if (document.Header.PorcentajeDescuentoPiePagina > 0)
                return document.Header.PorcentajeDescuentoPiePagina;
            // Si se ingreso sobre el valor se calcula el porcentaje
            else if (document.Header.ValorDescuentoPiePagina > 0)
                return (document.Header.ValorDescuentoPiePagina / document.Totals.ValorItems) * 100;
            // No se ingreso ningún valor
            else
                return 0;
        }

        internal static async Task AsignarDescuentoAutomatico(Engine.EngineDocument document, IDetalleMovimiento det)
        {
            // Once applied, the automatic discount is not looked up again until the flag is cleared
            // (a change of discount list clears it).
            det.Auxiliar = det.Auxiliar ?? new DetalleMovimientoAuxiliar();
            if (det.Auxiliar.DescuentoAutomaticoAplicado) return;
            // Lookups use a cloned context that is disposed at the end of the block.
            using (var dpCx = EvvaRex.Tools.Dapper.Cx.Clone(document.Context))
            {
                // Los outsourcing no toman tasa de lista, ya que el descuento automático es para ventas
                var tasaLista = det.Merlin_ConceptosFacturacion.BitDescuentoComercialManual ? 0 : (!document.Header.IntIdListaDescuentos.IsZeroOrNull() ? await TasaDescuentoItemEnLista(det.NumIdConcepto, document.Header.IntIdListaDescuentos.Value, dpCx) : 0);

                // Applies only to lines that have no discount yet, so a rate the user typed is
                // never overwritten.
                if ((tasaLista > 0 || document.Header.PorcentajeDescuentoPiePagina > 0) && det.NumPorcentajeDescuento.GetValueOrDefault() == 0)
                {
                    decimal tasaMaxEmpresa = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetParmAsync<decimal>(nombreParm: "NumTasaMaximaDesctoComercial", context: dpCx);
                    // Takes the larger of the list rate and the footer percentage, capped at the
                    // company maximum. Example: list 7, footer 3 and maximum 5 give 5.
                    var descuento = Math.Max(tasaLista, document.Header.PorcentajeDescuentoPiePagina) is var tasaDescuento && tasaDescuento == 0 ? 0 : (tasaDescuento > tasaMaxEmpresa ? tasaMaxEmpresa : tasaDescuento);
                    det.TrySetValor(aplicar: () => det.NumPorcentajeDescuento = descuento);
                    // The flag is set only when a rate was assigned. Otherwise the lookup runs
                    // again on the next validation.
                    det.Auxiliar.DescuentoAutomaticoAplicado = true;
                }
            }
        }

        internal static void Rows_ValidarDescuentoComercial(Engine.EngineDocument document, IDetalleMovimiento det)
        {
            // A rate of exactly 99 passes, and anything above 99 is an error.
            det.EstadoValidar.HandleError(det.NumPorcentajeDescuento > 99, Errors.GENERAL_TasaDescuentoMayorQue99);
        }

        internal static async Task ValidarDescuentoComercial(Engine.EngineDocument document, IDetalleMovimiento det, bool permitidoItem)
        {
            // The automatic discount is assigned first, so the checks below see the rate it set.
            await AsignarDescuentoAutomatico(document, det);

            var grupoInconsistencias = "DyP";
            // This is only a warning, and the rate is kept.
            det.EstadoValidar.HandleError(!document.Config.ParametrosDyP.EmpresaPermiteDescuentos && det.NumPorcentajeDescuento > 0, Errors.GENERAL_EmpresaNoPermiteDescuentoComercial, tipo: TipoInconsistencia.Advertencia, grupo: grupoInconsistencias);
            det.EstadoValidar.HandleError(!permitidoItem && det.NumPorcentajeDescuento > 0, Errors.GENERAL_ItemNoAplicaParaDescuentoComercial, grupo: grupoInconsistencias);
            det.EstadoValidar.HandleError(permitidoItem && det.NumPorcentajeDescuento > 0 && document.Config.ParametrosDyP.TasaTercero > 0 && det.NumPorcentajeDescuento > document.Config.ParametrosDyP.TasaTercero, Errors.GENERAL_TasaDescuentoMayorQuePermitidaTercero, new object[] { string.Format(" {0:#0.00}%", det.NumPorcentajeDescuento), string.Format(" {0:#0.00}%", document.Config.ParametrosDyP.TasaTercero) }, tipo: TipoInconsistencia.Correccion, grupo: grupoInconsistencias);
            // An excess over the third-party rate is corrected in place. Example: 12% with a
            // third-party rate of 10 becomes 10%.
            if (det.EstadoValidar.HasError(Errors.GENERAL_TasaDescuentoMayorQuePermitidaTercero))
                det.NumPorcentajeDescuento = document.Config.ParametrosDyP.TasaTercero;
            // Runs on the already capped rate and only for concepts that allow commercial
            // discount. With TasaEmpresa 0, any positive rate is corrected to 0.
            det.EstadoValidar.HandleError(det.Merlin_ConceptosFacturacion.BitPermiteDesctoComercial && det.NumPorcentajeDescuento > 0 && det.NumPorcentajeDescuento > document.Config.ParametrosDyP.TasaEmpresa, Errors.GENERAL_TasaDescuentoMayorQuePermitidaEmpresa, new object[] { string.Format(" {0:#0.00}%", det.NumPorcentajeDescuento), string.Format(" {0:#0.00}%", document.Config.ParametrosDyP.TasaEmpresa) }, tipo: TipoInconsistencia.Correccion, grupo: grupoInconsistencias);

            if (det.EstadoValidar.HasError(Errors.GENERAL_TasaDescuentoMayorQuePermitidaEmpresa))
                det.NumPorcentajeDescuento = document.Config.ParametrosDyP.TasaEmpresa;
        }

        internal static async Task ValidarDia(Engine.EngineDocument doc)
        {
            // DyPActivos is reset on every call, so a promotion active on an earlier document does
            // not carry over.
            DyPActivos = new List<DescuentosYPromociones>();
            using (var dpCx = EvvaRex.Tools.Dapper.Cx.Clone(doc.Context))
            {
                var lst = await dpCx.Select<EvvaRex_DYP_Promociones>().Where<EvvaRex_DYP_Promociones>(x => x.Activa == true && x.ModoActivacion == "FECHA").ToListAsync<EvvaRex_DYP_Promociones>();
                // The company date record is fetched from the cache using the server's current
                // date in ANSI format.
                var fecha = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetAsync<Merlin_parametrosempresa_Fechas>((await EvvaRex.BussinessObjects.DataRepository.SrvFuncs.NowOnServerAsync(context: dpCx)).ToANSI(), dpCx);
                // The tax-free day applies only when today's company date is flagged and the
                // document belongs to module Ventas.
                if (fecha != null && fecha.DiaSinIvaDecreto682 && doc.Header.Merlin_Modulos.IntIdModulo == (int)Modules.Ventas)
                {
                    if (DyPActivos.Where(x => x == DescuentosYPromociones.DIASINIVADECRETO682).FirstOrDefault() == DescuentosYPromociones.NINGUNO)
                        DyPActivos.Add(DescuentosYPromociones.DIASINIVADECRETO682);
                }
            }
        }

        internal static void ValidarDia(Engine.EngineDocument doc, IDetalleMovimiento det)
        {
            // Relies on DyPActivos having been filled by the async overload for the current
            // document.
            if (DyPActivos.Contains(DescuentosYPromociones.DIASINIVADECRETO682))
            {
                var customValidations = doc.Config.Promociones.CustomValidations;
                // The range comes from the custom validation whose RazonDeshabilitar contains 'DIA
                // SIN IVA' in single quotes. If there is no such entry, the line is not checked.
                var tagDiaSinIva = customValidations.Where(x => x.RazonDeshabilitar.Contains("'DIA SIN IVA'")).FirstOrDefault();
                if (tagDiaSinIva == null)
                    return;
                var valorUVT = doc.Config.ParametrosDyP.ValorUVT;

                // The UVT value is passed to Between together with the range bounds.
                var esEnRangoItemDia = det.NumValorFacturacion.Between(tagDiaSinIva.RangoValorInicial, tagDiaSinIva.RangoValorFinal, valorUVT);

                det.EstadoValidar.HandleError(!esEnRangoItemDia, Errors.ITEMS_PrecioFueraDeRangoDiaSinIVA, tipo: TipoInconsistencia.Advertencia);

                // The message text is later wrapped in brackets by ReportarTagPromocion and added
                // to the observation.
                det.InfoPromo += esEnRangoItemDia ? "" : "NO dia sin IVA - Excede precio\n";
            }
        }

        /// <summary>
        /// Función que limpia el tag de promoción en los detalles.
        /// </summary>
        /// <param name="detalle"></param>
        internal static void LimpiarTagPromocion(IDetalleMovimiento detalle)
        {
            // Removes the exact text that ReportarTagPromocion appended, since InfoPromo still
            // holds it. This call must come before InfoPromo is rebuilt, or the old tag stays in
            // the observation.
            detalle.StrObservacionConcepto = string.IsNullOrEmpty(detalle.InfoPromo) ? detalle.StrObservacionConcepto : detalle.StrObservacionConcepto.Replace(detalle.InfoPromo, "");
            detalle.InfoPromo = String.Empty;
        }

        /// <summary>
        /// Función que reporta la información de la promoción en los detalles.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="detalle"></param>
        internal static void ReportarTagPromocion(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            if (!detalle.InfoPromo.IsNullOrEmptyOrWhiteSpace())
            {
                // Example: "NO dia sin IVA - Excede precio\n" becomes " [NO dia sin IVA - Excede
                // precio\n]". The wrapped form is stored so the cleanup can find it again.
                detalle.InfoPromo = $" [{detalle.InfoPromo}]";
                detalle.StrObservacionConcepto += detalle.InfoPromo;
                // Marks the changed fields so the detail list refreshes and saves them.
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.StrObservacionConcepto));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.InfoPromo));
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.CantidadEnPromo));
            }
        }
        #endregion
    }
}
