/*
 * Holds document-engine routines for commercial conditions, external invoices, packaging concepts
 * and per-line reservations, all working on an EngineDocument's header, detail lines, config and
 * data context. The conditions routine loads the new conditions source, validates it, then saves
 * header and line contract ids in one transaction. After saving, it reprices lines either from the
 * legacy price list or from the tagged or station conditions, and returns whether the caller
 * should reload. The invoice routine defines resolution and duplicate checks as local functions.
 * The packaging routine resolves a packaging concept by item code, and the reservation routine
 * turns a line's technical sheet into reservation rows.
 */
using AutoMapper;
using Docker.DotNet;
using Microsoft.SqlServer.Server;
using Newtonsoft.Json.Linq;
using OfficeOpenXml;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Serilog;
using WooCommerceNET.WooCommerce.v3;
using Product = WooCommerceNET.WooCommerce.v3.Product;
using Enum = System.Enum;
using Encoding = System.Text.Encoding;
using FileInfo = System.IO.FileInfo;
using InvalidOperationException = System.InvalidOperationException;
using System.Diagnostics.Contracts;
using EvvaRex.Recursos.Controles.Shared;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {

        /// <summary>
        /// Runs load, save and recalculate in that order, sharing the captured locals through
        /// closures; returns false when loading leaves inconsistencies, otherwise true only if a
        /// recalculation branch ran.
        /// </summary>
        public static async Task<bool> CambiarCondicionesTerceroOListaPrecios(EngineDocument engineDocument, Merlin_Contratos? nuevoTercero)
        {
            // Both mode flags are captured before GuardarCondiciones sets the mode to Regular, so
            // later branches still see the mode the call started with.
            var legacyPriceListMode = engineDocument.Config.ModoProcesamiento == ModoProcesamiento.CambiarListaPrecios;
            var taggedCondicionesMode = engineDocument.Config.ModoProcesamiento == ModoProcesamiento.CondicionesOTarifasPersona;

            // Filled by CargarCondiciones and read by the save and recalculation steps.
            decimal idSoTAnterior = 0;
            decimal idSoTTagged = 0;
            Merlin_Contratos? sotTagged = null;

            var recargarPorCondiciones = false;
            // Kept so RecalcularPorCondiciones can put back the mode that saving replaced.
            var oldModo = engineDocument.Config.ModoProcesamiento;

            async Task<bool> CargarCondiciones()
            {
                // Uses the header's conditions id, falling back to the config value, or 0 when
                // that is 0; this is compared later to decide whether conditions really changed.
                idSoTAnterior = engineDocument.Header.IdTerceroCondicionesComerciales
                    ?? (engineDocument.Config.IdTerceroCondicionesComerciales != 0 ? engineDocument.Config.IdTerceroCondicionesComerciales : 0);

                var idTerceroEstacion = await GetIdTerceroEstacion(engineDocument.Context);
                // Only a non-null third party tagged CONDICIONES_O_TARIFAS supplies its own
                // conditions; otherwise the station's third party is used.
                var personaEtiquetada = nuevoTercero != null && await nuevoTercero.IsTaggedAsync(Merlin_TiposEtiquetasPersona.CONDICIONES_O_TARIFAS, context: engineDocument.Context);
                idSoTTagged = personaEtiquetada ? nuevoTercero!.NumIdContrato : idTerceroEstacion;
                // The tagged party is reused as is; a station id of 0 yields no entity instead of
                // a lookup.
                sotTagged = personaEtiquetada ? nuevoTercero! : idSoTTagged == 0 ? null : await TerceroFuncs.GetByIdAsync(idSoTTagged, engineDocument.Context);

                ValidarResultado();
                // A zero conditions id is passed to HandleError as TERCERO_NoExiste, with the id
                // in the message.
                engineDocument.Header.HandleError(idSoTTagged == 0, Errors.TERCERO_NoExiste, new object[] { $"Estación / condiciones: {idSoTTagged}" });

                // Reflects every error raised so far on the header, not only the checks in this
                // function.
                return !engineDocument.Header.TieneInconsistencias;
            }

            // Both checks need a loaded conditions entity with no price list; the first also needs
            // a module that requires a price list.
            void ValidarResultado()
            {
                engineDocument.Header.HandleError(
                    sotTagged != null && sotTagged.IntIdListaPrecios == 0 && engineDocument.Header.Merlin_Modulos != null && engineDocument.Header.Merlin_Modulos.DocMgr_ListaPreciosRequerida,
                    Errors.DOCUMENTO_LaListaDePreciosRequerida);
                engineDocument.Header.HandleError(
                    sotTagged != null && sotTagged.IntIdListaPrecios == 0,
                    Errors.TERCERO_SInListaPreciosVenta);
            }

            // Header columns and each line's NumIdContrato are written inside one transaction and
            // committed only after all updates.
            async Task GuardarCondiciones()
            {
                engineDocument.Context.BeginTransaction();

                try
                {
                    // Legacy mode copies the new third party's price list; tagged mode copies the
                    // tagged or station conditions; any other mode changes only the contract id.
                    if (legacyPriceListMode)
                        AsignarCondicionesTercero();
                    else if (taggedCondicionesMode)
                        AsignarCondicionesEstacionOTagged();

                    // The mode is Regular while saving and is restored at the start of
                    // RecalcularPorCondiciones.
                    engineDocument.Config.ModoProcesamiento = ModoProcesamiento.Regular;
                    engineDocument.Header.NumIdContrato = nuevoTercero!.NumIdContrato;

                    // Only the four listed columns are updated, so other header fields changed in
                    // memory are not persisted here.
                    await engineDocument.Context.UpdateAsync(engineDocument.Header,
                        engineDocument.Header.GetMemberNames(x => new
                        {
                            x.NumIdContrato,
                            x.IdTerceroCondicionesComerciales,
                            x.IntIdListaPrecios,
                            x.IntIdListaDescuentos,
                        }));

                    // Each line is updated through the detail alias from the config behavior,
                    // which selects the detail table for this document type.
                    foreach (var movimiento in engineDocument.Detail)
                    {
                        movimiento.NumIdContrato = nuevoTercero!.NumIdContrato;

                        await engineDocument.Context.UpdateAsync(
                            movimiento,
                            movimiento.GetMemberNames(g => new { g.NumIdContrato }),
                            alias: engineDocument.Config.Behavior.DetBehavior.DetailAlias
                        );
                    }

                    engineDocument.Context.Commit();

                    // The navigation property is replaced only after a successful commit.
                    engineDocument.Header.Merlin_Contratos = nuevoTercero!;
                }
                catch (Exception e)
                {
                    // Any exception, including a null nuevoTercero hit by the null-forgiving
                    // accesses, is recorded as a header inconsistency.
                    engineDocument.Header.EstadoValidar.AddInconsistencia(e);
                    engineDocument.Context.Commit();
                }
            }

            void AsignarCondicionesTercero()
            {
                engineDocument.Config.IdTerceroCondicionesComerciales = nuevoTercero!.NumIdContrato;
                engineDocument.Header.IdTerceroCondicionesComerciales = nuevoTercero!.NumIdContrato;
                engineDocument.Header.IntIdListaPrecios = nuevoTercero!.IntIdListaPrecios;
            }

            // The conditions id is always written, even when no entity was loaded; the price and
            // discount lists change only when one exists.
            void AsignarCondicionesEstacionOTagged()
            {
                engineDocument.Config.IdTerceroCondicionesComerciales = idSoTTagged;
                engineDocument.Header.IdTerceroCondicionesComerciales = idSoTTagged;

                if (sotTagged == null)
                    return;

                engineDocument.Header.IntIdListaPrecios = sotTagged.IntIdListaPrecios;
                engineDocument.Header.IntIdListaDescuentos = sotTagged.IntIdListaDescuentos;
            }

            // Restores the mode first, then chooses one branch by the mode flags captured at the
            // start.
            async Task RecalcularPorCondiciones()
            {
                engineDocument.Config.ModoProcesamiento = oldModo;

                if (legacyPriceListMode)
                {
                    await AplicarListaPreciosLegacy();
                    recargarPorCondiciones = true;
                    return;
                }

                // Tagged mode recalculates only when the conditions id changed; for example
                // previous 15 and new 15 skips everything and the method returns false.
                if (taggedCondicionesMode && idSoTTagged != idSoTAnterior)
                {
                    await SetParametrosDyP(engineDocument);
                    await RecalcularPromocionManualConCondicionesTagged();
                    await AsignarDescuentoPiePaginaDesdeContratoAsync(engineDocument);
                    recargarPorCondiciones = true;
                }
            }

            // Lines whose item has no current price in the new list keep their typed value.
            async Task AplicarListaPreciosLegacy()
            {
                foreach (var d in engineDocument.Detail)
                {
                    var precio = await ItemFuncs.GetPrecioActualItemPorLista(d.NumIdConcepto, nuevoTercero!.IntIdListaPrecios, engineDocument.Context);

                    if (precio != null)
                        await SetDetailValue(engineDocument, d, nameof(d.NumValorFacturacionDigitado), precio.NumValorFacturacion);
                }
            }

            // Resets each line's discount to 0 and reprices it from the tagged conditions' price
            // list.
            async Task RecalcularPromocionManualConCondicionesTagged()
            {
                var idListaPrecios = sotTagged?.IntIdListaPrecios ?? 0;
                // When the header has a non-zero discount list, DescuentoAutomaticoAplicado is set
                // false on each line.
                var reasignarDescuentoDeLista = !engineDocument.Header.IntIdListaDescuentos.IsZeroOrNull();

                async Task<decimal?> GetValorFacturacionDigitadoConCondicionesTagged(MovimientoBase mov)
                {
                    // With no price list (0) the line keeps its typed price; with list 7 and no
                    // price for the item it also keeps it.
                    if (idListaPrecios == 0)
                        return mov.NumValorFacturacionDigitado;

                    var precio = await ItemFuncs.GetPrecioActualItemPorLista(mov.NumIdConcepto, idListaPrecios, engineDocument.Context);
                    return precio?.NumValorFacturacion ?? mov.NumValorFacturacionDigitado;
                }

                // Iterates over a copy, so SetDetailValue calls cannot change the collection being
                // looped.
                foreach (var d in engineDocument.Detail.ToList())
                {
                    d.Auxiliar = d.Auxiliar ?? new DetalleMovimientoAuxiliar();
                    d.Auxiliar.DescuentoAutomaticoAplicado = !reasignarDescuentoDeLista;

                    await SetDetailValue(engineDocument, d, nameof(d.NumPorcentajeDescuento), 0m);
                    await SetDetailValue(engineDocument, d, nameof(d.NumValorFacturacionDigitado), await GetValorFacturacionDigitadoConCondicionesTagged(d));
                }
            }

            if (!await CargarCondiciones())
                return false;

            await GuardarCondiciones();
            await RecalcularPorCondiciones();

            return recargarPorCondiciones;
        }

        /// <summary>
        /// Defines two local checks: one for an existing final document id and one for the
        /// document's billing resolution.
        /// </summary>
        public static async Task<bool> ValidarFacturaExterna(EngineDocument doc, Merlin_TiposDocumentos tipoDocumento)
        {
            var context = doc.Context;

            // Queries on a cloned context without locks, matching the header's StrIdDocumentoFinal
            // rather than the idDoc argument.
            async Task<bool> FacturaExternaDuplicada(string idDoc)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var existe = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(x => x.StrIdDocumentoFinal)
                       .WithNoLock()
                       .Where(x => x.StrIdDocumentoFinal == doc.Header.StrIdDocumentoFinal)
                       .FirstOrDefaultAsync<string>();

                    // A blank or whitespace match counts as not found.
                    return !existe.IsNullOrEmptyOrWhiteSpace();
                }
            }

            async Task ValidarResolucionEnDocumento()
            {
                // Runs only for document types that require a resolution and documents that are
                // not dummies.
                if (tipoDocumento.BitRequiereResolucion && !await DocEsDummieAsync(doc))
                {
                    doc.Header.EstadoValidar.HandleError(doc.Header.IntIdResolucion == null, Errors.FACE_FacturaSinResolucion);

                    var res = await doc.Header.IntIdResolucion.GetAsync<Merlin_TiposDocumentos_Resoluciones>(doc.Context);
                    // The message text prefers the authorization code, then the resolution text,
                    // then an empty string.
                    var infoResolucion = res?.StrCodigoAutorizacion ?? res?.StrResolucion ?? String.Empty;

                    doc.Header.HandleError(res != null && res.StrCodigoAutorizacion.IsNullOrEmptyOrWhiteSpace(), Errors.DOCUMENTOS_ResolucionincompletaFaltaCodigoAutorizacion, new object[] { infoResolucion });
                    // For example, consecutive 1001 against a resolution ending at 1000 is
                    // reported as obsolete by consecutive.
                    doc.Header.EstadoValidar.HandleError((res != null && (tipoDocumento.NumConsecutivoActual > res.NumConsecutivoFinalResolucion)), Errors.DOCUMENTOS_ResolucionObsoletaPorConsecutivo, new object[] { infoResolucion });
                    // Compares the document date with the expiry date, but the message shows the
                    // resolution's issue date formatted dd/MM/yyyy.
                    doc.Header.EstadoValidar.HandleError((res != null && (doc.Header.DatFechaDocumento > res.DatFechaCaducidad)), Errors.DOCUMENTO_ResolucionObsoletaPorFecha, new object[] { infoResolucion, res?.DatFechaResolucion.ToString("dd/MM/yyyy") });
                }
            }

            return true;
        }

        /// <summary>
        /// Recibe el objeto detalle y el objeto de contexto que incluye el empaque 
        /// y busca en la tabla Merlin_ConceptosFacturacion aquel artículo cuyo item 
        /// coincida con el del empaque, luego asigna a CodigoConceptoEmpaque y NumIdConceptoEmpaque
        /// </summary>
        public static async Task<bool> GetConceptoEmpaque(IDetalleMovimiento detalle, EngineDocument doc)
        {
            // An empty or whitespace packaging code is taken from GetUltimoRegistroConfirmado for
            // this line, and stays null if that returns nothing.
            detalle.CodigoConceptoEmpaque = detalle.CodigoConceptoEmpaque.IsNullOrEmptyOrWhiteSpace()
                ? GetUltimoRegistroConfirmado(doc, detalle)?.CodigoConceptoEmpaque
                : detalle.CodigoConceptoEmpaque;
            // Marks the field so the detail view refreshes it.
            doc.AddToRefreshDetailList(nameof(detalle.CodigoConceptoEmpaque));

            using (DapperContext dpCx = Cx.CloneOrDefault(doc.Context))
            {
                // Only packaging-material concepts with a packaging type set can match the trimmed
                // item code.
                var cmd = "select *    " +
                              "from Merlin_ConceptosFacturacion with (nolock)    " +
                              "where StrItemCodigo = @StrItemCodigo        " +
                                  "and BitEsMaterialDeEmpaque = 1        " +
                                  "and IdTipoEmpaque is not null ";

                var item = (await dpCx.QueryAsync<Merlin_ConceptosFacturacion>(cmd, new { StrItemCodigo = detalle.CodigoConceptoEmpaque?.Trim() })).FirstOrDefault();
                // No match leaves the id at 0 and the linked concept at null; the method returns
                // true either way.
                detalle.NumIdConceptoEmpaque = item == null ? 0 : item.NumIdConcepto;
                detalle.Merlin_ConceptosFacturacionEmpaque = item;

                return true;
            }
        }
    
        /// <summary>
        /// Builds reservation rows for a line from its production technical sheet, scaling each
        /// component by the line quantity.
        /// </summary>
        public static async Task CalcularReservaPorLinea(EngineDocument doc, IDetalleMovimiento det, bool actualizarInformacionBD = false)
        {
            // Reservations are taken from the whole document and matched below only by concept,
            // not by transaction.
            var detalleActual = doc.Detail.GetAll<Merlin_Movimientos_Pedidos_DetalleReserva>();
            var datosFicha = await doc.Context.Select<EvvaRex_vw_JALSALIA_SOA_FichatecnicaProduccion>().Where(x => x.NumIdTransaccion == det.NumIdTransaccion).ToListAsync();

            void FichaTecnicaEval()
            {
                foreach (var ficha in datosFicha)
                {
                    var existe = detalleActual.FirstOrDefault(x => x.NumIdConcepto == ficha.NumIdConcepto);

                    AplicarReserva(ficha, existe);
                }
            }

            void AplicarReserva(EvvaRex_vw_JALSALIA_SOA_FichatecnicaProduccion ficha, Merlin_Movimientos_Pedidos_DetalleReserva existe)
            {
                if (existe == null)
                {
                    // Dated at the event start, or now when absent, truncated to the day; quantity
                    // is sheet quantity times line quantity, so 2.5 per unit on 4 units gives 10.
                    var nuevoRegistro = new Merlin_Movimientos_Pedidos_DetalleReserva()
                    {
                        NumIdTransaccion = det.NumIdTransaccion,
                        NumIdConcepto = ficha.NumIdConcepto,
                        Fecha = (doc.HeaderAuxPedidos.DatFechaInicioEvento ?? DateTime.Now).TruncTime(),
                        Cantidad = ficha.NumCantidad * det.NumCantidad,
                        Merlin_ConceptosFacturacion = new() { StrDescripcionConcepto = ficha.StrDescripcionConcepto, }
                    };
                    det.Merlin_Movimientos_Pedidos_DetalleReserva.Add(nuevoRegistro);
                }
                else
                {
                    // Existing rows for the concept get the same scaled quantity through
                    // ActualizacionReserva instead of a new row.
                    ActualizacionReserva(existe, ficha.NumCantidad * det.NumCantidad);
                }
            }

            FichaTecnicaEval();
        }
    }
}
