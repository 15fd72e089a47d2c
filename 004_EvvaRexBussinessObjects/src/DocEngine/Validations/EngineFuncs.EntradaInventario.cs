/*
 * Imports a supplier's electronic purchase-receipt report as a new purchase-invoice document. It
 * runs only when the report's work result succeeded. First it maps each report line to an internal
 * item and each reported tax to a tax concept, and it folds zero-price lines into matching item
 * lines as gifts. Then it creates the document, fills the header and the detail lines, saves it,
 * and runs the follow-up steps. The local delegates share the captured doc, progreso, tieneDetalle
 * and decimal-count variables, so they can only run inside the using block after CreateDocument.
 * The method returns false when the work result failed or when saving returns no id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Realiza la importación de un informe de recepción de compra a un documento (Entrada por proveedor).
        /// </summary>
        /// <param name="informeCompra">Un informe de recepción de compra proveniente de una pasarela</param>
        /// <param name="context"><see cref="DapperContext"/></param>
        /// <returns>Si el documento fue o no importado exitosamente</returns>
        public static async Task<bool> aVALRONEXEntradaInventario(InformeRecepcionFactECompra informeCompra, DapperContext context)
        {
            // These copies are captured by the PropertyChanged handler below. That handler
            // validates against the original report and clones the original context, not the
            // per-line context1.
            InformeRecepcionFactECompra tmpCompra = informeCompra;
            DapperContext tmpContext = context;
            // When the work result did not succeed, nothing is created and the method falls
            // through to return false at the end.
            ErrorHandlerTaskResult handled = informeCompra.GetWorkResult();

            if (handled.worked)
            {
                // Resolves one line's internal item. It sets the report's supplier id on the
                // equivalence info before passing that info to SetItemEquivalenteProveedor, then
                // takes NumIdConcepto from the result, which is 0 when nothing was found.
                Func<InformeRecepcionFactECompra, InformeRecepcionFacECompraDetalle, DapperContext, Task> prepararDetalle = async delegate (InformeRecepcionFactECompra info, InformeRecepcionFacECompraDetalle det, DapperContext context1)
                {
                    det.InfoEquivalente.IdProveedor = info.IdTerceroEvvaRex;
                    await ItemFuncs.SetItemEquivalenteProveedor(det, det.InfoEquivalente, context1);
                    det.NumIdConcepto = det.InfoEquivalente.NumIdConcepto != 0M ? det.InfoEquivalente.NumIdConcepto : 0M;
                    // A line without an equivalent item gets an error naming the line. The
                    // delegate still goes on to build its search parameters and event handler.
                    det.HandleError(det.NumIdConcepto == 0M, Errors.COMPRAS_NoSeEncontroItemEquivalente, new object[] { det.Nombre }, TipoInconsistencia.Error, null, true);
                    // The search parameters carry det as state for the ItemEncontrado callback.
                    // The selected item is preloaded only when an id was resolved.
                    det.BusqItemParms = EvvaRex.BussinessObjects.Search.SearchFuncs.GetSearchItemParms(context1, 0, new Action<object, SearchResults, object>(ItemEncontrado), det);
                    if (det.NumIdConcepto != 0M)
                    {
                        det.BusqItemParms.SelectedItem = await EvvaRex.BussinessObjects.Search.SearchFuncs.GetItemById(det.NumIdConcepto, context1);
                    }
                    // Every later property change on a line re-runs
                    // ValidacionesRecepcionCompraDetalle for that property name, in its own cloned
                    // context that is disposed afterwards. The handler is an async delegate, so
                    // the raiser does not wait for validation to finish.
                    det.PropertyChanged += async delegate(object sender, PropertyChangedEventArgs e)
                    {

                        InformeRecepcionFacECompraDetalle detalle = sender as InformeRecepcionFacECompraDetalle;
                        if (detalle != null)
                        {
                            using (DapperContext dpCx = Cx.Clone(tmpContext))
                            {

                                await VldFuncs.ValidateObject(tmpCompra, detalle, ValidacionesRecepcionCompraDetalle, e.PropertyName, dpCx);
                            }
                        }
                    };

                    // CantidadInterna is used later in crearDetalle: when it is greater than 1,
                    // the unit values are divided by it.
                    if (det.InfoEquivalente != null)
                    {
                        det.CantidadInterna = det.InfoEquivalente.CantidadInterna;
                    }
                };

                foreach (InformeRecepcionFacECompraDetalle det in informeCompra.Detalle)
                {
                    DapperContext context1 = context;
                    await prepararDetalle(informeCompra, det, context1);

                    // Looks up the taxes configured for the line's item. It keeps the concept
                    // whose TiposImpuesto tag code equals the reported TipoImpuesto, and when
                    // several match, the last one wins. Lines with no item return 0 and raise no
                    // tax error here.
                    Func<InformeRecepcionFactECompraImpuestos, Task<decimal?>> buscarIdConceptoImpuesto = async delegate (InformeRecepcionFactECompraImpuestos impuestoDoc)
                    {
                        decimal idImpuesto = 0;
                        if (det.NumIdConcepto != 0M)
                        {
                            List<Merlin_Impuestos_x_Concepto> impuestos = await ItemFuncs.GetImpuestosPorConcepto(det.NumIdConcepto, context1);
                            foreach (var impuesto in impuestos)
                            {
                                var tag = await impuesto.Merlin_ConceptosFacturacion1.GetTagByGroup(EvvaRexTagsGroups.TiposImpuesto, context1);
                                if (tag!= null && impuestoDoc.TipoImpuesto == tag.Codigo)
                                    idImpuesto = impuesto.NumIdConcepto_Impuesto;
                            }

                            // When no tax concept matched and the cache parameter is on, a
                            // reported tax whose tag is one of the two listed ids is moved into
                            // cost. For example, a subtotal of 1000 with a tax of 50 becomes a
                            // subtotal of 1050, and the tax is removed from the line.
                            async Task<bool> AsumirImpuestoSaludable()
                            {
                                bool asumir = await CacheInfo.Cache.GetParmAsync<bool>("EnComprasLlevarImpuestoSaludableAlCosto", context1);
                                if (idImpuesto != 0 || !asumir)
                                    return false;

                                var tagcodeImpuestoDoc = await TagExtensions.GetTagByCodeAsync(EvvaRexTagsGroups.TiposImpuesto, impuestoDoc.TipoImpuesto, context1);
                                if (tagcodeImpuestoDoc != null
                                    && (tagcodeImpuestoDoc.IdTag == 12327
                                    || tagcodeImpuestoDoc.IdTag == 12326)
                                     )
                                {
                                    if (asumir)
                                    {
                                        det.SubTotalAntesImpuestos += impuestoDoc.Valor;
                                        det.Impuestos.Remove(impuestoDoc);
                                        return true;
                                    }
                                }
                                return false;


                            }

                            // Because && short-circuits, AsumirImpuestoSaludable runs only when no
                            // concept matched. The error is raised only if that call did not
                            // absorb the tax into cost.
                            det.HandleError(idImpuesto == 0 && !await AsumirImpuestoSaludable(), Errors.COMPRAS_ItemImportarReportaImpuestoSinEquivalente, new object[] { string.Format("{0} Tasa: {1}", impuestoDoc.Nombre, impuestoDoc.Tasa) }, TipoInconsistencia.Error);
                        }
                        return idImpuesto;
                    };

                    // The loop runs over a ToList copy because AsumirImpuestoSaludable can remove
                    // the current tax from det.Impuestos, and changing a list while looping over
                    // it with foreach throws.
                    foreach (InformeRecepcionFactECompraImpuestos impuestoDet in det.Impuestos.ToList())
                    {
                        impuestoDet.NumIdConceptoImpuesto = (await buscarIdConceptoImpuesto(impuestoDet)) ?? 0M;
                    }
                }

                // Zero-price lines are treated as gifts. When another line has the same item, the
                // gift's quantities are added to that line, both as quantity and as gift quantity.
                // Its taxes are merged by type and rate, or appended when no match exists, and the
                // gift line is removed. For example, item 5 with quantity 10 plus a free line of
                // item 5 with quantity 2 becomes one line with quantity 12, of which 2 are gifts.
                Action agruparObsequios = delegate
                {
                    // The gift list is a snapshot, so removing merged lines from Detalle does not
                    // disturb this loop.
                    List<InformeRecepcionFacECompraDetalle> obsequios = informeCompra.Detalle.Where(x => x.PrecioUnitario == 0M).ToList();
                    foreach (var item in obsequios)
                    {
                        var itemPrincipal = informeCompra.Detalle.FirstOrDefault(x => x.NumIdConcepto == item.NumIdConcepto && x.IdLinea != item.IdLinea);
                        if (itemPrincipal != null)
                        {
                            itemPrincipal.Cantidad += item.Cantidad;
                            itemPrincipal.CantidadObsequio += item.Cantidad;

                            foreach (var impuestoSuma in item.Impuestos)
                            {
                                var impuesto = itemPrincipal.Impuestos.FirstOrDefault(x => x.TipoImpuesto == impuestoSuma.TipoImpuesto && x.Tasa == impuestoSuma.Tasa);
                                if (impuesto != null)
                                {
                                    impuesto.Base += impuestoSuma.Base;
                                    impuesto.Valor += impuestoSuma.Valor;
                                }
                                else
                                {
                                    itemPrincipal.Impuestos.Add(impuestoSuma);
                                }
                            }

                            itemPrincipal.CantidadTotal += item.CantidadTotal;
                            itemPrincipal.CantidadTotalObsequio += item.CantidadTotal;
                            informeCompra.Detalle.Remove(item);
                        }
                        else
                        {
                            // An unmatched gift line stays in the document, and its whole quantity
                            // counts as gift.
                            item.CantidadTotalObsequio = item.CantidadTotal;
                        }
                    }
                };

                agruparObsequios();

                // These are assigned inside the using block below, before any delegate that reads
                // them is called.
                EngineDocument doc = null;
                ProgresoTarea progreso = null;
                bool tieneDetalle = false;
                int decimalesValorUnitario = 0;
                int decimalesCosto = 0;

                // Copies the supplier reference, UUID, dates, payment method and credit flag onto
                // the header while LockInpc is in effect, and chooses the transactional concept.
                // Only four of those columns are written to the database here. Afterwards, the
                // header is validated as a whole and then again for IntIdConceptoTransaccional.
                Func<Task> referenciarCompraProveedor = async delegate
                {
                    LockInpc(doc);
                    doc.Header.StrDocReferenciaCompras = informeCompra.Documento;
                    doc.Header.Importado = true;
                    doc.Header.CompraACredito = informeCompra.PaymentMeans == PaymentMeans.AccountingLines;
                    doc.Header.FaceUUID = informeCompra.UUID;
                    doc.Header.DatFechaVencimiento = informeCompra.FechaVencimiento;
                    doc.Header.DatFechaDocumento = informeCompra.FechaEmision;
                    doc.IdMedioPago = informeCompra.IdMedioDePago;
                    doc.Header.ForzarImpuestosIncluidosCompras = null;
                    // Picks the transactional concept from a cache parameter based on the payment
                    // means: cash and credit each have their own parameter. None raises a header
                    // error, and any other value leaves the concept unchanged.
                    async Task AsignarConcepto()
                    {
                        switch (informeCompra.PaymentMeans)
                        {
                            case PaymentMeans.None:

                                sinMedioDePago();


                                void sinMedioDePago()
                                {
                                    doc.Header.HandleError(informeCompra.PaymentMeans == PaymentMeans.None, Errors.COMPRAS_DocumentoElectronicoNoEspecificaCreditoContado);
                                }
                                break;

                            case PaymentMeans.Cash:
                                await contado();
                                break;

                            case PaymentMeans.AccountingLines:
                                await credito();
                                break;
                        }
                    }

                    await AsignarConcepto();
                    using (DapperContext dpCx = Cx.Clone(context))
                    {
                        await dpCx.UpdateAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(doc.Header, doc.Header.GetMemberNames(g => new { StrDocReferenciaCompras = g.StrDocReferenciaCompras, Importado = g.Importado, FaceUUID = g.FaceUUID, ForzarImpuestosIncluidosCompras = g.ForzarImpuestosIncluidosCompras }));
                    }
                    doc.AddToRefreshHeaderList(nameof(doc.Header.StrDocReferenciaCompras));
                    doc.AddToRefreshHeaderList(nameof(doc.Header.DatFechaDocumento));
                    doc.AddToRefreshHeaderList(nameof(doc.Header.DatFechaVencimiento));
                    UnLockInpc(doc);
                    await doc.Config.Behavior.ValidateEnc(doc.Header, doc);
                    await doc.Config.Behavior.ValidateEnc(doc.Header, doc, nameof(doc.Header.IntIdConceptoTransaccional));

                    doc.RefreshFields();

                    async Task contado()
                    {
                        await AsignarConTransCompraAsync(doc, await CacheInfo.Cache.GetParmAsync<int>("ComprasImportarConceptoTransContado", context));
                    }

                    async Task credito()
                    {
                        await AsignarConTransCompraAsync(doc, await CacheInfo.Cache.GetParmAsync<int>("ComprasImportarConceptoTransCredito", context));
                    }
                };

                // Adds the lines only when the new document had none when it was created.
                // Otherwise it flags an approval-required inconsistency and adds nothing. Each
                // line is created, its cost center is validated when present, and its reported
                // taxes are added directly with the report's rate, base and value.
                Func<Task> agregarDetalle = async delegate
                {
                    if (tieneDetalle)
                    {
                        doc.Header.HandleError(tieneDetalle, Errors.COMPRAS_DocumentoConDetalle, null, TipoInconsistencia.RequiereAprobacion);
                        return;
                    }
                    doc.Config.ModoTotalizar = ModoTotalizar.EnEstaTransaccion;
                    doc.Config.ModoProcesamiento = ModoProcesamiento.Normal;

                    foreach (InformeRecepcionFacECompraDetalle item in informeCompra.Detalle)
                    {
                        progreso.ActualizarProgreso(item.Nombre);
                        MovimientoBase nuevoItem = await crearDetalle(item);
                        if (nuevoItem.IntIdCentroDeCostos.HasValue) await doc.Config.Behavior.ValidateDet(doc, nuevoItem, nameof(nuevoItem.IntIdCentroDeCostos));
                        foreach (InformeRecepcionFactECompraImpuestos impuesto in item.Impuestos)
                        {
                            await AddImpuestoDirecto(doc, nuevoItem, impuesto.NumIdConceptoImpuesto, impuesto.Tasa, impuesto.Base, impuesto.Valor);
                        }
                        nuevoItem.DontHandleOnPropertyChanged = false;
                    }
                    // Cash information is added after every line exists. Then the Importado flag
                    // is cleared on each line.
                    await AgregarInfoCaja(doc);
                    await DesbloquearTransDetalle();

                    // Lines are created with Importado set to true. Here each line is flipped to
                    // false, and only that column is persisted, using the detail alias and a
                    // cloned context per line.
                    async Task DesbloquearTransDetalle()
                    {
                        foreach (MovimientoBase det in doc.Detail)
                        {
                            using (DapperContext dpCx = Cx.Clone(doc.Context))
                            {
                                det.Importado = false;
                                await dpCx.UpdateAsync<MovimientoBase>(det, nameof(det.Importado), null, doc.Config.Behavior.DetBehavior.DetailAlias);
                            }
                        }
                    }

                    async Task<MovimientoBase> crearDetalle(InformeRecepcionFacECompraDetalle detalle)
                    {
                        Merlin_ConceptosFacturacion tmpItem = await ItemFuncs.GetItemAsync(detalle.NumIdConcepto, doc.Context);
                        // The entered unit value adds the discount back, while the net unit value
                        // excludes it. For example, a subtotal of 900 with a discount of 100 and a
                        // quantity of 10 gives 100 and 90. With a CantidadInterna of 6, those
                        // become about 16.67 and 15.
                        decimal valorUnitarioDigitado = ((decimal)(detalle.SubTotalAntesImpuestos + detalle.ValorDescuento) / (decimal)detalle.Cantidad);
                        decimal valorUnitario = decimal.Divide(detalle.SubTotalAntesImpuestos, detalle.Cantidad);
                        decimal valorUnitarioFinal = detalle.CantidadInterna > 1 ? valorUnitario / detalle.CantidadInterna : valorUnitario;
                        decimal valorUnitarioFinalDigitado = detalle.CantidadInterna > 1 ? valorUnitarioDigitado / detalle.CantidadInterna : valorUnitarioDigitado;

                        // Quantities come from CantidadTotal, which agruparObsequios may have
                        // increased. The billing value is rounded to the unit-value decimals and
                        // the unit cost to the cost decimals, while NumCostoTotal keeps the
                        // unrounded subtotal.
                        MovimientoBase newDet = new MovimientoBase
                        {
                            NumIdContrato = doc.Header.NumIdContrato,
                            IntIdEmpresa = await CacheInfo.Cache.GetParmAsync<int>("IntIdEmpresa", doc.Context),
                            StrIdDocumentoCruceOriginal = string.Empty,
                            IntIdModulo = doc.Header.IntIdModulo,
                            IntDiasEnServicio = 0,
                            NumIdProyectoCliente = 0,
                            NumIdtransaccionreferencia = 0,
                            IntIdUM = tmpItem.IntIdUM,
                            NumValorMonedaTrans = detalle.SubTotalAntesImpuestos * doc.Header.NumValorTrm,
                            IntIdConceptoTransaccional = doc.Header.IntIdConceptoTransaccional,
                            DontHandleOnPropertyChanged = false,
                            NumIdConcepto = detalle.NumIdConcepto,
                            Merlin_ConceptosFacturacion = tmpItem,
                            NumCantidadDigitada = detalle.CantidadTotal,
                            NumCantidad = detalle.CantidadTotal,
                            NumCantidadObsequio = detalle.CantidadTotalObsequio,
                            NumValorFacturacionDigitado = Math.Round((valorUnitarioFinalDigitado), decimalesValorUnitario),
                            NumValorFacturacion = Math.Round((valorUnitarioFinal), decimalesValorUnitario),
                            NumCostoUnitaro = Math.Round((valorUnitarioFinal), decimalesCosto),
                            NumCostoTotal = detalle.SubTotalAntesImpuestos,
                            StrObservacionConcepto = tmpItem.StrDescripcionConcepto,
                            StrIdCr_Db = doc.Header.Merlin_Modulos.StrIdCrDb_Detalle,
                            StrListaCiclos = string.Empty,
                            IntIdLista = (await ItemFuncs.GetListaSistema(context)).IntIdLista,
                            NumIdprecio = (await ItemFuncs.GetIdPrecioDelSistemaByItemAsync(detalle.NumIdConcepto, doc.Context)).NumIdPrecio,
                            NumIdTercero = null,
                            NumIdConceptoEmpaque = null,
                            NumPorcentajeDescuento = detalle.PorcentajeDescuento,
                            NumValorDescuentoComercial = detalle.ValorDescuento,
                            NumCuotas = 0,
                            NumValor = detalle.SubTotalAntesImpuestos,
                            IntIdCentroDeCostos = informeCompra.IdCentroDeCostos,
                            ModoDescuento = detalle.ValorDescuento > 0 ? ModoDescuento.RebajaDirecta : ModoDescuento.SinDescuento,
                            Importado = true,
                            StrUsuarioGenera = context.UserName,
                            DatFechaGenera = DateTime.Now,
                            RegistroConfirmado = true
                        };

                        // Inventory-controlled items get warehouse 0 and the inventory movement
                        // configured on the header's module.
                        if (tmpItem.BitControlInventario)
                        {
                            newDet.IntIdBodega = 0;
                            newDet.IntIdMovimientoInv = doc.Header.Merlin_Modulos.IntIdMovimientoInv;
                        }
                        doc.Detail.Add(newDet);
                        return newDet;
                    }

                };

                // Saves the document, opens it by id and ends the progress display. Success means
                // a non-null id.
                async Task<bool> guardarProgramaticamente()
                {
                    string idDoc = await SaveProgramaticDocument(doc, false);
                    await Funcs.AbrirDocumento(idDoc, GetDocDefinitionFacturaCompra().MyGuid, doc.Context);
                    progreso.FinalizarProgreso();
                    return idDoc != null;
                }

                // Checks the purchase status only for a non-dummy document with a credit
                // transactional concept, a UUID, and a TiposFEC tag that
                // EsFacturaSujetaResolucion085 accepts.
                async Task validarEstadoCompraSiAplica()
                {
                    if (!await DocEsDummieAsync(doc) && doc.Header.Merlin_ConceptosTransaccionales.BitTransaccionCredito && !doc.Header.FaceUUID.IsNullOrEmptyOrWhiteSpace())
                    {
                        var tipoDoc = await doc.Header.GetTagByGroup(EvvaRexTagsGroups.TiposFEC, context);
                        if (!EsFacturaSujetaResolucion085(tipoDoc)) return;
                        await ApiFuncs.RevisarEstadoCompra(doc.Header, doc.Header.StrIdDocumento);
                    }
                }

                // Moves the source file into a Procesados subfolder next to it. The subfolder is
                // named from the contract's NIT and user name, trimmed and passed through
                // RemoveSpecials and joined by a hyphen. The folder is created first so the move
                // has a destination.
                void moverArchivoAprocesados()
                {

                    string pathBase = Path.GetDirectoryName(informeCompra.RutaArchivoImportado);
                    string pathDestino = Path.Combine(pathBase, "Procesados", doc.Header.Merlin_Contratos.StrNitUsuario.Trim().RemoveSpecials(false) + "-" + doc.Header.Merlin_Contratos.StrNombreUsuario.Trim().RemoveSpecials(false));
                    FileHelper.MakeDir(pathDestino);
                    File.Move(informeCompra.RutaArchivoImportado, Path.Combine(pathDestino, System.IO.Path.GetFileName(informeCompra.RutaArchivoImportado)));



                }

                // Tags the header with the TiposFEC tag whose code equals the report's
                // InvoiceTypeCode. It does nothing when the code is blank or no tag exists.
                async Task AsignarTagDocOriginalVenta()
                {
                    if (informeCompra.InvoiceTypeCode.IsNullOrEmptyOrWhiteSpace()) return;
                    var tag = await TagExtensions.GetTagByCodeAsync(EvvaRexTagsGroups.TiposFEC, informeCompra.InvoiceTypeCode, context);
                    if (tag != null)
                        await doc.Header.SetTag(EvvaRexTagsGroups.TiposFEC, (EvvaRexTags)tag.IdTag, context);
                }

                // Disposing doc at the end of this block ends its use. The decimal counts are read
                // before agregarDetalle because crearDetalle rounds with them.
                using (doc = await CreateDocument(GetDocDefinitionFacturaCompra().Config, context))
                {
                    await doc.Header.StipulateConceptoPago();
                    progreso = new ProgresoTarea(
                        "Proceso de importación",
                        "Validando documento",
                        informeCompra.Detalle.Count());
                    doc.Header.RefreshHeader();
                    decimalesValorUnitario = await CacheInfo.Cache.GetParmAsync<int>(ParmConstants.PARAM_CO_IMPORTARFACEXML_LARGO_VALOR_UNITARIO, doc.Context);
                    decimalesCosto = await CacheInfo.Cache.GetParmAsync<int>(ParmConstants.PARAM_CO_IMPORTARFACEXML_LARGO_COSTO, doc.Context);
                    // This must be read before agregarDetalle adds lines, because agregarDetalle
                    // relies on it to refuse documents that already had a detail.
                    tieneDetalle = doc.Detail.Any();
                    await referenciarCompraProveedor();
                    await agregarDetalle();
                    // The gateway id is 0 when the header has no PasarelasOperacionesFEC tag. For
                    // credit purchases through the TRIPACK gateway, the due date becomes the
                    // document date plus 14 days, set in memory before the save.
                    decimal idPasarela = (await doc.Header.GetTagByGroup(EvvaRexTagsGroups.PasarelasOperacionesFEC, context))?.IdTag ?? 0;
                    if (informeCompra.PaymentMeans == PaymentMeans.AccountingLines)
                        if (idPasarela == (decimal)EvvaRexTags.PASARELA_FAEV_TRIPACK)
                            doc.Header.DatFechaVencimiento = doc.Header.DatFechaDocumento.Value.AddDays(14);
                    // When saving fails, the status check, the file move and the tagging are all
                    // skipped.
                    if (!await guardarProgramaticamente()) return false;
                    await validarEstadoCompraSiAplica();
                    moverArchivoAprocesados();
                    await AsignarTagDocOriginalVenta();
                    return true;
                }
            }
            return false;
        }
    }
}
