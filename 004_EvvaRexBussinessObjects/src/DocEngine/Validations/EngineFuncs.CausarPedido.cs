/*
 * Handles the order (pedido) logic of the document engine. It revalidates related parent and child
 * detail lines, checks addition lines against their main line, and assigns reservation ids from a
 * per-company sequence table. It also clones a document while remapping its parent links, and
 * builds invoices or remissions from existing documents. Most builders go through the list
 * overload of CreateDocumentBased, which loads each base document by id and then creates a single
 * generated document configured from the first base's header. Callers compare how many bases
 * loaded with how many ids were requested, and only go on when every id loaded; otherwise the
 * problem is recorded on EstadoValidar.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Extensions;
using static EvvaRex.Modelos.Shared.Enums.Constantes;
using static EvvaRex.Modelos.Shared.Extensions.NumberExtensions;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Engine;
using System.Data;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Dada una edición puntual a un item del detalle del documento, el sistema revalida los detalles padre y los detalles hijos
        /// </summary>
        public static async Task RevalidarDetallePedidoRelacionadosAsync(EngineDocument doc, MovimientoBase editado)
        {
            // The check applies only to order details; other detail types return without any
            // revalidation.
            if (doc?.Config?.Behavior?.DetBehavior?.DetailAlias != typeof(Merlin_Movimientos_Pedidos))
                return;

            if (!editado.NumIdtransaccionParent.IsZeroOrNull())
            {
                // The parent is looked up only inside the in-memory detail, so a parent that is
                // not loaded in this document is silently skipped.
                var padre = doc.Detail.FirstOrDefault(x =>
                    x.NumIdTransaccion == editado.NumIdtransaccionParent.Value);
                if (padre != null)
                    await doc.Config.Behavior.ValidateDet(doc, padre, null);
            }

            // Children are found by their parent id equal to the edited line's id. The ToList
            // takes a snapshot, so changes that ValidateDet makes to Detail do not disturb the
            // loop.
            foreach (var hijo in doc.Detail.Where(x =>
                         x != editado
                         && !x.NumIdtransaccionParent.IsZeroOrNull()
                         && x.NumIdtransaccionParent.Value == editado.NumIdTransaccion).ToList())
            {
                await doc.Config.Behavior.ValidateDet(doc, hijo, null);
            }
        }

        /// <summary>
        /// Valida las reglas de una línea de adición en <see cref="Merlin_Movimientos_Pedidos"/>.
        /// </summary>
        /// <param name="document">Documento base que contiene el detalle.</param>
        /// <param name="detalle">Línea a validar.</param>
        public static async Task ValidarLineaAdicionPedidoAsync(EngineDocument document, IDetalleMovimiento detalle)
        {
            if (document?.Config?.Behavior?.DetBehavior?.DetailAlias != typeof(Merlin_Movimientos_Pedidos))
                return;

            // Only lines with a parent count as additions, so main lines leave this method at
            // once.
            if (detalle.NumIdtransaccionParent.IsZeroOrNull())
                return;

            decimal idItemConceptoAdicion = detalle.NumIdConcepto;
            // The typed quantity wins when present. For example, NumCantidadDigitada 3 with
            // NumCantidad 1 validates 3.
            decimal cantidadAdicion = detalle.NumCantidadDigitada ?? detalle.NumCantidad;
            decimal numIdTransaccionPadre = detalle.NumIdtransaccionParent.Value;

            MovimientoBase parent = document.Detail.FirstOrDefault(x =>
                x.NumIdTransaccion == numIdTransaccionPadre);

            // The error is raised only when the parent is missing, and the explicit return stops
            // the checks below, which would need parent.
            detalle.HandleError(parent is null, Errors.GENERAL_RegistroDocNoExiste);
            if (parent is null)
                return;

            // The concept already attached to the line is used when present, which avoids an item
            // lookup.
            Merlin_ConceptosFacturacion parentConcept = parent.Merlin_ConceptosFacturacion
                ?? await ItemFuncs.GetItemAsync(parent.NumIdConcepto, document.Context);

            detalle.HandleError(cantidadAdicion <= 0, Errors.GENERAL_CantidadDebeSerMayorQueCero);

            // Only one level of additions is allowed: an addition whose parent is itself an
            // addition is flagged on the addition line.
            detalle.HandleError(
                !parent.NumIdtransaccionParent.IsZeroOrNull(),
                Errors.DOCUMENTO_PedidoAdicion_NoAdicionesAnidadas,
                new object[] { idItemConceptoAdicion });

            // This error lands on the parent line, not on the addition. For example, a main line
            // with quantity 2 that has any addition line is flagged; with quantity 1 it passes.
            parent.HandleError(
                PedidoTieneLineasAdicionParaTransaccion(document, parent.NumIdTransaccion)
                && (parent.NumCantidadDigitada ?? parent.NumCantidad) > 1,
                Errors.DOCUMENTO_PedidoAdicion_CantidadPrincipalDebeSerUnoConAdiciones,
                new object[] { parent.NumIdConcepto });

            detalle.HandleError(parentConcept is null, Errors.GENERAL_RegistroDocNoExiste);
            if (parentConcept is null)
                return;

            // The main concept must name a tag for its allowed additions; without one, no addition
            // can be accepted.
            detalle.HandleError(
                parentConcept.IdTagAdiciones.IsZeroOrNull(),
                Errors.DOCUMENTO_PedidoAdicion_PrincipalSinAdicionesConfiguradas,
                new object[] { idItemConceptoAdicion });

            Merlin_ConceptosFacturacion adicionConcept = detalle.Merlin_ConceptosFacturacion
                ?? await ItemFuncs.GetItemAsync(idItemConceptoAdicion, document.Context);

            detalle.HandleError(adicionConcept is null, Errors.GENERAL_RegistroDocNoExiste);

            // The tag membership check runs only when both the addition concept and the tag exist,
            // so the earlier errors are not repeated as a tag failure.
            detalle.HandleError(
                adicionConcept is not null
                && !parentConcept.IdTagAdiciones.IsZeroOrNull()
                && !await Funcs.IsTaggedAsync(adicionConcept, parentConcept.IdTagAdiciones.Value, document.Context),
                Errors.DOCUMENTO_PedidoAdicion_ItemNoPermitidoComoAdicion,
                new object[] { idItemConceptoAdicion });
        }

        /// <summary>
        /// For order lines, each reservation detail either gets a reservation id or is reset to 0,
        /// depending on whether inventory updating is active.
        /// </summary>
        public static async Task ProcesarDetalleReserva(EngineDocument doc, IDetalleMovimiento det)
        {
            PedidoActInventario? tmpActInventario;

            if (det is not Merlin_Movimientos_Pedidos item)
                return;

            // Only the PedidoEnArmada point uses the configured inventory setting; every other
            // point forces an inactive setting, so their reservations are cleared to 0.
            if (doc.Config.Behavior.EncBehavior.IntIdEFacturapunto == EFactDocumentPoint.PedidoEnArmada)
            {
                tmpActInventario = doc.Config.ActInventario;
            }
            else
            {
                tmpActInventario = new PedidoActInventario() { Active = false };
            }


            foreach (Merlin_Movimientos_Pedidos_DetalleReserva detReserva in item.Merlin_Movimientos_Pedidos_DetalleReserva)
            {
                if (tmpActInventario.Active)
                {
                    detReserva.NumIdtransaccionReserva = await EngineFuncs.SaveReservaItemDetail(detReserva, doc.Context);

                }
                else
                {
                    detReserva.NumIdtransaccionReserva = 0;
                }


            }




        }

        /// <summary>
        /// Returns the reservation id: 0 for a null detail, the existing id when one is already
        /// set, or a new id taken from Merlin_Sec.
        /// </summary>
        public static async Task<decimal> SaveReservaItemDetail(Merlin_Movimientos_Pedidos_DetalleReserva detReserva, DapperContext context)
        {
            decimal ret = 0;

            if (detReserva == null)
            {
                return 0;
            }

            // A detail that already has an id is returned as is, without being inserted again.
            if (detReserva.NumIdtransaccionReserva > 0)
            {
                return detReserva.NumIdtransaccionReserva;
            }

            // The sequence row is keyed by company and table name, so each company numbers its
            // reservations on its own.
            var sec = context
                        .Select<Merlin_Sec>()
                        .Where(x => x.StrCodigoEmpresa == context.CurEnterprise &&
                                    x.StrNombreTabla == "Merlin_Movimientos_Pedidos_DetalleReserva")
                        .FirstOrDefault();

            // On first use the row is created starting at 1 and read back, so the update below
            // works on the stored row.
            if (sec == null)
            {
                sec = new Merlin_Sec
                {
                    StrCodigoEmpresa = context.CurEnterprise,
                    StrNombreTabla = "Merlin_Movimientos_Pedidos_DetalleReserva",
                    NumSecuencia = 1
                };

                context.Insert(sec);

                sec = context
                        .Select<Merlin_Sec>()
                        .Where(x => x.StrCodigoEmpresa == context.CurEnterprise &&
                                    x.StrNombreTabla == "Merlin_Movimientos_Pedidos_DetalleReserva")
                        .FirstOrDefault();
            }

            // The current value is handed out and the stored value moves one ahead. For example,
            // NumSecuencia 7 gives this reservation id 7 and leaves 8 in the row.
            ret = sec.NumSecuencia;
            sec.NumSecuencia += 1;
            context.Update(sec);

            detReserva.NumIdtransaccionReserva = ret;

            // The reservation is inserted only after it has received its id.
            context.Insert(detReserva);

            return ret;

        }

        /// <summary>
        /// Clona un documento y ajusta los ID de las referencias de pedidos
        /// </summary>
        public static async Task<EngineDocument> ClonarDocumentoAsync(string idDoc, DapperContext context)
        {
            // The module of the source document decides the target configuration, with
            // customization 0.
            DocumentBased based = await CreateDocumentBased(new List<string> { idDoc }, await EngineFuncs.GetModuleIdByDocAsync(idDoc, context), 0, context);

            if (based.DocumentosBase.Count() > 0)
            {
                var gen = based.DocumentoGenerado;

                // Parent lines are placed before their children, so each child is validated after
                // its parent is already in gen.Detail.
                var ordered = OrderDetailParentsBeforeChildren(based.DocumentosBase.First().Detail.OfType<MovimientoBase>().ToList());

                // Each clone is paired with the transaction id of its source, so that the new ids
                // assigned on save can be matched back.
                var added = new List<(MovimientoBase NewDet, decimal OldSourceIdT)>();

                foreach (var item in ordered)
                {
                    MovimientoBase newDet = ClonarDetalle(gen, item);
                    await gen.Config.Behavior.ValidateDet(gen, newDet, null);
                    gen.Detail.Add(newDet);
                    added.Add((newDet, item.NumIdTransaccion));
                }

                // Saving assigns the new NumIdTransaccion values that the map below relies on.
                await EngineFuncs.SaveProgramaticDocument(gen, false);

                // Maps each old source id to the new id. For example, a source parent 100 saved as
                // 250 gives 100→250.
                var idMap = new Dictionary<decimal, decimal>();
                foreach (var (newDet, oldSourceId) in added)
                {
                    idMap[oldSourceId] = newDet.NumIdTransaccion;
                }

                Type detailAlias = gen.Config.Behavior.DetBehavior.DetailAlias;
                foreach (var (newDet, _) in added)
                {
                    decimal? parentBefore = newDet.NumIdtransaccionParent;
                    RemapNumIdtransaccionParentFromMap(newDet, idMap);

                    // Only lines whose parent id changed and that received an id on save are
                    // written, updating just the NumIdtransaccionParent column on the table of the
                    // detail alias.
                    if (parentBefore != newDet.NumIdtransaccionParent && newDet.NumIdTransaccion != 0)
                    {
                        await context.UpdateAsync(
                            newDet,
                            newDet.GetMemberNames(g => g.NumIdtransaccionParent),
                            null,
                            detailAlias);
                    }
                }

                return gen;
            }
            else
            {
                // When nothing could be loaded, an empty document carrying an inconsistency is
                // returned instead of null.
                var doc = new EngineDocument(new EngineConfig(), context);
                doc.Header.EstadoValidar.AddInconsistencia();
                return doc;
            }
        }
        public static async Task<Modules> GetModuleIdByDocAsync(string idDoc, DapperContext context)
        {
            // The module read uses a separate context that is disposed right afterward, and
            // WithNoLock reads the header without taking locks.
            using (DapperContext dpCx = Cx.Clone(context))
            {
                return await dpCx
                    .Select<Merlin_MovimientoDocumentosFacturacion_Enc>(s => s.IntIdModulo)
                    .WithNoLock()
                    .Where(x => x.StrIdDocumento == idDoc)
                    .FirstOrDefaultAsync<Modules>();
            }
        }


        #region "Funciones de conceptos del documento comercial"


        /// <summary>
        /// Facturar and Remisionar differ only in the target module; both return null when the
        /// order could not be loaded.
        /// </summary>
        public static async Task<EngineDocument> FacturarPedido(string idPedido, DapperContext context, IProgreso progreso)
        {
            EngineDocument doc = await CausarPedido(Modules.Inventario_Facturacion, idPedido, context, progreso);
            return doc;
        }

        public static async Task<EngineDocument> RemisionarPedido(string idPedido, DapperContext context, IProgreso progreso)
        {
            EngineDocument doc = await CausarPedido(Modules.Inventario_Remision, idPedido, context, progreso);
            return doc;
        }

        /// <summary>
        /// Dummy documents are allowed here because only totals are read. An empty list, or any id
        /// that fails to load, returns all-zero totals.
        /// </summary>
        public static async Task<EngineTotals> GetTotalConsolidadoDocumentos(List<string> docsAgregar, IProgreso progreso, DapperContext context)
        {
            EngineTotals totals = new EngineTotals();

            if (docsAgregar.Count > 0)
            {
                var based = await CreateDocumentBased(docsAgregar, Modules.Inventario_Facturacion, 0, context, true);

                if (based.DocumentosBase.Count() == docsAgregar.Count)
                {
                    foreach (EngineDocument doc in based.DocumentosBase)
                    {
                        // Each document is totalized first, so its Totals are current before they
                        // are summed field by field.
                        await TotalizarDocumentoInteractivo(doc);

                        totals.ValorItems += doc.Totals.ValorItems;
                        totals.ValorImpuestos += doc.Totals.ValorImpuestos;
                        totals.BaseImpuestos += doc.Totals.BaseImpuestos;
                        totals.ValorDeducciones += doc.Totals.ValorDeducciones;
                        totals.ValorRetenciones += doc.Totals.ValorRetenciones;
                        totals.ValorDescuentosComerciales += doc.Totals.ValorDescuentosComerciales;
                        totals.ValorOtrosDescuentos += doc.Totals.ValorOtrosDescuentos;
                        totals.BaseAIU += doc.Totals.BaseAIU;
                        totals.ValorTotal += doc.Totals.ValorTotal;
                        totals.CostoTotal += doc.Totals.CostoTotal;
                        totals.Cantidad += doc.Totals.Cantidad;
                        totals.ValorOtrosMovimientos += doc.Totals.ValorOtrosMovimientos;
                        totals.Fletes += doc.Totals.Fletes;
                    }
                }

            }

            return totals;
        }

        public static async Task AgregarDocumentosAFactura(EngineDocument factura, List<string> docsAgregar, IProgreso progreso, DapperContext context)
        {



            // Unlike the totals method, this passes false, so unconfirmed (dummy) documents are
            // rejected.
            var based = await CreateDocumentBased(docsAgregar, Modules.Inventario_Facturacion, 0, context, false);

            if (based.DocumentosBase.Count() == docsAgregar.Count)
            {
                // The progress reporter of the invoice is used when the caller passes none.
                await AgregarDocumentosAFactura(factura, based.DocumentosBase, progreso ?? factura.Progreso, context);
            }

            // The commands are refreshed whether or not every document was added.
            factura.Header.EstadoValidar.HandleError(!(based.DocumentosBase.Count() == docsAgregar.Count), Errors.DOCUMENTOS_NoSePudoAgregarTodosLosDocumentosEsperados);
            await factura.RefreshCommands();

        }

        private static async Task<EngineDocument> CreateDocumentBased(EngineDocument docBase, Modules target, int idCustomization, DapperContext context)
        {
            EngineDocument doc = null;

            // An unconfirmed base document is flagged, and that blocks creation through the
            // TieneErroresFuncionales check.
            docBase.Header.EstadoValidar.HandleError(await DocEsDummieAsync(docBase), Errors.DOCUMENTOS_DocumentoSinConfirmar);

            if (!docBase.TieneErroresFuncionales())
            {
                // The definition is chosen by target module and customization id; when none
                // matches, DOCUMENTO_NoSePudoCrear is recorded.
                EngineDocDefinition? docDef = GetDocDefinitions()
                        .Where(x => x.Config.Module == target && x.Config.CustomizationID == idCustomization)
                        .FirstOrDefault();

                if (docDef != null)
                {
                    // The generated document takes its third party from the base's contract, is
                    // processed in EnProceso mode, and starts as a dummy.
                    docDef.Config.IdTercero = docBase.Header.NumIdContrato;
                    docDef.Config.ModoProcesamiento = ModoProcesamiento.EnProceso;
                    docDef.Config.ModoDummie = EngineDocumentMode.Dummie;


                    doc = await CreateDocument(docDef.Config, context);

                    await SetHeaderValue(doc, nameof(doc.Header.NumIdTerceroVendedor), docBase.Header.NumIdTerceroVendedor);

                    // The validation state of the new header is joined into the base header, so
                    // base callers see creation problems.
                    docBase.Header.EstadoValidar.Join(doc.Header);
                }
                docBase.EstadoValidar.HandleError(docDef == null, Errors.DOCUMENTO_NoSePudoCrear);
            }


            // A placeholder document with an empty header is returned, carrying the base's errors
            // and the missing configuration message, so callers never receive null.
            if (doc == null)
            {
                doc = new EngineDocument(null, context);
                doc.Header = new Merlin_MovimientoDocumentosFacturacion_Enc();
                doc.Header.EstadoValidar.AddInconsistencia("", $"No se pudo acceder a la configuración para el modulo {target}, Custom {idCustomization}");
                doc.Header.EstadoValidar.Join(docBase);
                doc.Header.EstadoValidar.Join(docBase.Header.EstadoValidar);

            }

            return doc;


        }

        private static async Task<DocumentBased> CreateDocumentBased(List<string> idDocsBase, Modules target, int idCustomization, DapperContext context, bool allowDummie = false)
        {
            DocumentBased based = new DocumentBased() { DocumentosBase = new List<EngineDocument>() };

            foreach (string idDocBase in idDocsBase)
            {
                var isDummie = await DocEsDummieByIdAsync(idDocBase, context);

                // An unconfirmed document is flagged only when dummies are not allowed; with
                // allowDummie it is loaded like any other document.
                based.EstadoValidar.HandleError(!allowDummie & isDummie, Errors.DOCUMENTOS_DocumentoSinConfirmar, new object[] { idDocBase });

                if (!isDummie | allowDummie)
                {
                    EngineDocument tmpDoc = await LoadDocument(idDocBase, ModoProcesamiento.EnProceso, context);
                    based.DocumentosBase.Add(tmpDoc);
                }
                else
                {
                    based.EstadoValidar.AddInconsistencia("", $"CreateDocumentBased({idDocBase}), no se pudo agregar el documento");
                }



            }

            // Only the first loaded base shapes the generated document, and DocumentoGenerado
            // stays null when nothing loaded.
            if (based.DocumentosBase.Count() > 0)
                based.DocumentoGenerado = await CreateDocumentBased(based.DocumentosBase.First(), target, idCustomization, context);
            return based;

        }

        private static async Task<EngineDocument> CausarPedido(Modules module, string idPedido, DapperContext context, IProgreso progreso)
        {
            EngineDocument factura = null;

            int idCustomization = 0;


            List<string> docsBase = new List<string>() { idPedido };


            var based = await CreateDocumentBased(docsBase, module, idCustomization, context);

            if (based != null)
            {
                // The order is added to the generated document only when it loaded; otherwise
                // factura stays null.
                if (based.DocumentosBase.Count() == docsBase.Count)
                {
                    await AgregarDocumentosAFactura(based.DocumentoGenerado, based.DocumentosBase, progreso, context);
                    factura = based.DocumentoGenerado;

                }
            }




            return factura;
        }
        #endregion

    }
}
