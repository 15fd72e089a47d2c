using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.BussinessObjects.DataRepository.SrvFuncs;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// DiaSinIva
    /// DescuentosYPromociones
    /// </summary>
    public static partial class EngineFuncs
    {
        #region descuentos y promociones
        /// <summary>
        /// Percentage or value mode is taken from whichever field the behaviour last changed, but
        /// only when no mode is set yet; clearing both amounts resets to none.
        /// </summary>
        static void SetDiscountMode(Merlin_MovimientoDocumentosFacturacion_Enc doc, IDetalleMovimiento det) {
            if (det.NumPorcentajeDescuento > 0 && det.LastFieldAfectedByBehavior == nameof(det.NumPorcentajeDescuento)) {
                if (det.ModoDescuento == ModoDescuento.Ninguno) det.ModoDescuento = ModoDescuento.Porcentaje;
            }
            if (det.NumValorDescuentoComercial > 0 && det.LastFieldAfectedByBehavior == nameof(det.NumValorDescuentoComercial)) {
                if (det.ModoDescuento == ModoDescuento.Ninguno) det.ModoDescuento = ModoDescuento.Valor;
            }
            if (det.NumPorcentajeDescuento == 0 && det.NumValorDescuentoComercial == 0) det.ModoDescuento = ModoDescuento.Ninguno;
            // A footer discount overrides the line's mode; when both footer fields are set, the
            // value mode wins because it is assigned last.
            if (doc.PorcentajeDescuentoPiePagina > 0) det.ModoDescuento = ModoDescuento.Porcentaje;
            if (doc.ValorDescuentoPiePagina > 0) det.ModoDescuento = ModoDescuento.Valor;
        }

        /// <summary>
        /// Mode derived only from amounts; the percentage takes priority when both are positive.
        /// </summary>
        static void InitializeDyP(IDetalleMovimiento det)
        {
            if (det.NumPorcentajeDescuento > 0)
                det.ModoDescuento = ModoDescuento.Porcentaje;
            else if (det.NumValorDescuentoComercial > 0)
                det.ModoDescuento = ModoDescuento.Valor;
            else
                det.ModoDescuento = ModoDescuento.Ninguno;
        }

        static bool DescuentoPermitidoParaItem(EngineDocument document, IDetalleMovimiento det)
        {
            // Purchase modules always allow the discount; sales depend on the item's
            // commercial-discount flag, where null counts as not allowed.
            return (document.Header.Merlin_Modulos.BitAplicaCompras || document.Header.Merlin_Modulos.BitRemisionesCompras) ? true : det.Merlin_ConceptosFacturacion.BitPermiteDesctoComercial == true;
        }

        public static async Task RevisarTasaDescuento(EngineDocument document, IDetalleMovimiento det)
        {
            bool permitidoItem = DescuentoPermitidoParaItem(document, det);
            if (document.Header.Merlin_Modulos.BitAplicaCompras || document.Header.Merlin_Modulos.BitRemisionesCompras) { // Compras
			} else { // Ventas
				// In sales, a promotion rate replaces the line percentage; with no promotion the
				// current percentage is kept.
				if (permitidoItem) {
                    //a simple promocion
                    if (document.Config.ItemIsInPromo(det, out decimal tasaPromo))
                    {
                        det.NumPorcentajeDescuento = tasaPromo;
                    }
                } else {
					// Si no permite descuento debe reemplazar la tasa de descuento en caso de que el documento cuente con un descuento de primer rango
					// En caso de el documento no cuente con dicho descuento, ponga en cero el valor de la tasa de descuento en el detalle y en 0 el NroDecimales
                    decimal tasaOri = await EngineFuncs.TasaDescuentoTercero(document.Header.NumIdContrato, document.Context);
					// For items that do not allow discounts, the customer's first-range rate is
					// used, or 0 when there is none.
					if (tasaOri > 0) {
						// Encontró un descuento de primer rango en el cliente
						det.NumPorcentajeDescuento = tasaOri;
						// Si el item tiene promo, realizará el cálculo en la próxima funcionalidad CalcularPromociones() que se llama desde esta 
                    }
                    else
                    {
                        //No hay descuento de primer rango en el cliente u item
                        det.NumPorcentajeDescuento = 0;
                    }
                }
			}
        }

        public static async Task<decimal> TasaDescuentoTercero(decimal idTercero, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var cmd = "select NumPorcentajeDescuentoPieFactura from Merlin_Contratos where NumIdContrato = @NumIdContrato";
                // A contract that is not found yields 0 through FirstOrDefault.
                var tasa = (await dpCx.QueryAsync<decimal>(cmd, new { NumIdContrato = idTercero })).FirstOrDefault();
                return tasa;
            }
        }

        public static async Task<decimal> TasaDescuentoItemEnLista(decimal numidConcepto, int intIdLista, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var cmd = @"select NumPorcentajeDescuento 
   from Merlin_ListaDescuentosdetalle 
   where IntIdlista = @IntIdlista 
       and NumIdConcepto = @NumIdConcepto ";
                // Returns 0 when the concept is not in the list; with duplicate rows, whichever
                // one comes first is used.
                var tasa = (await dpCx.QueryAsync<decimal>(cmd, new { IntIdlista = intIdLista, NumIdConcepto = numidConcepto })).FirstOrDefault();
                return tasa;
            }
        }
        #endregion

        #region dia sin iva
        public static async Task DiaSinIvaDocumento(string idDocumento, DapperContext context)
        {
            var doc = await LoadDocument(idDocumento, ModoProcesamiento.Validar, context);
            await DiaSinIva(doc, null);
        }

        /// <summary>
        /// Determina si la fecha del documento corresponde a un día sin IVA y en consecuencia modifica el objeto documento
        /// para aplicar el descuento del día sin IVA.
        /// </summary>
        /// <param name="doc">Documento que se evaluará</param>
        /// <param name="detalle">Detalle a evaluar; si es nulo se evalúan todos los detalles</param>
        public static async Task DiaSinIva(EngineDocument doc, IDetalleMovimiento detalle)
        {
            if (doc.Header.Merlin_Modulos.BitAplicaVentas) { 
				if (await PromoActiva(doc, DescuentosYPromociones.DiaSinIva)) {
                    var fecha = await Cache.GetAsync<Merlin_parametrosempresa_Fechas>((await doc.Context.NowOnServerAsync()).ToANSI(true), doc.Context);
                    // The document date, without its time, must equal the tax-free date cached for
                    // the current server date; otherwise the error is set and no item is touched.
                    doc.Header.EstadoValidar.HandleError(doc.Header.DatFechaDocumento.TruncTime() != fecha.DatFecha, Errors.DYP_FechaFacturaDebeCoincidirFechaDiaSinIva);
					if (!doc.Header.EstadoValidar.HasError(Errors.DYP_FechaFacturaDebeCoincidirFechaDiaSinIva)) {
                        // Items from the customer's other documents on that date are loaded once
                        // and shared by every detail evaluated.
                        var itemsOtrosDoc = await ItemsPorGeneroTerceroEnFecha(doc.Header.StrIdDocumento, doc.Header.NumIdContrato, fecha.DatFecha, doc.Context);
                        if (detalle == null)
                        {
                            foreach (var det in doc.Detail)
                            {
                                // For each detail, the rest of this document is counted without
                                // the detail itself, because DiaSinIvaItem adds the detail's own
                                // quantity separately.
                                var itemsEsteDoc = await ItemsPorGeneroTerceroEnDocumento(doc, det.NumIdTransaccion);
                                await DiaSinIvaItem(doc, det, itemsOtrosDoc, itemsEsteDoc);
                            }
                        }
                        else
                        {
                            var itemsEsteDoc = await ItemsPorGeneroTerceroEnDocumento(doc, detalle.NumIdTransaccion);
                            await DiaSinIvaItem(doc, detalle, itemsOtrosDoc, itemsEsteDoc);
                        }
					}
				}
			}
        }

        static async Task<System.Collections.Generic.List<ItemsEnDocumentoPorGenero>> ItemsPorGeneroTerceroEnDocumento(EngineDocument doc, decimal idTransExcluir)
        {
            var items = new System.Collections.Generic.List<ItemsEnDocumentoPorGenero>();
            // The detail excluded by transaction id is skipped; lines that share that id would be
            // skipped as well.
            foreach (var item in doc.Detail.Where(x => x.NumIdTransaccion != idTransExcluir).ToList())
            {
                var t = await item.Merlin_ConceptosFacturacion.GetTagByGroup(EvvaRexTagsGroups.POS_DiaSinIVA, doc.Context);
                // CantidadEnPromo may be null on a detail and is stored as 0.
                items.Add(new ItemsEnDocumentoPorGenero() { Cantidad = item.NumCantidad, NumIdConcepto = item.NumIdConcepto, CantidadEnPromo = item.CantidadEnPromo ?? 0 /*no se asigna en enc y si en items*/, StrDescripcionConcepto = item.Merlin_ConceptosFacturacion.StrDescripcionConcepto, IdTagGenero = t == null ? 0 : t.IdTag, IdDocumento = item.StrIdDocumento });
            }
            return items;
        }

        static async Task<System.Collections.Generic.List<ItemsEnDocumentoPorGenero>> ItemsPorGeneroTerceroEnFecha(string idDocumentoExcluir, decimal idTercero, DateTime fecha, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"SELECT M.StrIdDocumento as IdDocumento, M.NumIdConcepto, M.NumCantidad as Cantidad, I.StrDescripcionConcepto, M.CantidadEnPromo 
FROM   Merlin_Movimientos as M with(nolock) INNER JOIN 
       Merlin_ConceptosFacturacion as I with(nolock) ON M.NumIdConcepto = I.NumIdConcepto AND 
       M.NumIdConcepto = I.NumIdConcepto 
WHERE  (M.IntIdModulo = 1) AND (M.StrIdDocumento IN 
       (SELECT    StrIdDocumento 
			FROM  Merlin_MovimientoDocumentosFacturacion_Enc with(nolock) 
			WHERE (NumIdContrato = @NumIdContrato) AND (dbo.fn_TruncTimePart(DatFechaDocumento) = @Fecha) AND (StrIdDocumento <> @StrIdDocumentoExcluir))) ";

                // The query does not return the tag group, so it is looked up per concept
                // afterwards; that is one lookup per row.
                var items = (await dpCx.QueryAsync<ItemsEnDocumentoPorGenero>(cmd, new { NumIdContrato = idTercero, Fecha = fecha, StrIdDocumentoExcluir = idDocumentoExcluir })).ToList();
                foreach (ItemsEnDocumentoPorGenero i in items)
                {
                    var concepto = new Merlin_ConceptosFacturacion() { NumIdConcepto = i.NumIdConcepto };
                    var t = await concepto.GetTagByGroup(EvvaRexTagsGroups.POS_DiaSinIVA, dpCx);
                    i.IdTagGenero = t == null ? 0 : t.IdTag;
                }
                return items;
            }
        }

        static async Task DiaSinIvaItem(EngineDocument doc, IDetalleMovimiento detalle, System.Collections.Generic.List<ItemsEnDocumentoPorGenero> itemsOtrosDoc, System.Collections.Generic.List<ItemsEnDocumentoPorGenero> itemsEsteDoc)
        {
            if (!doc.Header.Merlin_Modulos.BitAplicaVentas) return;
            var valorUVT = await Cache.GetParmAsync<decimal>("FACE_ValorUVT", doc.Context);
            var tagDiaSinIva = await detalle.Merlin_ConceptosFacturacion.GetTagByGroup(EvvaRexTagsGroups.POS_DiaSinIVA, doc.Context);
            detalle.EstadoValidar.HandleError(tagDiaSinIva == null, Errors.ITEMS_NoHabilitadoParaDiaSinIVA, tipo: TipoInconsistencia.Advertencia);
			if (tagDiaSinIva != null) {
                // The allowed amount is expressed in UVT units: the tag's auxiliary data may set
                // how many, otherwise 51 is used.
                double valoresUVT = (tagDiaSinIva.AuxTag != null && tagDiaSinIva.AuxTag.ExisteAuxiliar) ? tagDiaSinIva.AuxTag.GetAuxiliar<TagDiaSinIvaAuxiliar>().ValoresUVTPermitidos : 51.0;
                // Example: a UVT value of 40000 times 51 gives 2040000; the cast to int truncates
                // any fraction, and the result caps the line's unit price.
                var valorPermitidoDiaSinIva = (int)((double)valorUVT * valoresUVT);

                // The cap counts this line's quantity plus every line of the same tax-free tag
                // group in the customer's other documents for that date and in the rest of this
                // document; lines without a tag group carry 0 and never match a real tag.
                var cantidadDetalle = detalle.NumCantidad + itemsOtrosDoc.Where(i => i.IdTagGenero == tagDiaSinIva.IdTag).Sum(i => i.Cantidad) + itemsEsteDoc.Where(i => i.IdTagGenero == tagDiaSinIva.IdTag).Sum(i => i.Cantidad);

                // At or under the tag's maximum quantity and the price cap, every IVA line of the
                // detail is zeroed and its value moved into ValorImpuestoDescontado; over either
                // the detail keeps its taxes and no error is raised here.
                if (cantidadDetalle <= tagDiaSinIva.CantidadMaxima && detalle.NumValorFacturacion <= valorPermitidoDiaSinIva)
                {
                    // With an independent promotion the discount is carried by the promotion, so
                    // the line's own percentage is cleared to avoid discounting twice.
                    if (tagDiaSinIva.EntidadActual.BitPromocionIndependiente == true)
                    {
			            // Para este descuento existen tres posibilidades
			            // 1) Generar una promoción con el item en valor igual al valor antes de iva. En este caso el descuento lo realiza la promoción
			            // 2) Generar una promoción donde los items tienen un descuento igual al valor del iva. En este caso el descuento lo realiza la promoción
			            // 3) Generar una promoción con los items donde el descuento es igual al valor sin iva. En este caso el descuento lo realiza la promoción
                        detalle.NumPorcentajeDescuento = 0; //<- No se puede descontar si activa promoción independiente, PORQUE USA LAS 3 OPCIONES DE DESCUENTO
                    }

                    // The accumulator must be non-null before adding, since adding to a null
                    // nullable decimal keeps it null.
                    if (!detalle.ValorImpuestoDescontado.HasValue)
                        detalle.ValorImpuestoDescontado = (decimal)0;
                    using (var dpCx = Cx.CloneOrDefault(doc.Context))
                    {
                        try
                        {
                            foreach (var imp in detalle.Impuestos)
                            {
                                var itemImpuesto = await Cache.GetAsync<Merlin_ConceptosFacturacion>(imp.NumIdConcepto_Impuesto, dpCx);
                                // Only taxes whose concept is typed as IVA are removed; other
                                // taxes on the line stay as they are.
                                if (itemImpuesto.IntIdTipoImpuesto == (int)TiposDeImpuestos.IVA)
                                {
                                    var vlrImpuesto = imp.NumValorImpuesto;
                                    // Each IVA amount is added to the discounted total and
                                    // subtracted from ValorTotalImpuestos before the tax line is
                                    // zeroed, so the two totals stay consistent.
                                    detalle.ValorImpuestoDescontado += vlrImpuesto;
                                    detalle.ValorTotalImpuestos -= vlrImpuesto;
                                    imp.NumValorImpuesto = 0;
                                    imp.NumTasa = 0;
                                }
                            }
                        }
                        catch (Exception ex) {
							detalle.EstadoValidar.AddInconsistencia("", "DiaSinIva", ex);
						}
                    }
                }
            }
        }
		#endregion

		#region reserva abtito
        public static async Task AuxValidarFechasReservaEvento(EngineDocument doc)
        {
            // Only hotel orders are checked, and only when both dates are present; a start date
            // equal to the end date is accepted.
            doc.Header.EstadoValidar.HandleError(doc.Config.Module == Modules.PedidosHotel && (doc.HeaderAuxPedidos.DatFechaInicioEvento.HasValue && doc.HeaderAuxPedidos.DatFechaFinEvento.HasValue && doc.HeaderAuxPedidos.DatFechaInicioEvento.Value > doc.HeaderAuxPedidos.DatFechaFinEvento.Value), Errors.ABH_FechaFinalDeReserva);
			// A missing start date makes the comparison false, so no error is raised.
			doc.Header.EstadoValidar.HandleError(doc.Config.Module == Modules.PedidosHotel && doc.HeaderAuxPedidos.DatFechaInicioEvento < await doc.Context.NowOnServerAsync(), Errors.ABH_FechaDeReservaEnElPasado);
		}
		#endregion

        public static async Task AsignarTipoOperacionDianALoteESP(decimal idCiclo, EvvaRexTags tagOperacion, DapperContext context)
        {
            // The instance is created only to read the entity type used for tags.
            var doc = new Merlin_MovimientoDocumentosFacturacion_Enc();
            var cmd = @"insert into EvvaRex_Tags_EntidadesEtiquetadas(IdTipoEntidad, IdTag, IdEntidad)
    select @TipoEntidad As IdTipoEntidad, @Idtag as IdTag, StrIdDocumento as IdEntidad
        from Merlin_MovimientoDocumentosFacturacion_Enc
        where IdCicloFacturaESP = @IdCiclo
            and StrIdDocumento not in (select IdEntidad
                                            from EvvaRex_Tags_EntidadesEtiquetadas
                                            where IdTipoEntidad = @TipoEntidad
                                                and IdTag = @Idtag) ";
            await context.ExecuteAsync(cmd, new { Idtag = (int)tagOperacion, TipoEntidad = doc.TagTipoEntidad, IdCiclo = idCiclo });
        }

        /// <summary>
        /// Envía el documento a la DIAN. Determina si se debe preguntar por la impresión del reporte o si la misma debe hacerse de manera automática.
        /// Preferencia: enviar a impresión una vez la DIAN responda satisfactoriamente.
        /// </summary>
        /// <returns>AskFirst->Preguntar antes de imprimir el documento, DoNotPrint->No enviar a imprimir el documento.</returns>
        public static async Task<PrintAfterSend> SendFaceDocument(this EngineDocument doc)
        {
            string idDoc = doc.Header.StrIdDocumento;
            Modules module = (Modules)doc.Header.IntIdModulo;
            string guid = doc.MyGuid;
            EstadoProceso estado = doc.EstadoValidar;
            DapperContext context = doc.Context;

            PrintAfterSend retVal = PrintAfterSend.DoNotPrint;
            var profile = NotificationProfile.Log;

            // When the document cannot be sent, the result is DoNotPrint and nothing is notified.
            if (await SePuedeEnviarAsync(idDoc, module, context)) {
                doc.Header.HandleError(true, Errors.FACE_ImpresionPendienteDeAprobacionDian, tipo: TipoInconsistencia.Informacion);

                using (var dpCx = Cx.CloneOrDefault(context)){
                    var model = new ApiGenericModel(dpCx.GetCredentials())
                        .Add(ApiParm.idENC, idDoc)
                        .Add(ApiParm.Context, guid);

                    // A pending notification is recorded and pushed before the synchronous call,
                    // so it exists even if the send fails.
                    await LocalNotificationFuncs.SaveChangesAsync(
                        LocalNotificationFuncs.ChangeProfile(
                            LocalNotificationFuncs.AddApiCommand(
                                LocalNotificationFuncs.ChangeDescriptionTo(
                                    LocalNotificationFuncs.RemoveAddedOptions(
                                        LocalNotificationFuncs.Get(Notification.PendingToInvoiceInWebIntegration, idDoc, dpCx)
                                        )
                                , "Solicitando envío de documento electrónico.")
                            , NCOperations.ApiNotify, model)
                        , profile));

                    await Push(idDoc, null, dpCx);

                    using (EvvaRexWebApiService svcClient = await ServicesFactory.GetAPIService()) {
                        var svc = new FactE(svcClient);

                        try
                        {
                            var result = await svc.EnviarDocumentoSyncAsync(model.ToZJson(false));
                            // The reply is unzipped and deserialized; a failure in either is
                            // logged with the send error and does not change the return value.
                            var resultDes = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRexSoaResult>(result.UnzipBase64String());
                        }
                        catch (Exception ex)
                        {
                            estado.AddInconsistencia("", "InteractiveDocumentsBO.SendFaceDocument()", ex);
                        }
                    }
                    //Lo que ha pasado hasta aqui, se considera exitoso a nivel de transaccion de documento electronico.
                    retVal = PrintAfterSend.AskFirst;
                }
            }
            return retVal;
        }
    }
}
