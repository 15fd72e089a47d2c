/*
 * Folds source documents (orders, quotes, services, remissions, service orders) into a target
 * document such as an invoice, and holds helpers that fill header data (table, footer text,
 * document type, workstation settings, reservations). For each source line a copy is made, linked
 * back to its origin, validated, saved and, when it has a packaging concept, placed into one or
 * more packages. The source line is then stamped with the id of the document that consumed it.
 * Validation problems are gathered in the header's EstadoValidar instead of stopping the save.
 * Within one save, idMap maps each source transaction id to its new id so that child lines can be
 * re-parented to the new copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;


namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        private static async Task AgregarDocumentosAFactura(this EngineDocument factura,
                                                            List<EngineDocument> documentos,
                                                            IProgreso progreso,
                                                            DapperContext dpCx)
        {
            factura.CodeInit(nameof(EngineFuncs), nameof(AgregarDocumentosAFactura));
            // Documents are processed one by one with the same DapperContext. Each document's
            // failure is caught inside the loop, so the remaining documents are still attempted.
            foreach (var doc in documentos)
            {
                try
                {

                    // The source document takes the invoice's context before its transaction
                    // starts and before its configuration is read. All lookups below therefore run
                    // against the invoice's context.
                    doc.Context = factura.Context;
                    doc.BeginTransaction(() => dpCx.BeginTransaction());
                    var config = await doc.GetConfigAsync(doc.Context);
                    bool actualizarCuentasporCobrar = config != null && config.BitAfectaCuentasxCobrar;
                    var tipodoc = await doc.GetTypeDocAsync(doc.Context);

                    // Orders, quotes and services are merged through AgregarPedido. Remissions and
                    // service orders go through AgregarRemision. Any other module is recorded as
                    // an ERROR inconsistency on the invoice and the document is not merged.
                    switch (doc.Config.Module)
                    {
                        case Modules.PEDIDOS:
                            await AgregarPedido(factura, doc, progreso, dpCx);
                            break;
                        case Modules.COTIZACIONES:
                            await AgregarPedido(factura, doc, progreso, dpCx);
                            break;
                        case Modules.SERVICIOS:
                            await AgregarPedido(factura, doc, progreso, dpCx);
                            break;
                        case Modules.REMISIONES:
                            await AgregarRemision(factura, doc, progreso, dpCx);
                            break;
                        case Modules.ORDEN_DE_SERVICIO:
                            await AgregarRemision(factura, doc, progreso, dpCx);
                            break;
                        default:
                            factura.Header.EstadoValidar.AddInconsistencia("", $"{nameof(EngineFuncs)}.DocDerivados.{nameof(AgregarDocumentosAFactura)}({doc.Header.StrIdDocumento}), " + string.Format(Errors.DOCUMENTO_NosePudoAplicarModuloBaseNoPermitido.Descripcion, doc.Header.Merlin_Modulos.DefaultDetailBehavior), TipoInconsistencia.ERROR);
                            break;
                    }

                    // The check reads the invoice's validation state, not a per-document one. Once
                    // the invoice holds any inconsistency, the current document is not linked to
                    // the invoice.
                    if (!factura.Header.EstadoValidar.TieneInconsistencias)
                    {
                        doc.Header.StrIdDocumentoFactura = factura.Header.StrIdDocumento;
                        // Only the StrIdDocumentoFactura column of the source header is written,
                        // so the other header fields stay unchanged in storage.
                        await dpCx.UpdateAsync(doc.Header, new List<string>() { nameof(doc.Header.StrIdDocumentoFactura) }, default, default);
                    }
                }
                catch (Exception ex)
                {
                    // An exception is turned into a Critical inconsistency on the invoice that
                    // carries the line number reported by GetLastLineNumeber. The loop then moves
                    // on instead of rethrowing.
                    int intLine = doc.GetLastLineNumeber(ex);
                    factura.Header.EstadoValidar.AddInconsistencia("", $"DocumentEngine-EngineDocDerivados.AgregarDocumentosAFactura-{factura.Header.StrIdDocumento}-Error in Line:{intLine}: " + ex.Message, TipoInconsistencia.Critical);
                }

            }

        }

        /// <summary>
        /// Changes the header in memory only. Registering the field name in the update list lets a
        /// later header update write just this column.
        /// </summary>
        private static void AsignarMesa(EngineDocument document, int? intIdMesa)
        {
            document.Header.IntIdMesa = intIdMesa;
            document.AddToUpdateHeaderList(nameof(document.Header.IntIdMesa));
        }

        private static async Task AsignarPieDePaginaAsync(EngineDocument document, EngineConfig config, DapperContext context)
        {
            // A configuration with no document type (IdTipoDocumento == 0) records
            // DOCUMENTO_ModuloSinDocumentoAsignado with the module as its argument. The method
            // then stops before any lookup is made.
            document.Header.EstadoValidar.HandleError(config.IdTipoDocumento == 0, Errors.DOCUMENTO_ModuloSinDocumentoAsignado, new object[] { document.Config.Module });
            if (document.Header.EstadoValidar.HasError(Errors.DOCUMENTO_ModuloSinDocumentoAsignado)) return;

            // The lookups run on a clone of the given context, disposed when the block ends.
            using (var dpCx = Cx.Clone(context))
            {
                var tipoDocumento = await Cache.GetAsync<Merlin_TiposDocumentos>(document.Config.IdTipoDocumento, document.Context, false);
                // The observation becomes the trimmed footer of the document type only when the
                // type is found and the AsignarPieDePaginaAObservaciones parameter is true. A
                // missing type, a false parameter or a null footer all leave an empty string.
                document.Header.StrObservacionDocumento = tipoDocumento == null
                    ? string.Empty
                    : await Cache.GetParmAsync<bool>("AsignarPieDePaginaAObservaciones", dpCx, false) ? tipoDocumento.StrPiePagina?.Trim() ?? string.Empty : string.Empty;
                document.Header.Merlin_TiposDocumentos = tipoDocumento;
                document.AddToUpdateHeaderList(nameof(document.Header.StrObservacionDocumento));
            }
        }

        private static async Task AsignarTipoDocumentoAsync(Merlin_ParametrosEmpresa_Estaciones estacion, EngineConfig config, DapperContext context)
        {
            // The configured type is kept when it is non-zero. Otherwise one is chosen for the
            // module and the station's IdSede, and a null station passes a null IdSede. A null
            // result becomes 0 through GetValueOrDefault.
            int? tmpIdDocumento = config.IdTipoDocumento == 0
                ? (await DocumentTypeSelectorAsync(config.Module, estacion?.IdSede, context)).GetValueOrDefault()
                : config.IdTipoDocumento;
            // Zero or null is stored as 0. For example, a selector result of 7 gives 7, and a null
            // result gives 0, which AsignarPieDePaginaAsync later reports as a missing document
            // type.
            config.IdTipoDocumento = tmpIdDocumento.IsZeroOrNull() ? 0 : tmpIdDocumento.Value;
        }

        private static async Task CargarConfiguracionEstacionAsync(DapperContext context)
        {
            // Workstation settings are keyed by the machine name. They are loaded only when the
            // cache has no entry, then read again with the last flag set to true.
            if (await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(context.MachineName, context, false) == null)
            {
                await Funcs.LoadWorkStationConfig(context, null);
                await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(context.MachineName, context, true);
            }
        }

        /// <summary>
        /// Matches reservations by concept id. The first reservation in detalleActual with the
        /// line's concept is reused. When none matches, a new reservation is added to the line's
        /// own reservation list, not to detalleActual.
        /// </summary>
        private static void AgregarDetalleReserva(IDetalleMovimiento det, EngineDocument doc, List<Merlin_Movimientos_Pedidos_DetalleReserva> detalleActual)
        {
            var detReserva = detalleActual.FirstOrDefault(x => x.NumIdConcepto == det.NumIdConcepto);
            if (detReserva == null)
            {
                // The reservation date is the event start date, or the current time when there is
                // none, passed through TruncTime. Its concept carries only the description copied
                // from the line's concept.
                var nuevaReserva = new Merlin_Movimientos_Pedidos_DetalleReserva()
                {
                    NumIdTransaccion = det.NumIdTransaccion,
                    NumIdConcepto = det.NumIdConcepto,
                    Fecha = (doc.HeaderAuxPedidos.DatFechaInicioEvento ?? DateTime.Now).TruncTime(),
                    Cantidad = det.NumCantidad,
                    Merlin_ConceptosFacturacion = new Merlin_ConceptosFacturacion() { StrDescripcionConcepto = det.Merlin_ConceptosFacturacion.StrDescripcionConcepto }
                };
                det.Merlin_Movimientos_Pedidos_DetalleReserva.Add(nuevaReserva);
            }
            else
            {
                ActualizarCantidadReserva(detReserva, det.NumCantidad, detalleActual);
            }
        }

        /// <summary>
        /// The existing reservation of a concept takes the line's current quantity; the other
        /// reservations in the list keep theirs.
        /// </summary>
        private static void ActualizarCantidadReserva(Merlin_Movimientos_Pedidos_DetalleReserva reserva, decimal cantidad, List<Merlin_Movimientos_Pedidos_DetalleReserva> detalleActual)
        {
            reserva.Cantidad = cantidad;
        }

        private static async Task GuardarDocumentoFacturaComoPedido(this EngineDocument documento, EngineDocument factura, IProgreso progreso, DapperContext dpCx)
        {
            // OrderByDescending on a bool puts combo lines (true) before the others. Each combo is
            // therefore saved and entered in idMap before the lines that point to it are
            // re-parented.
            var orderedDetalle = documento.Detail.OrderByDescending(d => d.Merlin_ConceptosFacturacion.BitEsCombo);
            var idMap = new Dictionary<decimal, decimal>();

            foreach (var detalleBase in orderedDetalle)
            {
                // A combo line takes its quantity from the typed quantity alone. All of its
                // packages are created after it is saved, through ProcesarDeterminaciones.
                if (detalleBase.Merlin_ConceptosFacturacion.BitEsCombo)
                {
                    progreso.ActualizarProgreso(detalleBase.Merlin_ConceptosFacturacion.StrDescripcionConcepto);
                    var detCombo = ClonarDetalle(documento, detalleBase);
                    detalleBase.StrIdDocumentoCausacion = documento.Header.StrIdDocumento;
                    detCombo.NumCantidadDigitada = detalleBase.NumCantidadDigitada;
                    // Value throws when NumCantidadDigitada is null.
                    detCombo.NumCantidad = detCombo.NumCantidadDigitada.Value;
                    detCombo.StrIdDocumentoreferencia = detalleBase.StrIdDocumento;
                    detCombo.StrIdCr_Db = null;
                    detCombo.IdProduccionComanda = detalleBase.IdProduccion;

                    if (detCombo.Merlin_ConceptosFacturacion.BitControlInventario)
                    {
                        detCombo.IntIdMovimientoInv = documento.Header.IntIdMovimientoInv;
                        detCombo.IntIdBodega = documento.Header.IntIdBodega;
                    }
                    // Re-parenting must run before validation and saving, so the new line is
                    // checked and stored with its new parent id.
                    RemapNumIdtransaccionParentFromMap(detCombo, idMap);
                    // Validation results are merged into the header state and the line is saved
                    // whatever they contain.
                    documento.Header.EstadoValidar.JoinSimple(await documento.Config.Behavior.ValidateDet(documento, detCombo));
                    await GuardarDetalle(documento, detCombo, dpCx);
                    // The mapping entry is written only after GuardarDetalle, using the id the new
                    // line holds at that point.
                    idMap[detalleBase.NumIdTransaccion] = detCombo.NumIdTransaccion;

                    List<EvvaRex_Empaques> empaques = detCombo.NumIdConceptoEmpaque != null ? await ProcesarDeterminaciones(detCombo) : null;

                    // Only StrIdDocumentoCausacion of the source line is written, updated as a
                    // Merlin_Movimientos_Pedidos record.
                    await dpCx.UpdateAsync(detalleBase, detalleBase.GetMemberNames(x => x.StrIdDocumentoCausacion), null, typeof(Merlin_Movimientos_Pedidos));
                }
                else
                {

                    progreso.ActualizarProgreso(detalleBase.StrObservacionConcepto);
                    var newDet = ClonarDetalle(documento, detalleBase);
                    detalleBase.StrIdDocumentoCausacion = documento.Header.StrIdDocumento;
                    // A non-zero per-package quantity replaces the typed quantity. For example, 6
                    // per package gives 6, while 0 per package with 10 typed gives 10.
                    newDet.NumCantidadDigitada = detalleBase.NumCantidadPorEmpaque == 0 ? detalleBase.NumCantidadDigitada : ((decimal?)detalleBase.NumCantidadPorEmpaque);
                    newDet.NumCantidad = newDet.NumCantidadDigitada.Value;
                    newDet.StrIdDocumentoreferencia = detalleBase.StrIdDocumento;
                    newDet.StrIdCr_Db = null;
                    newDet.IdProduccionComanda = detalleBase.IdProduccion;
                    newDet.Merlin_ConceptosFacturacion = detalleBase.Merlin_ConceptosFacturacion;

                    if (newDet.Merlin_ConceptosFacturacion.BitControlInventario)
                    {
                        newDet.IntIdMovimientoInv = documento.Header.IntIdMovimientoInv;
                        newDet.IntIdBodega = documento.Header.IntIdBodega;
                    }

                    RemapNumIdtransaccionParentFromMap(newDet, idMap);
                    documento.Header.EstadoValidar.JoinSimple(await documento.Config.Behavior.ValidateDet(documento, newDet));
                    // The first package is created before the line is saved. The line is added to
                    // it only when GuardarDetalle returns an id greater than zero.
                    var empaque = newDet.NumIdConceptoEmpaque != null ? (await CrearEmpaqueAsync(documento, newDet, default, dpCx)) : null;
                    var detTranssaccionId = await GuardarDetalle(documento, newDet, dpCx);
                    idMap[detalleBase.NumIdTransaccion] = newDet.NumIdTransaccion;
                    if (empaque != null && detTranssaccionId > 0)
                        await AgregarItemAEmpaqueAsync(documento, empaque, newDet, dpCx);
                    await dpCx.UpdateAsync(detalleBase, detalleBase.GetMemberNames(x => x.StrIdDocumentoCausacion), null, typeof(Merlin_Movimientos_Pedidos));
                    // One package already exists, so one less than NumCantidadEmpaques is passed
                    // on. For example, 3 packages means 1 created here and 2 requested from
                    // ClonarEmpaqueItemUnico.
                    await ClonarEmpaqueItemUnico(documento, newDet, detalleBase.NumCantidadEmpaques - 1, progreso, dpCx);

                }
            }

            // Creates NumCantidadEmpaques packages, each holding the combo line. For example, 2
            // gives two packages and two add calls. NumCantidadEmpaques is read by casting the
            // line to Merlin_Movimientos.
            async Task<List<EvvaRex_Empaques>> ProcesarDeterminaciones(MovimientoBase det)
            {
                var empaques = new List<EvvaRex_Empaques>();
                for (int i = 0; i < ((Merlin_Movimientos)det).NumCantidadEmpaques; i++)
                {
                    var empaque = await CrearEmpaqueAsync(documento, det, default, dpCx);
                    await AgregarItemAEmpaqueAsync(documento, empaque, det, dpCx);
                    empaques.Add(empaque);
                }
                return empaques;
            }
        }

        private static async Task GuardarDocumentoFacturaComoRemision(this EngineDocument documento, EngineDocument factura, IProgreso progreso, DapperContext dpCx)
        {
            // The cost centre is adjusted only when the invoice and the document differ. A
            // remission billed from a module other than remission or service order takes the
            // invoice's centre when that centre is positive. An order, quote or service billed
            // from a remission or service order also takes the invoice's centre.
            if (factura.Header.IntIdCentroCosto != documento.Header.IntIdCentroCosto)
            {
                if (factura != null && factura.Header.IntIdCentroCosto > 0 && documento.Config.Module == Modules.REMISIONES &&
                    factura.Config.Module != Modules.REMISIONES && factura.Config.Module != Modules.ORDEN_DE_SERVICIO &&
                    documento.Config.Module != Modules.ORDEN_DE_SERVICIO)
                    documento.Header.IntIdCentroCosto = factura.Header.IntIdCentroCosto;
                if ((factura != null && factura.Config.Module == Modules.REMISIONES || factura.Config.Module == Modules.ORDEN_DE_SERVICIO) && (documento.Config.Module == Modules.PEDIDOS || documento.Config.Module == Modules.COTIZACIONES || documento.Config.Module == Modules.SERVICIOS)) documento.Header.IntIdCentroCosto = factura.Header.IntIdCentroCosto;
            }
            var orderedDetalle = documento.Detail.OrderByDescending(d => d.Merlin_ConceptosFacturacion.BitEsCombo);
            var idMap = new Dictionary<decimal, decimal>();

            // Every line, combos included, follows the same path as a non-combo order line. Combos
            // still come first so that their new ids are in idMap before their children are
            // re-parented.
            foreach (var detalleBase in orderedDetalle)
            {
                progreso.ActualizarProgreso(detalleBase.StrObservacionConcepto);

                var newDet = ClonarDetalle(documento, detalleBase);
                detalleBase.StrIdDocumentoCausacion = documento.Header.StrIdDocumento;
                newDet.NumCantidadDigitada = detalleBase.NumCantidadPorEmpaque == 0 ? detalleBase.NumCantidadDigitada : ((decimal?)detalleBase.NumCantidadPorEmpaque);
                newDet.NumCantidad = newDet.NumCantidadDigitada.Value;
                newDet.StrIdDocumentoreferencia = detalleBase.StrIdDocumento;
                newDet.StrIdCr_Db = null;
                newDet.IdProduccionComanda = detalleBase.IdProduccion;
                newDet.Merlin_ConceptosFacturacion = detalleBase.Merlin_ConceptosFacturacion;

                if (newDet.Merlin_ConceptosFacturacion.BitControlInventario)
                {
                    newDet.IntIdMovimientoInv = documento.Header.IntIdMovimientoInv;
                    newDet.IntIdBodega = documento.Header.IntIdBodega;
                }

                RemapNumIdtransaccionParentFromMap(newDet, idMap);
                documento.Header.EstadoValidar.JoinSimple(await documento.Config.Behavior.ValidateDet(documento, newDet));

                var empaque = newDet.NumIdConceptoEmpaque != null ? (await CrearEmpaqueAsync(documento, newDet, default, dpCx)) : null;
                var detTranssaccionId = await GuardarDetalle(documento, newDet, dpCx);
                idMap[detalleBase.NumIdTransaccion] = newDet.NumIdTransaccion;
                if (empaque != null && detTranssaccionId > 0)
                    await AgregarItemAEmpaqueAsync(documento, empaque, newDet, dpCx);

                await dpCx.UpdateAsync(detalleBase, detalleBase.GetMemberNames(x => x.StrIdDocumentoCausacion), null, typeof(Merlin_Movimientos_Pedidos));

                // The first package was created in this iteration, so the remaining count is
                // passed on.
                await ClonarEmpaqueItemUnico(documento, newDet, detalleBase.NumCantidadEmpaques - 1, progreso, dpCx);
            }
        }

        private static async Task GuardarEmpaqueSurtidoAsync(EngineDocument documento,
                                                             List<MovimientoBase> detalle,
                                                             List<MovimientoBase> orderedDetalle,
                                                             Dictionary<decimal, decimal> idMap,
                                                             IProgreso progreso,
                                                             DapperContext context)
        {
            progreso.ActualizarProgreso(string.Empty);
            // All lines share one package, built from the first line of detalle. First throws when
            // detalle is empty.
            var empaque = await CrearEmpaqueAsync(documento, detalle.First(), default, context);
            var newMov = new List<MovimientoBase>();

            foreach (MovimientoBase detalleBase in orderedDetalle)
            {
                var newDet = ClonarDetalle(documento, detalleBase);
                detalleBase.StrIdDocumentoCausacion = documento.Header.StrIdDocumento;
                // Each line's quantity is its per-package quantity, with no fallback to the typed
                // quantity. That is the amount it holds in one package.
                newDet.NumCantidadDigitada = detalleBase.NumCantidadPorEmpaque;
                newDet.NumCantidad = detalleBase.NumCantidadPorEmpaque;
                newDet.StrIdDocumentoreferencia = detalleBase.StrIdDocumento;
                newDet.IdProduccionComanda = detalleBase.IdProduccion;
                newDet.StrIdCr_Db = null;

                if (newDet.Merlin_ConceptosFacturacion.BitControlInventario)
                {
                    newDet.IntIdMovimientoInv = documento.Header.IntIdMovimientoInv;
                    newDet.IntIdBodega = documento.Header.IntIdBodega;
                }

                RemapNumIdtransaccionParentFromMap(newDet, idMap);
                documento.Header.EstadoValidar.JoinSimple(await documento.Config.Behavior.ValidateDet(documento, newDet));
                newMov.Add(newDet);

                // Here the source line is stamped before the new line is saved, while the other
                // save paths save first and stamp after.
                await context.UpdateAsync(detalleBase, detalleBase.GetMemberNames(x => x.StrIdDocumentoCausacion), null, typeof(Merlin_Movimientos_Pedidos));
                await GuardarDetalle(documento, newDet, context);
                // idMap comes from the caller, so its mappings carry over between calls that share
                // it.
                idMap[detalleBase.NumIdTransaccion] = newDet.NumIdTransaccion;
                await AgregarItemAEmpaqueAsync(documento, empaque, newDet, context);
            }

            // One assorted package was just filled. The remaining count, taken from the first line
            // of detalle, is passed to ClonarEmpaqueSurtido together with all the new lines.
            await ClonarEmpaqueSurtido(documento, newMov, ((Merlin_Movimientos)detalle.First()).NumCantidadEmpaques - 1, progreso, context);
        }

        private static async Task CrearEmpaquesSurtidosAsync(EngineDocument documento,
                                                             List<MovimientoBase> detalle,
                                                             List<MovimientoBase> newMov,
                                                             DapperContext context)
        {
            // The package count comes from the first line only. The loop runs while i is below it,
            // so a fractional count rounds up: 2.5 gives three packages.
            decimal cantidadEmpaques = ((Merlin_Movimientos)detalle.First()).NumCantidadEmpaques;
            for (int i = 0; i < cantidadEmpaques; i++)
            {
                var empaque = await CrearEmpaqueAsync(documento, detalle.First(), default, context);
                // Every package receives every line in newMov. For example, 3 packages and 4 lines
                // make 12 add calls.
                foreach (var item in newMov)
                {
                    await AgregarItemAEmpaqueAsync(documento, empaque, item, context);
                }
            }
        }
    }
}
