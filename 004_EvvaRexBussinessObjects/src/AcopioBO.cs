/*
 * Runs the acopio workflow for planillas and their Acopio_Recogidas pickups. It checks a tercero
 * and a planilla before confirmation, confirms pickups by creating and confirming an inventory
 * remision for each received quantity, and reverts confirmation by voiding those remisiones. It
 * also previews and then liquidates a tercero's pickups into one purchase document with
 * deductions, resynchronizes planilla flags from the stored documents, and spreads a delivery
 * shortfall over the pickups. The confirm, unconfirm and liquidate paths first reread each pickup
 * through a separate context from Credentials.Db, so work already done elsewhere is reported
 * instead of repeated. Results come back as EstadoProceso inconsistencies, except in the preview,
 * which throws EvvaRexException. LiquidarPlanillaPreview fills ListaRecogidasLiquidadas,
 * LiquidacionPrevia and LiquidarAporte, and LiquidarPlanillasAsync consumes them, so both must run
 * on the same instance with the same planillas and tercero.
 */
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Recursos.Lenguaje;
using System;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Common;
using System.Data.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// The class is registered as a secured module. The third argument of each SecurityOptions
    /// below matches the string its method passes to IsAllowed, so keep the two in step when
    /// renaming.
    /// </summary>
    [IsSecured("AcopioBO", SecurityModules.GestionDocumentos, "Operaciones de acopio*Gestiona operaciones generales de acopio")]
    public class AcopioBO : EvvaRexBase
    {
        #region Inicializacion

        /// <summary>
        /// Context used by every method here for loading and saving.
        /// VerificarPlanillaEnServidorAsync and VerificarEstados instead open their own context
        /// from Credentials.Db.
        /// </summary>
        private EvvaRexEntities db { get; set; }
        /// <summary>
        /// Backing cache for TablaCalculoAcopio. It is filled from the database on first read and
        /// kept for the life of this instance.
        /// </summary>
        List<Acopio_TablaCalculoAporteSostenimiento> _TablaCalculoAcopio;
        public Merlin_MovimientoDocumentosFacturacion_Enc ListaLiquidacion { get; set; }

        /// <summary>
        /// The given context is stored, not created, so its lifetime belongs to the caller. All
        /// saves through db below go to it.
        /// </summary>
        public AcopioBO(EvvaRexEntities dbContext)
        {
            db = dbContext;
        }

        #endregion

        /// <summary>
        /// Verifica si un tercero es elegible para hacer una liquidacion de acopio
        /// </summary>
        public EvvaRex.Modelos.Shared.Base.EstadoProceso VerificarRequisitosTercero(Merlin_Contratos Tercero)
        {
            // The tercero is the analyzed object of the returned state. A null purchase price list
            // id and a zero IntIdListaPrecios are independent checks, so both inconsistencies can
            // be reported together under the user name.
            var Estado = new EstadoProceso(Tercero);

            if (Tercero.IntIdListaPreciosCompras == null)
                Estado.AddInconsistencia(Tercero.StrNombreUsuario, Errores.TERCERO_SinListaCompras);

            if (Tercero.IntIdListaPrecios == 0)
                Estado.AddInconsistencia(Tercero.StrNombreUsuario, Errores.TERCERO_SinListaPreciosCompra);

            //Se pasan las verificaciones de la entidad
            return Estado;
        }

        #region Anulaciones
        /// <summary>
        /// Reverts confirmed pickups of a planilla one by one. Each selected confirmed pickup has
        /// its remision voided and its confirmation cleared. The planilla loses its confirmed flag
        /// if at least one pickup was reverted.
        /// </summary>
        [SecurityOptions("AcopioBO", "Anula confirmar planilla* Anula la confirmación de una planilla", "AnularConfirmarAsync", true)]
        public async Task<EstadoProceso> AnularConfirmarAsync(Merlin_MovimientoDocumentosFacturacion_Enc Planilla, 
            List<Acopio_Recogidas> ListaRecogidasAnular, ProgresoTarea ProgresoObj)
        {
            // The analyzed object is null. The list check below treats null and empty alike: it
            // reports once under the planilla id and returns before any permission check.
            var Estado = new EstadoProceso(null);

            if (ListaRecogidasAnular == null)
            {
                Estado.AddInconsistencia(Planilla.StrIdDocumento, Errores.ACOPIO_NoSeleccionoPlanillasParaAnular);
                return Estado;
            }
            else if (ListaRecogidasAnular.Count == 0)
            {
                Estado.AddInconsistencia(Planilla.StrIdDocumento, Errores.ACOPIO_NoSeleccionoPlanillasParaAnular);
                return Estado;
            }

            //Instancias
            var DocMgr = new DocumentsBO(db, ModoDelDocumento.Programatico);
            var anulador = new AnularDocument();

            // Both permissions are required: AnularDocumentoAsync on the document voider and
            // AnularConfirmarAsync on this object. Lacking either gives one combined message keyed
            // by the user.
            if (anulador.IsAllowed("AnularDocumentoAsync") && IsAllowed("AnularConfirmarAsync"))
            {
                // A planilla already marked liquidated cannot be unconfirmed at all, and nothing
                // per pickup runs in that case.
                if (Planilla.PlanillaAcopioLiquidada == true)
                    Estado.AddInconsistencia(Planilla.StrIdDocumento, Errores.ACOPIO_NoSePuiedeAnularConfirmarLiquidado);
                else
                {
                    //Se anulan uno a uno los documentos de remision generados en la planilla de acopio
                    if (ListaRecogidasAnular.Where(x => x.RecogidaConfirmada == true).Count() > 0)
                    {
                        int RecogidasProcesadas = 0;
                        // Unconfirmed pickups in the selection are skipped silently. Only
                        // confirmed ones are walked and counted for progress; for example, 5
                        // selected with 3 confirmed gives progress steps out of 3.
                        var RecogidasAnular = ListaRecogidasAnular.Where(x => x.RecogidaConfirmada == true).ToList();
                        foreach (var recogida in RecogidasAnular)
                        {
                            //Verificacion de cambios en el servidor
                            var estadoVerificarEnServidor = await VerificarPlanillaEnServidorAsync(recogida, AcopioTipoOperacionRecogida.AnularConfirmar);

                            // When the reread finds the pickup liquidated in the database, by flag
                            // or by liquidation document id, its messages are joined and the
                            // pickup stays confirmed.
                            if (estadoVerificarEnServidor.TieneInconsistencias)
                                Estado.Join(estadoVerificarEnServidor);
                            else
                            {
                                try
                                {
                                    // Starts empty so that a confirmed pickup with no remision id,
                                    // which is how zero-quantity pickups are confirmed, is reset
                                    // without voiding anything.
                                    var EstadoAnularEsteDoc = new EstadoProceso(null);
                                    if (!string.IsNullOrEmpty(recogida.StrIdDocumentoRemision))
                                        EstadoAnularEsteDoc = await anulador.AnularDocumentoAsync(recogida.StrIdDocumentoRemision,
                                            $"{Labels.ACOPIO_ConfirmarModificado} {Labels.DOCUMENTO_Documento} {Planilla.NumDocumentonumero}" +
                                            $" [{Labels.GENERAL_Usuario}: {Credentials.usuario}]", "");

                                    // Each pickup is saved immediately after its remision is
                                    // voided, so earlier successes stay committed even if a later
                                    // pickup fails.
                                    if (!EstadoAnularEsteDoc.TieneInconsistencias)
                                    {
                                        recogida.RecogidaConfirmada = false;
                                        recogida.StrIdDocumentoRemision = null;
                                        db.SetEntityState(recogida, System.Data.Entity.EntityState.Modified);
                                        db.SaveChanges();
                                        RecogidasProcesadas++;
                                    }
                                    else
                                        Estado.Join(EstadoAnularEsteDoc);
                                }
                                catch (Exception e)
                                {
                                    // Any exception from voiding or saving is wrapped and reported
                                    // under the remision id instead of stopping the loop, so the
                                    // remaining pickups are still tried.
                                    EvvaRexException exception = new EvvaRexException("", e);
                                    Estado.AddInconsistencia(recogida.StrIdDocumentoRemision, exception.Message);
                                }
                            }

                            // Progress uses the count of successful reversals, so failures leave
                            // the bar short of full. For example, 2 of 3 reverted ends at 2/3.
                            ProgresoObj.CalcularProgreso(RecogidasProcesadas, RecogidasAnular.Count);
                        }

                        //Si hubo cambios se debe reajustar el estado de la planilla
                        if (RecogidasProcesadas > 0)
                        {
                            //Una vez el doc ha sido anulado se le envia el estado de no confirmada
                            Planilla.PlanillaAcopioConfirmada = false;
                            // Marking this property makes the save send the flag even if the
                            // planilla was not otherwise changed. The reload then refreshes
                            // Planilla from the database for the caller.
                            db.Entry(Planilla).Property("PlanillaAcopioConfirmada").IsModified = true;
                            db.SaveChanges();

                            //Por si se deben refrescar los datos del formulario principal
                            db.Entry(Planilla).Reload();
                        }
                    }
                }
            }
            else
                Estado.AddInconsistencia(Credentials.usuario, $"{Errores.DOCUMENTO_SinPermisoParaAnular} - {Errores.ACOPIO_SinPermisoParaAnularConfirmacion}");
            return Estado;
        }

        #endregion

        #region Confirmaciones
        /// <summary>
        /// Checks a planilla before confirmation. It must have pickups, and each pickup's contract
        /// needs a purchase price list that contains the pickup's concept in
        /// merlin_ListaPreciosDetalle_Activa. All problems are collected rather than stopping at
        /// the first one. ConfirmarPlanillaAsync runs this first and continues only if no
        /// inconsistency is returned.
        /// </summary>
        public async Task<EstadoProceso> VerificarConfirmarPlanillaAsync(Merlin_MovimientoDocumentosFacturacion_Enc Planilla)
        {
            var EstadoVerificarPlanilla = new EstadoProceso(this);

            // An empty planilla is reported, but the method still runs on normally; the loop below
            // simply has nothing to visit.
            if (Planilla.Acopio_Recogidas.Count == 0)
                EstadoVerificarPlanilla.AddInconsistencia(Planilla.StrIdDocumento, Errores.ACOPIO_NoSeSelcionaronRegistros);

            foreach (var Productor in Planilla.Acopio_Recogidas.ToList())
            {

                // Null and zero both count as no purchase list. The list is looked up only
                // otherwise, so the .Value below is never read from null.
                if (Productor.Merlin_Contratos.IntIdListaPreciosCompras == null || Productor.Merlin_Contratos.IntIdListaPreciosCompras == 0)
                {
                    EstadoVerificarPlanilla.AddInconsistencia(Productor.Merlin_Contratos.StrNombreUsuario, Errores.TERCERO_SinListaPreciosCompra);
                }
                else
                {
                    //Verifiacion de item en listas de precios
                    var itemTable =  await db.merlin_ListaPreciosDetalle_Activa.Where(p => p.NumIdConcepto == Productor.NumIdConcepto && p.IntIdLista == Productor.Merlin_Contratos.IntIdListaPreciosCompras.Value).FirstOrDefaultAsync();
                    // One message per pickup whose concept is missing from its contract's list,
                    // reported under the contract user name with the concept description trimmed.
                    if (itemTable == null)
                        EstadoVerificarPlanilla.AddInconsistencia(Productor.Merlin_Contratos.StrNombreUsuario, 
                            string.Format(Errores.TERCERO_ItemNoEnListaCompras, Productor.Merlin_ConceptosFacturacion.StrDescripcionConcepto.Trim()));
                }
            }

            return EstadoVerificarPlanilla;
        }

        /// <summary>
        /// Confirms a planilla after validation. Each unconfirmed pickup with received quantity
        /// becomes a confirmed inventory remision from the acopio warehouse toward the tercero's
        /// contract. Zero-quantity pickups are simply flagged confirmed. The planilla's own flag is
        /// set only when every pickup ends up counted.
        /// </summary>
        [SecurityOptions("AcopioBO", "Confirmar planilla*Genera movimientos de inventario asociados a la planilla", "ConfirmarPlanillaAsync", true)]
        public async Task<EstadoProceso> ConfirmarPlanillaAsync(Merlin_MovimientoDocumentosFacturacion_Enc Planilla, 
            Merlin_INV_Bodegas BodegaTransporte, ProgresoTarea ProgresoObj)
        {
            var InconsistenciasConfirmar = new EstadoProceso(this);
            // Without the permission, the method returns one inconsistency and touches nothing.
            if (IsAllowed("ConfirmarPlanillaAsync"))
            {
                // Validation replaces the state object. Any inconsistency here ends the method
                // with nothing written.
                InconsistenciasConfirmar = await VerificarConfirmarPlanillaAsync(Planilla);

                if (!InconsistenciasConfirmar.TieneInconsistencias)
                {
                    var DocManager = new DocumentsBO(db, ModoDelDocumento.Programatico);
                    int CantidadConfirmadas = 0;

                    //Se generan las remisiones y facturas
                    foreach (var recogida in Planilla.Acopio_Recogidas)
                    {
                        //Verificacion de cambios en el servidor
                        var estadoValidarEnServidor = await VerificarPlanillaEnServidorAsync(recogida, AcopioTipoOperacionRecogida.Confirmar);

                        // A pickup rejected by the reread is still counted toward
                        // CantidadConfirmadas, and the reread's messages are not joined into the
                        // result. In the already-confirmed case, the reread has just copied the
                        // stored confirmation and remision id onto recogida.
                        if (estadoValidarEnServidor.TieneInconsistencias)
                        {
                            CantidadConfirmadas++;
                        }
                        else
                        {
                            if (!recogida.RecogidaConfirmada)
                            {
                                //Se marcan las recogidas de 0 unidades recibidas como confirmadas
                                if(recogida.QRecibida == 0)
                                {
                                    // Zero received means no inventory movement, so the pickup is
                                    // confirmed without a remision and any old remision link is
                                    // dropped. It is saved right away, one save per pickup.
                                    recogida.RecogidaConfirmada = true;

                                    //Si existia una relazion con doc de remision debe ser anulada
                                    recogida.StrIdDocumentoRemision = null;

                                    db.SetEntityState(recogida, EntityState.Modified);
                                    await db.SaveChangesAsync();

                                    CantidadConfirmadas++;
                                }
                                else
                                {
                                    //Generacion de la remision con el ID del tercero como destino del contrato de acopio

                                    var Remision = await DocManager.NewDocumentAsync(Modules.Inventario, recogida.Merlin_Contratos.NumIdContrato, DummieDoc.si,
                                    string.Format(Mensajes.ACOPIO_ConfirmarPlanillaMensajeRemision,
                                    Planilla.Merlin_MovimientoDocumentosFacturacion_Enc1.StrIdDocumento,
                                    Planilla.Merlin_MovimientoDocumentosFacturacion_Enc1.DatFechaDocumento));
                                    // The document date is set once NewDocumentAsync has returned
                                    // a document.
                                    if (Remision == null)
                                        InconsistenciasConfirmar.Join(DocManager.InconsistenciasDocumento);
                                    else
                                    {
                                        // The remision is dated with the planilla's date converted
                                        // through FechasHelper, not with its creation date. The
                                        // planilla must have a date because .Value is read.
                                        Remision.DatFechaDocumento = FechasHelper.DateToDateTime(Planilla.DatFechaDocumento.Value);
                                        //Añadir item a la remision y definir bodega de acopio como origen de productos
                                        var Item = recogida.Merlin_ConceptosFacturacion;
                                        // One debit line for the received quantity, drawn from the
                                        // acopio warehouse of the pickup's planilla and charged to
                                        // the cost center of the contract's purchase warehouse. A
                                        // missing NumValorFacturacion is priced at 0.
                                        var ItemArgs = new AddItemArgs(Remision)
                                        {
                                            Cantidad = recogida.QRecibida,
                                            CantidadObsequio = 0,
                                            CentroDeCostos = recogida.Merlin_Contratos.Merlin_INV_BodegaCompras.IntIdCentroDeCostos,
                                            Item = recogida.Merlin_ConceptosFacturacion,
                                            IdBodega = recogida.Merlin_MovimientoDocumentosFacturacion_Enc.IntIdbodegaAcopio,
                                            DbCr = TipoCreditoDebito.Debito,
                                            IdproyectoCliente = null,
                                            PrecioDigitado = (recogida.NumValorFacturacion == null ? 0 : recogida.NumValorFacturacion.Value),
                                            ObservacionItem = ItemsAux.ObservacionAutomatica(recogida.Merlin_MovimientoDocumentosFacturacion_Enc, recogida.Merlin_ConceptosFacturacion, TipoObservacionAutomaticaItem.ItemDocumentoReferenciaFecha),
                                        };

                                        // Argument errors are joined into the overall result, and
                                        // only valid arguments reach AddItemRemision.
                                        InconsistenciasConfirmar.Join(ItemArgs.ValidarArgumentos());
                                        if (ItemArgs.IsValid)
                                        {
                                            InconsistenciasConfirmar.Join(await DocManager.AddItemRemision(ItemArgs));

                                            //Se continua el proceso si el item fue añadido correctamente
                                            if (!InconsistenciasConfirmar.TieneInconsistencias)
                                            {
                                                // The TieneInconsistencias check above covers
                                                // everything joined so far in this run, so once any
                                                // pickup has failed, later pickups in the same loop
                                                // stop before this confirmation. When confirmation
                                                // succeeds, the pickup records the new document id
                                                // from DocManager.Doc and is saved.
                                                var EstadoConfirmarRemision = await DocManager.ConfirmarDocumento();
                                                InconsistenciasConfirmar.Join(EstadoConfirmarRemision);
                                                if (!EstadoConfirmarRemision.TieneInconsistencias)
                                                {
                                                    recogida.RecogidaConfirmada = true;
                                                    recogida.StrIdDocumentoRemision = DocManager.Doc.StrIdDocumento;
                                                    db.SetEntityState(recogida, EntityState.Modified);
                                                    await db.SaveChangesAsync();
                                                    CantidadConfirmadas++;
                                                }
                                            }
                                        }
                                    }

                                }

                                // Progress is reported only for pickups that were unconfirmed at
                                // the start of this pass, measured against all pickups of the
                                // planilla.
                                ProgresoObj.CalcularProgreso(CantidadConfirmadas, Planilla.Acopio_Recogidas.Count);

                            }
                            else
                                CantidadConfirmadas++;
                        }
                    }

                    // Sets the flag on Planilla and marks the property modified. The flag is only
                    // written when every pickup is confirmed or was
                    // already confirmed.
                    if (CantidadConfirmadas == Planilla.Acopio_Recogidas.Count)
                    {
                        Planilla.PlanillaAcopioConfirmada = true;
                        db.Entry(Planilla).Property("PlanillaAcopioConfirmada").IsModified = true;
                        await db.SaveChangesAsync();
                    }
                }
            }
            else
                InconsistenciasConfirmar.AddInconsistencia(Credentials.usuario, Errores.ACOPIO_SinPermisoParaConfirmarPlanilla);


            return InconsistenciasConfirmar;
        }
        #endregion

        /// <summary>
        /// Rereads one pickup through a fresh context from Credentials.Db, so changes made
        /// elsewhere since it was loaded are seen, and returns inconsistencies that block the
        /// requested operation. AnularConfirmar and Liquidar are blocked by a liquidation flag or
        /// liquidation document id. Confirmar is blocked by an existing confirmation or remision
        /// id, and also by liquidation.
        /// </summary>
        private async Task<EstadoProceso> VerificarPlanillaEnServidorAsync(Acopio_Recogidas recogida, AcopioTipoOperacionRecogida tipoOperacion)
        {
            var estado = new EstadoProceso();
            
            // Consulta a DB y garantia de estado actualizado para comparacion
            using (EvvaRexEntities tmpcontext = Credentials.Db)
            {
                // Looks the pickup up by NumIdTransaccion, which identifies it across contexts.
                var RecogidaEnBD = await tmpcontext.Acopio_Recogidas.Where(x => x.NumIdTransaccion == recogida.NumIdTransaccion).FirstOrDefaultAsync();

                switch (tipoOperacion)
                {
                    case AcopioTipoOperacionRecogida.AnularConfirmar:
                        // Revision de documento de liquidacion
                        if (RecogidaEnBD.RecogidaLiquidada || !string.IsNullOrEmpty(RecogidaEnBD.StrIdDocumentoLiquida))
                        {
                            estado.AddInconsistencia(Labels.ACOPIO_TituloPlanillas, Errores.ACOPIO_NoSePuiedeAnularConfirmarLiquidado);
                        }

                        break;
                    case AcopioTipoOperacionRecogida.Liquidar:

                        // Revisar documento de liquidacion
                        if (RecogidaEnBD.RecogidaLiquidada || !string.IsNullOrEmpty(RecogidaEnBD.StrIdDocumentoLiquida))
                        {
                            estado.AddInconsistencia(Labels.ACOPIO_TituloPlanillas, string.Format(Errores.ACOPIO_NoSePuedeLiquidarYaLiquidado, RecogidaEnBD.StrIdDocumentoRemision, RecogidaEnBD.StrIdDocumentoLiquida));
                        }

                        break;
                    // Unlike the other cases, this one also writes to the caller's recogida, so
                    // after a blocked confirmation the in-memory pickup matches the database.
                    case AcopioTipoOperacionRecogida.Confirmar:

                        // Revision de documento de remision
                        if (RecogidaEnBD.RecogidaConfirmada || !string.IsNullOrEmpty(RecogidaEnBD.StrIdDocumentoRemision))
                        {
                            // Mientras no es posible recargar el grid, para mantener control sobre la confirmacion se ajustan al actual
                            recogida.RecogidaConfirmada = true;
                            recogida.StrIdDocumentoRemision = RecogidaEnBD.StrIdDocumentoRemision;

                            estado.AddInconsistencia(Labels.ACOPIO_TituloPlanillas, string.Format(Errores.ACOPIO_NoSePuedeConfirmarYaConfirmado, RecogidaEnBD.StrIdDocumentoRemision));
                        }

                        // Not exclusive with the check above: a pickup that is both confirmed and
                        // liquidated gets two messages.
                        if (RecogidaEnBD.RecogidaLiquidada || !string.IsNullOrEmpty(RecogidaEnBD.StrIdDocumentoLiquida))
                        {
                            estado.AddInconsistencia(Labels.ACOPIO_TituloPlanillas, string.Format(Errores.ACOPIO_NoSePuedeConfirmarYaLiquidado, RecogidaEnBD.StrIdDocumentoRemision, RecogidaEnBD.StrIdDocumentoLiquida));
                        }

                        break;
                }
            }

            return estado;
        }

        #region Aporte de compra

        /// <summary>
        /// Lazily loads the whole Acopio_TablaCalculoAporteSostenimiento table on first get and
        /// reuses it afterwards. Assigning a list replaces the cache, and assigning null makes the
        /// next get reload it. Used by the Tabla basis in CalcularDeduccion.
        /// </summary>
        public List<Acopio_TablaCalculoAporteSostenimiento> TablaCalculoAcopio
        {

            get
            {
                if (_TablaCalculoAcopio == null)
                    _TablaCalculoAcopio = db.Acopio_TablaCalculoAporteSostenimiento.Select(t => t).ToList();
                return _TablaCalculoAcopio;
            }
            set
            {
                _TablaCalculoAcopio = value;
            }
        }

        /// <summary>
        /// Set from DocManager.Doc when LiquidarPlanillasAsync reaches its end. The early returns
        /// of that method leave the previous value in place.
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc DocumentoLiquidacion { get; set; }
        /// <summary>
        /// Pickups gathered by LiquidarPlanillaPreview. LiquidarPlanillasAsync reuses this list
        /// when it is non-empty instead of rebuilding it, and marks these pickups liquidated.
        /// </summary>
        public List<Acopio_Recogidas> ListaRecogidasLiquidadas { get; set; }
        /// <summary>
        /// Lines of the last preview, payments first and then deductions. LiquidarPlanillasAsync
        /// turns each line into a document line and replaces this list with an empty one after
        /// success.
        /// </summary>
        public List<VistaPreviaLiquidacionAcopio> LiquidacionPrevia { get; set; }
        /// <summary>
        /// Whether aporte deductions are included. Each preview and liquidation call sets it, and a
        /// successful liquidation resets it to false.
        /// </summary>
        public bool LiquidarAporte { get; set; }


        #region Liquidacion de compras de acopio y calculo de deducciones
        /// <summary>
        /// Genera la vista previa de la liquidacion de las planillas del tercero, con los pagos y las deducciones aplicables
        /// </summary>
        public List<VistaPreviaLiquidacionAcopio> LiquidarPlanillaPreview(List<Merlin_MovimientoDocumentosFacturacion_Enc> Planillas,
            Merlin_Contratos Tercero, bool liquidarAporte)
        {
            // Builds payment lines for the tercero's unliquidated pickups, then adds the
            // applicable deductions from the tercero's contract type. Payment amounts come from
            // the first Merlin_Movimientos_Novedades entry of each remision, so every received
            // pickup must already be confirmed with a remision.
            LiquidarAporte = liquidarAporte;
            List<VistaPreviaLiquidacionAcopio> ListaPreview = new List<VistaPreviaLiquidacionAcopio>();

            //Se compila una lista de todas las recogidas de todas las liquidaciones del tercero
            ListaRecogidasLiquidadas = ListaRecogidasLiquidarTercero(Planillas, Tercero);

            // With no pickups for this tercero, the method returns an empty list and stores it as
            // the preview.
            if (ListaRecogidasLiquidadas.Count > 0)
            {
                // Any received pickup without a remision id blocks the whole preview with an
                // exception that lists those pickups' document ids.
                if (ListaRecogidasLiquidadas.Where(x => x.QRecibida > 0 && x.StrIdDocumentoRemision == null).Count() > 0)
                {
                    String recogidasNoConfirmadas = "";
                    foreach (var item in ListaRecogidasLiquidadas.Where(x => x.QRecibida > 0  && x.StrIdDocumentoRemision == null).ToList())
                    {
                        // Builds the list without a leading comma: the first id stands alone and
                        // each later one is prefixed with a comma, so P1 then P2 gives P1,P2.
                        recogidasNoConfirmadas += string.IsNullOrEmpty(recogidasNoConfirmadas) ? item.StrIdDocumento : ","+item.StrIdDocumento;
                    }

                    throw new EvvaRexException(String.Format(Errores.ACOPIO_ErrorEnPlanillaNoSeConfirmoCorrectamente, recogidasNoConfirmadas));
                }
                else
                {

                    //Obtenemos el objeto de la remision, esto se usa para obtener el centro de costos, el id de bodega y la lista de precios, parametros de
                    //los cuales se depende.
                    var Remision = ListaRecogidasLiquidadas.Where(x => x.Merlin_MovimientoDocumentosFacturacion_Enc_Remision != null)
                        .Select(s => s.Merlin_MovimientoDocumentosFacturacion_Enc_Remision)
                        .First();

                    //IVAS
                    var Modulo = Remision.Merlin_Modulos;

                    //A este punto ya se han asignado los precios a los documentos
                    var Moneda = Remision.IntIdmoneda;

                    //Deben inicializarse antes de esto
                    decimal MontoTotal = 0, QTotal = 0;
                    #region Variables reutilizables

                    //Total de todas las cantidades indistintamente de si estan disponibles para liquidar
                    //Esto se hace para poder hacer el calculo del porcentaje del aporte, pues los items fuera de planilla
                    //deben cobrarse sobre el total recibido de los productos
                    //no importa si esta liquidado, lo que importa es recibido.
                    decimal QTotalRecogida = LiquidarAporte ? ListaRecogidasLiquidadas.Where(x => x.AporteLiquidado == false && x.RecogidaLiquidada == true).Sum(x => x.QRecibida) : 0;

                    // With LiquidarAporte set, QTotalRecogida starts from pickups liquidated
                    // earlier whose aporte is still pending, so the aporte is charged on
                    // quantities received across runs. MontoAporte starts at zero and grows below.
                    // The remision above is the first one found among the pickups and supplies the
                    // price list, module and currency for the deductions.
                    decimal MontoAporte = 0;
                    foreach (var recogida in ListaRecogidasLiquidadas.Where(x => x.QRecibida > 0))
                    {
                        // When the aporte is being liquidated, every received pickup whose aporte
                        // is pending adds its remision value to MontoAporte, whether or not it
                        // also becomes a payment line below.
                        if (LiquidarAporte && recogida.AporteLiquidado == false)
                            MontoAporte += recogida.Merlin_MovimientoDocumentosFacturacion_Enc_Remision.Merlin_Movimientos_Novedades.First().NumValor;

                        //Si la planilla aun no ha sido liquidada se incluye en liquidacion
                        if (!recogida.RecogidaLiquidada)
                        {
                            // Payment line: the received quantity, with amount and unit price from
                            // the remision's first novedad. The remision is kept so the
                            // liquidation can copy it, and ValorDeduccion 0 with EsPago true marks
                            // the line as a payment.
                            var item = new VistaPreviaLiquidacionAcopio();
                            var Totales = recogida.Merlin_MovimientoDocumentosFacturacion_Enc_Remision.Merlin_Movimientos_Novedades.First();
                            item.StrObservacionConcepto = ItemsAux.ObservacionAutomatica(recogida.Merlin_MovimientoDocumentosFacturacion_Enc,
                                recogida.Merlin_ConceptosFacturacion, TipoObservacionAutomaticaItem.ItemDocumentoReferenciaFecha);

                            item.Cantidad = recogida.QRecibida;
                            item.ValorPagar = Totales.NumValor;
                            item.ValorUnitario = Totales.NumValorFacturacion;
                            item.Remision = Totales.Merlin_MovimientoDocumentosFacturacion_Enc;
                            item.ValorDeduccion = 0;
                            item.EsPago = true;

                            ListaPreview.Add(item);

                            // The four totals grow together: MontoTotal and QTotal feed ordinary
                            // deductions, while QTotalRecogida and MontoAporte feed aporte
                            // deductions. For example, two pickups of 100 and 50 units worth 1,000
                            // and 500 give MontoTotal 1,500 and QTotal 150.
                            MontoTotal += item.ValorPagar;
                            QTotal += item.Cantidad;
                            QTotalRecogida += item.Cantidad;
                            MontoAporte += item.ValorPagar;
                        }
                    }
                    #endregion

                    // Deductions come from the tercero's contract type through
                    // ListaDeduccionesTipoContrato.
                    var DeduccionesAplicables = ListaDeduccionesTipoContrato(Tercero.Merlin_TipoAsociado);
                    bool CalcularTodos = false;
                    foreach (var item in DeduccionesAplicables)
                    {
                        // Aporte items are skipped when LiquidarAporte is false, and every other
                        // item is calculated. CalcularTodos is recomputed for each item.
                        if (!LiquidarAporte && item.BitEsAporte)
                            CalcularTodos = false;
                        else
                            CalcularTodos = true;

                        if (CalcularTodos)
                        {
                            #region Lazo de evaluacion de cada deduccion y posterior adicion de dicho item a la liquidacion
                            // Aporte items are calculated on MontoAporte and QTotalRecogida, other
                            // items on MontoTotal and QTotal. The result comes back inside
                            // ObjetoAnalizado of the returned state.
                            var CalculoEsteItem = new ResultadoDeduccionAcopio();

                            //Calculo de valor aplicable al contrato
                            if (item.BitEsAporte)
                                CalculoEsteItem = (ResultadoDeduccionAcopio)CalcularDeduccion(Remision, MontoAporte, QTotalRecogida, item).ObjetoAnalizado;
                            else
                                CalculoEsteItem = (ResultadoDeduccionAcopio)CalcularDeduccion(Remision, MontoTotal, QTotal, item).ObjetoAnalizado;


                            // A calculation inconsistency aborts the whole preview with an
                            // exception that carries the state's text.
                            if (CalculoEsteItem.EstadoDeduccion.TieneInconsistencias)
                                throw new EvvaRexException(CalculoEsteItem.EstadoDeduccion.ToString());
                            else
                            {
                                //Si ya tiene siquiera un valor digitado para cada planilla
                                var x = new VistaPreviaLiquidacionAcopio();

                                //Se verifican todos los items de deduccion que esten en CBC del tercero
                                if (CalculoEsteItem.ValorDeduccion > 0 || (item.BitEsAporte && QTotalRecogida > 0))
                                {
                                    // A deduction line is added when its value is positive or, for
                                    // aporte items, when there is received quantity, so a zero
                                    // aporte can still appear. ValorPagar 0 distinguishes it from
                                    // payment lines.
                                    x.Merlin_ConceptosFacturacion = item.Merlin_ConceptosFacturacion;
                                    x.StrObservacionConcepto = item.Merlin_ConceptosFacturacion.StrDescripcionConcepto;
                                    x.ValorDeduccion = CalculoEsteItem.ValorDeduccion;
                                    x.Cantidad = CalculoEsteItem.Cantidad;
                                    x.ValorPagar = 0;
                                    x.ValorUnitario = CalculoEsteItem.ValorUnitario;
                                    ListaPreview.Add(x);
                                }
                            }
                            #endregion
                        }
                    }
                }
            }

            // The preview is stored for LiquidarPlanillasAsync as well as returned.
            LiquidacionPrevia = ListaPreview;
            return ListaPreview;
        }

        /// <summary>
        /// Computes one deduction against a base planilla, which supplies the price list and
        /// currency rounding. The CBC item's basis selects the formula, and any other basis leaves
        /// the value at 0. The result is returned as ObjetoAnalizado of a state that also serves as
        /// the result's EstadoDeduccion.
        /// </summary>
        private EstadoProceso CalcularDeduccion(Merlin_MovimientoDocumentosFacturacion_Enc PlanillaBase, decimal ValorTotalAcopiado,
            decimal CantidadTotalAcopiada, Merlin_Configuracion_CBC item)
        {
            // Modificador holds the deduction amount in every case and is rounded to the currency
            // after the switch.
            decimal Modificador = 0;
            //Valor de la deduccion inciado en cero, en caso de no poder calcularse devuelve cero
            ResultadoDeduccionAcopio Resultado = new ResultadoDeduccionAcopio();
            Resultado.ValorDeduccion = 0;

            var Estado = new EstadoProceso(Modificador);

            switch ((BaseCalculoItemsContrato)item.IntBaseCalculo)
            {
                case BaseCalculoItemsContrato.Fijo:

                    // The fixed basis requires a percentage-priced concept: the list price is read
                    // as a percent of the total value. For example, a total of 2,000,000 with a
                    // list price of 1.5 gives 30,000 as a single unit.
                    if (item.Merlin_ConceptosFacturacion.BitPrecioEnPorcentaje)
                    {
                        try
                        {
                            //Se usa la planilla base, ya que en teoria todas tienen la misma lista de precios
                            var PrecioListaPorcentajes = Precios.PrecioActual(item.Merlin_ConceptosFacturacion.NumIdConcepto, PlanillaBase.IntIdListaPrecios.Value).NumValorFacturacion;
                            Modificador = ValorTotalAcopiado * (PrecioListaPorcentajes / 100);

                            Resultado.ValorDeduccion = Modificador;
                            Resultado.ValorUnitario = Modificador;
                            Resultado.Cantidad = 1;
                        }
                        catch (EvvaRexException ex)
                        {
                            // Only EvvaRexException from the price lookup becomes an
                            // inconsistency; other exceptions reach the caller.
                            Estado.AddInconsistencia(Errores.ACOPIO_ErrorCalculandoDeduccion, ex.Message);
                        }
                    }
                    else
                        Estado.AddInconsistencia(Errores.ACOPIO_ErrorCalculandoDeduccion, string.Format(Errores.ACOPIO_ContratoIndicaPorcentajeListaPreciosValor, item.Merlin_ConceptosFacturacion.StrDescripcionConcepto));

                    break;

                // The cyclic basis requires a concept priced as a value, not a percent, and
                // charges quantity times current price. For example, 800 units at 25 give 20,000,
                // with ValorUnitario 25 and Cantidad 800.
                case BaseCalculoItemsContrato.Ciclico:
                    try
                    {
                        var ValorActual = Precios.PrecioActual(item.Merlin_ConceptosFacturacion.NumIdConcepto, PlanillaBase.IntIdListaPrecios.Value).NumValorFacturacion;

                        if (!item.Merlin_ConceptosFacturacion.BitPrecioEnPorcentaje)
                        {
                            Modificador = CantidadTotalAcopiada * ValorActual;
                            Resultado.ValorDeduccion = Modificador;
                            Resultado.ValorUnitario = ValorActual;
                            Resultado.Cantidad = CantidadTotalAcopiada;
                        }
                        else
                            Estado.AddInconsistencia(Errores.ACOPIO_ErrorCalculandoDeduccion, string.Format(Errores.ACOPIO_ContratoIndicaValorListaPreciosPorcentaje, item.Merlin_ConceptosFacturacion.StrDescripcionConcepto));
                    }
                    catch (EvvaRexException ex)
                    {
                        Estado.AddInconsistencia(Errores.ACOPIO_ErrorCalculandoDeduccion, ex.Message);
                    }
                    break;

                case BaseCalculoItemsContrato.Tabla:

                    // The table basis takes the ValorAporte of the first row whose inclusive range
                    // ValorInicial..ValorFinal holds the quantity for this concept. For example,
                    // rows 0–500 → 10,000 and 501–1,000 → 18,000 give 18,000 for 750 units. With
                    // no matching row, First throws InvalidOperationException, which nothing here
                    // catches.
                    Modificador = TablaCalculoAcopio.Where(x => x.ValorInicial <= CantidadTotalAcopiada && x.ValorFinal >= CantidadTotalAcopiada && x.NumIdConcepto == item.Merlin_ConceptosFacturacion.NumIdConcepto).Select(t => t.ValorAporte).First();
                    Resultado.ValorDeduccion = Modificador;
                    Resultado.ValorUnitario = Modificador;
                    Resultado.Cantidad = 1;

                    break;

                case BaseCalculoItemsContrato.Interno:

                    // The internal basis is a flat price for the CBC item's own concept id, with
                    // no quantity involved and no try around it.
                    Modificador = Precios.PrecioActual(item.NumIdConcepto, PlanillaBase.IntIdListaPrecios.Value).NumValorFacturacion;
                    Resultado.ValorDeduccion = Modificador;
                    Resultado.ValorUnitario = Modificador;
                    Resultado.Cantidad = 1;

                    break;
            }

            // Every case is rounded through CalculosDocumento.RedondearAMoneda for the planilla's
            // module and currency, and the rounded value replaces ValorDeduccion.
            Modificador = (CalculosDocumento.RedondearAMoneda(Modificador, PlanillaBase.Merlin_Modulos, PlanillaBase.IntIdmoneda));
            Resultado.ValorDeduccion = Modificador;

            Resultado.EstadoDeduccion = Estado;
            // Single-unit results also get the rounded unit price. The cyclic case keeps its
            // unrounded price alongside its quantity.
            if (Resultado.Cantidad == 1)
                Resultado.ValorUnitario = Modificador;
            Estado.ObjetoAnalizado = Resultado;

            return Estado;
        }

        /// <summary>
        /// Collects the pickups of the given planillas that belong to the tercero, planilla by
        /// planilla in ascending document date. Pickups inside a planilla keep their collection
        /// order, and planillas with no date sort first.
        /// </summary>
        private List<Acopio_Recogidas> ListaRecogidasLiquidarTercero(List<Merlin_MovimientoDocumentosFacturacion_Enc> Planillas, Merlin_Contratos Tercero)
        {
            List<Acopio_Recogidas> ListaIncluidos = new List<Acopio_Recogidas>();

            //Principalmente cuando se liquida una sola planilla
            //Las planillas se ordenan cronologicamente para que
            //La cantidad descontada coincida con el plazo del lab de quien recibe
            foreach (var planilla in Planillas.OrderBy(d => d.DatFechaDocumento))
            {
                // A pickup belongs to the tercero when its NumIdtercero equals the contract's
                // NumIdContrato.
                ListaIncluidos.AddRange(planilla.Acopio_Recogidas.Where(r => r.NumIdtercero == Tercero.NumIdContrato));
            }

            return ListaIncluidos;
        }

        #endregion
        #region Generar documento de liquidacion de compra

        /// <summary>
        /// Turns a tercero's pickups into one confirmed purchase document. It ensures a preview
        /// exists, rereads the pickups, creates the document dated fechaCausacion and adds one line
        /// per preview line. It then computes retentions, confirms the document and causes the
        /// payable, and finally marks the pickups liquidated and refreshes the planilla flags. Any
        /// failure after the document is created voids it.
        /// </summary>
        [SecurityOptions("AcopioBO", "Liquidar planillas*Elabora la causación para el tercero en las planillas indicadas.", "LiquidarPlanillasAsync", true)]
        public async Task<EstadoProceso> LiquidarPlanillasAsync(List<Merlin_MovimientoDocumentosFacturacion_Enc> Planillas, 
            Merlin_Contratos Tercero, DateTime fechaCausacion, bool liquidarAporte, ProgresoTarea ProgresoObj)
        {
            var EstadoLiquidarPlanilla = new EstadoProceso(this);

            //Instancias
            var DocManager = new DocumentsBO(db, ModoDelDocumento.Programatico);
            var anulador = new AnularDocument();

            if (this.IsAllowed("LiquidarPlanillasAsync"))
            {

                // If a preview was built earlier on this instance, its pickups and lines are used
                // as they are. Only an empty or missing list triggers a new preview, which may
                // throw.
                LiquidarAporte = liquidarAporte;
                //Se calcula la liquidacion previa si aun no se ha hecho
                if (ListaRecogidasLiquidadas == null || ListaRecogidasLiquidadas.Count == 0)
                    LiquidarPlanillaPreview(Planillas, Tercero, liquidarAporte);

                // A list still empty after the preview means the tercero has nothing to liquidate
                // in these planillas.
                if (ListaRecogidasLiquidadas.Count == 0)
                    EstadoLiquidarPlanilla.AddInconsistencia(Labels.ACOPIO_LiquidarAporte, Errores.ACOPIO_NoHayDatosParaLiquidar);
                else
                {
                    //Verificacion de cambios en el servidor
                    var estadoEnServidor = new EstadoProceso(ListaRecogidasLiquidadas);
                    // All pickups are reread before anything is created. Any blocked pickup
                    // returns only the reread messages and leaves DocumentoLiquidacion unchanged.
                    foreach (var recogida in ListaRecogidasLiquidadas)
                    {
                        estadoEnServidor.Join(await VerificarPlanillaEnServidorAsync(recogida, AcopioTipoOperacionRecogida.Liquidar));
                    }
                    if (estadoEnServidor.TieneInconsistencias)
                        return estadoEnServidor;

                    //Se genera el documento de compra
                    string ObservacionDocumento = string.Format(Labels.ACOPIO_ObservacionCausacionCompra, Tercero.Merlin_TipoAsociado.StrDescripcionTipoAsociado);
                    // Creates a dummy purchase document for the tercero's contract in the Compras
                    // module. Its date is overridden right after with fechaCausacion.
                    await DocManager.NewDocumentAsync(Modules.Compras, Tercero.NumIdContrato, DummieDoc.si, ObservacionDocumento);
                    DocManager.Doc.DatFechaDocumento = fechaCausacion;

                    EstadoLiquidarPlanilla.Join(DocManager.InconsistenciasDocumento);
                    if (!EstadoLiquidarPlanilla.TieneInconsistencias)
                    {
                        //Se añaden los items de cada uno de los objetos de liquidacion previa
                        int Counter = 0;
                        // Payment lines are copied from their remision through
                        // AgregarItemDesdeRemision. Deduction lines are added as confirmed debit
                        // items with no warehouse, on the cost center of the tercero's purchase
                        // warehouse.
                        foreach (var item in LiquidacionPrevia)
                        {
                            //Si es un pago se añade como remision
                            if (item.EsPago)
                                EstadoLiquidarPlanilla.Join(DocManager.AgregarItemDesdeRemision(item.Remision, TipoObservacionAutomaticaItem.ItemDocumentoReferenciaFecha));
                            else //Si no se añadirá como item normal de factura
                            {
                                var Item = new AddItemArgs(DocManager.Doc)
                                {
                                    Item = item.Merlin_ConceptosFacturacion,
                                    Cantidad = item.Cantidad,
                                    PrecioDigitado = item.ValorUnitario,
                                    DbCr = TipoCreditoDebito.Debito,
                                    IdBodega = null,
                                    IdMovimientoInventario = null,
                                    CentroDeCostos = Tercero.Merlin_INV_BodegaCompras.IntIdCentroDeCostos,
                                    RegistroConfirmado = true
                                };

                                EstadoLiquidarPlanilla.Join(Item.ValidarArgumentos());
                                if (Item.IsValid)
                                    EstadoLiquidarPlanilla.Join(await DocManager.AddItemMovimientos(Item, true));

                                Counter++;
                                // Only deduction lines advance the counter, measured against the
                                // line count plus one, so the bar reaches full only at the final
                                // CalcularProgreso(1, 1). For example, 4 lines with 2 deductions
                                // stop at 2/5 here.
                                ProgresoObj.CalcularProgreso(Counter, LiquidacionPrevia.Count + 1);
                            }

                            //Si al añadir encuentra problemas de añadir los items se anula el documento y se cancela la liquidacion
                            if (EstadoLiquidarPlanilla.TieneInconsistencias)
                            {
                                // The check runs after each line, so the first failing line voids
                                // the whole document and returns.
                                await anulador.AnularDocumentoAsync(DocManager.Doc.StrIdDocumento);
                                return EstadoLiquidarPlanilla;
                            }
                        }
                        //Fin de carga de items a compra

                        //Se liquidan despues de haber terminado todas las validaciones
                        //Por si alguna de ellas falla
                        RetencionesBO Retenciones = new RetencionesBO(db);
                        // Retentions are computed after every line is in place and before
                        // confirmation.
                        Retenciones.CalcularRetenciones(DocManager);

                        // The document is confirmed under the document type read from the company
                        // parameter TipoDocCausacionAcopio.
                        var EstadoConfirmarDoc = await DocManager.ConfirmarDocumento(null, ParametrosEmpresa.ParametroEmpresaToInt("TipoDocCausacionAcopio"));
                        EstadoLiquidarPlanilla.Join(EstadoConfirmarDoc);

                        // The reference id is derived from the document for the CuentasPorPagar
                        // module before the payable is caused.
                        DocManager.AsignarDocReferencia(DocumentsBO.IdDocReducido(DocManager.Doc, (int)Modules.CuentasPorPagar));

                        EstadoLiquidarPlanilla.Join(CausarDocumentos.CausarCxP(DocManager.Doc, db));
                        // Errors from confirmation and from causing the payable are checked
                        // together after both have run; either one voids the document.
                        if (EstadoLiquidarPlanilla.TieneInconsistencias)
                        {
                            await anulador.AnularDocumentoAsync(DocManager.Doc.StrIdDocumento);
                            return EstadoLiquidarPlanilla;
                        }

                        //Se agrega la información del documento de compra a las recogidas
                        foreach (var RecogidaLiquidada in ListaRecogidasLiquidadas)
                        {
                            // Every pickup in the list is marked liquidated with the new document
                            // id, and its aporte is flagged too when LiquidarAporte is set. Each
                            // one is saved, and its remision is linked to the new document through
                            // DocumentsRepository.
                            RecogidaLiquidada.RecogidaLiquidada = true;
                            RecogidaLiquidada.StrIdDocumentoLiquida = DocManager.Doc.StrIdDocumento;
                            if (LiquidarAporte)
                                RecogidaLiquidada.AporteLiquidado = true;

                            db.SetEntityState(RecogidaLiquidada, EntityState.Modified);
                            await db.SaveChangesAsync();

                            //Se le asigna el id de documento de causacion al doc inverso de cada planilla
                            await DocumentsRepository.AsignarDocFacturaARemisionAsync(RecogidaLiquidada.StrIdDocumentoRemision, DocManager.Doc.StrIdDocumento);
                           
                        }

                        // Lists each planilla of this tercero's pickups once, so VerificarEstados
                        // can recompute their flags after the liquidation.
                        var ListaPlanillasVerificarEstado = ListaRecogidasLiquidadas.Where(x => x.NumIdtercero == Tercero.NumIdContrato)
                            .Select(x => x.Merlin_MovimientoDocumentosFacturacion_Enc).Distinct().ToList();
                        await VerificarEstados(ListaPlanillasVerificarEstado);

                        //Se borra la vista previa de liquidacion
                        LiquidacionPrevia = new List<VistaPreviaLiquidacionAcopio>();
                        // Clears the preview lines and the aporte choice. ListaRecogidasLiquidadas
                        // is kept and returned as ObjetoAnalizado.
                        LiquidarAporte = false;

                        ProgresoObj.CalcularProgreso(1, 1);
                    }
                    else
                    {
                        // Document creation reported inconsistencies, so whatever document
                        // DocManager holds is voided.
                        await anulador.AnularDocumentoAsync(DocManager.Doc.StrIdDocumento);
                    }
                }
            }
            else
                EstadoLiquidarPlanilla.AddInconsistencia(Errores.ACOPIO_SinPermisoLiquidarPlanilla);

            // Reached on success, on permission denial and on document-creation failure; the
            // earlier returns skip these assignments.
            DocumentoLiquidacion = DocManager.Doc;
            EstadoLiquidarPlanilla.ObjetoAnalizado = ListaRecogidasLiquidadas;
            return EstadoLiquidarPlanilla;
        }

        #endregion

        /// <summary>
        /// Recomputes the confirmed, liquidated and aporte flags of the given planillas from the
        /// state of their documents. Planillas are matched by StrIdDocumento and reloaded with
        /// their pickups through a separate context from Credentials.Db, with one save at the end.
        /// </summary>
        public async Task VerificarEstados(List<Merlin_MovimientoDocumentosFacturacion_Enc> ListaPlanillasVerificarEstado)
        {
            //Se actualiza el estado de todas las planillas involucradas
            string[] planillas = ListaPlanillasVerificarEstado.Select(d => d.StrIdDocumento).ToArray();
            using (EvvaRexEntities tmpcontext = Credentials.Db)
            {
                var listaLocal = await tmpcontext.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => planillas.Contains(x.StrIdDocumento))
                          .Include(i => i.Acopio_Recogidas).ToListAsync();
                foreach (var Planilla in listaLocal)
                {
                    foreach (var recogida in Planilla.Acopio_Recogidas.ToList())
                    {
                        //Si tiene doc de liquidacion de compras pero esta anulado su doc de liquidacion se quita el documento de compras
                        //y se pone su estado de aporte liquidado y liquidada como pendientes
                        bool anuladoONoExiste = await DocumentsRepository.EstaAnuladoONoExiste(recogida.StrIdDocumentoLiquida);
                        // A pickup with no liquidation id, or whose liquidation document is voided
                        // or missing, loses both liquidation flags. Only the voided-or-missing
                        // case also drops the stored id.
                        if (string.IsNullOrEmpty(recogida.StrIdDocumentoLiquida) || anuladoONoExiste)
                        {
                            recogida.RecogidaLiquidada = false;
                            recogida.AporteLiquidado = false;

                            tmpcontext.Entry(recogida).Property("RecogidaLiquidada").IsModified = true;
                            tmpcontext.Entry(recogida).Property("AporteLiquidado").IsModified = true;

                            if (anuladoONoExiste)
                            {
                                recogida.StrIdDocumentoLiquida = null;
                                tmpcontext.Entry(recogida).Property(p => p.StrIdDocumentoLiquida).IsModified = true;
                            }
                        }

                        // A received pickup whose remision is absent or voided becomes
                        // unconfirmed. Zero-quantity pickups keep their confirmation without a
                        // remision.
                        if (recogida.QRecibida > 0 && (recogida.StrIdDocumentoRemision == null || 
                            await DocumentsRepository.EstaAnuladoONoExiste(recogida.StrIdDocumentoRemision)))
                        {
                            recogida.RecogidaConfirmada = false;
                            tmpcontext.Entry(recogida).Property(p => p.RecogidaConfirmada).IsModified = true;
                        }
                    }

                    // Only pickups with received quantity count, and a planilla flag is true when
                    // every such pickup has that state. For example, 4 received pickups with 4
                    // confirmed and 3 liquidated give Confirmada true and Liquidada false. With no
                    // received pickups, all three flags become true.
                    decimal RecogidasLiquidadas = Planilla.Acopio_Recogidas.Where(x => x.RecogidaLiquidada == true && x.QRecibida > 0).Count();
                    decimal RecogidasDisponibles = Planilla.Acopio_Recogidas.Where(x => x.QRecibida > 0).Count();
                    decimal RecogidasAporteLiquid = Planilla.Acopio_Recogidas.Where(x => x.AporteLiquidado == true && x.QRecibida > 0).Count();
                    decimal RecogidasConfirmadas = Planilla.Acopio_Recogidas.Where(x => x.RecogidaConfirmada == true && x.QRecibida > 0).Count();

                    Planilla.PlanillaAcopioConfirmada = RecogidasConfirmadas == RecogidasDisponibles;
                    Planilla.PlanillaAcopioLiquidada = RecogidasLiquidadas == RecogidasDisponibles;
                    Planilla.PlanillaAcopioAporteLiquidado = RecogidasAporteLiquid == RecogidasDisponibles;

                    tmpcontext.Entry(Planilla).Property("PlanillaAcopioConfirmada").IsModified = true;
                    tmpcontext.Entry(Planilla).Property("PlanillaAcopioAporteLiquidado").IsModified = true;
                    tmpcontext.Entry(Planilla).Property("PlanillaAcopioLiquidada").IsModified = true;
                }
                // All changes to pickups and planillas are saved in one call.
                await tmpcontext.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Selects deductions for a contract type: its CBC configuration items flagged BitCiclico
        /// whose concept is either the special item type held in TipoEspecialItemDeduccion or
        /// flagged BitOtrosItms_Anticipos. Returns an empty list when none match.
        /// </summary>
        private static List<Merlin_Configuracion_CBC> ListaDeduccionesTipoContrato(Merlin_TipoAsociado TipoAsociado)
        {
            //TBL_MERLIN_TIPOESPECIALITEMS = 3 (SE MANEJA CODIGO DURO POR RAPIDEZ Y SIMPLICIDAD)
            int TipoEspecialItemDeduccion = 3;
            List<Merlin_Configuracion_CBC> ItemsDescuento =
                TipoAsociado.Merlin_Configuracion_CBC.ToList().Where(d => d.BitCiclico == true &&
                (d.Merlin_ConceptosFacturacion.IntTipoEspecialItem == TipoEspecialItemDeduccion || d.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos == true)).ToList();

            return ItemsDescuento;
        #endregion

        }

        /// <summary>
        /// Spreads the shortfall over the pickups in proportion to each pickup's share of the
        /// producer total, and recomputes QRecibida for each. Entities are only marked modified in
        /// db; nothing is saved here. Without a positive CantidadEntregaAcopio or without a
        /// shortfall, the planilla is returned unchanged.
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc DistribuirFaltantesproporcional(Merlin_MovimientoDocumentosFacturacion_Enc Planilla)
        {
            /*
              * En caso de que el proveedor no entregue la totalidad del producto especifdicada en la planilla se aplica lo siguiente:
              * Calcular el faltante, generar un porcentaje de faltante por precio ofertado para el item en la planilla. Aplicarlo proporcionalmente a cada
              * productor y descontar ese faltante sobre la cantidad recibida.
              */
            if (Planilla.CantidadEntregaAcopio > 0)
            {
                //Agrupacion de datos necesaria para trabajar, se obtiene informacion de cantidades indepedientes de las filas
                var TotalesPlanilla = Planilla.Acopio_Recogidas.Select(r => new
                {
                    Orden = r.Orden,
                    Totalproductor = r.QProductor1 + r.QProductor2 + r.QProductor3 + r.QProductor4 + r.QProductor5,
                    QRecibida = r.QRecibida,
                    QDescontada = r.QDescontada
                }).ToList();

                //Total sumado de todas las cantidades recibidas en planilla
                var CantidadTotal = TotalesPlanilla.Sum(x => x.Totalproductor);

                //Total entregado por el proveedor, esto reemplaza cualquier valor previo de la colummna "CantidadEntregaAcopio"
                decimal CantidadEntregada = Planilla.CantidadEntregaAcopio.Value;

                //Se calcula provisionalmente la diferencia, para saber si hay faltantes
                decimal DiferenciaAFaltante = CantidadEntregada - CantidadTotal;

                //Inicio de montos y valores necesarios dentro del calculo de los faltantes
                //Se inicializan en cero como preteción contra division por cero
                decimal PorcentajeFalta = 0, QCalculadaOProporcionada = 0, QFaltanteAproximado = 0;

                //Ultima recogida procesada, sobre ella se ajusta la diferencia por redondeo
                var UltimaRecogida = new Acopio_Recogidas();

                //Se calculan los montos en caso de que la entrega por parte del prestador de el servicio haya sido incompleta
                // y haya al menos un item faltante
                if (DiferenciaAFaltante < 0)
                {
                    // Reached only with a shortfall, which needs CantidadEntregaAcopio above zero
                    // and below the producer total, so the total used as the divisor is positive.
                    foreach (var item in Planilla.Acopio_Recogidas)
                    {
                        //Se obtiene la sumatoria de todas las cantidades independientes de cada productor y de cada item
                        CantidadTotal = item.QProductor1 + item.QProductor2 + item.QProductor3 + item.QProductor4 + item.QProductor5;

                        //Obtencion de porcentaje faltante por item
                        PorcentajeFalta = CantidadTotal / TotalesPlanilla.Sum(x => x.Totalproductor);

                        // Pickups with no producer quantity get no share and keep whatever
                        // QDescontada they had. For example, with a total of 100 and 90 delivered,
                        // a pickup with 33 gets round(10 × 0.33) = 3.
                        if (DiferenciaAFaltante < 0 && CantidadTotal > 0)
                        {
                            // Rounded to the concept's IntPlazasDecimales with Math.Round's
                            // default midpoint-to-even rule, so at zero decimals 2.5 becomes 2 and
                            // 3.5 becomes 4.
                            QCalculadaOProporcionada = Math.Round(Math.Abs(DiferenciaAFaltante) * PorcentajeFalta, (int)item.Merlin_ConceptosFacturacion.IntPlazasDecimales);
                            QFaltanteAproximado += QCalculadaOProporcionada;
                                                        
                            //Se descuenta la cantidad faltante del producto tomado del proveedor y se coloca en el registro
                            item.QDescontada = QCalculadaOProporcionada;
                        }

                        // QRecibida is recomputed from the producer quantities for every pickup,
                        // not only for those given a share.
                        item.QRecibida = CantidadTotal - item.QDescontada;

                        db.SetEntityState(item, EntityState.Modified);
                        // The last pickup in collection order absorbs the rounding remainder
                        // below.
                        UltimaRecogida = item;
                    }

                    //La diferencia que queda por el redondeo se aplica a la ultima recogida
                    if (QFaltanteAproximado != DiferenciaAFaltante)
                    {
                        // QFaltanteAproximado is positive and DiferenciaAFaltante negative, so
                        // this branch runs whenever a shortfall was spread. The remainder is the
                        // shortfall minus what was spread. For example, a shortfall of 10 with
                        // shares 3, 3 and 3 leaves 1, so a last pickup of 34 goes from QDescontada
                        // 3 to 4 and from QRecibida 31 to 30.
                        DiferenciaAFaltante = Math.Abs(DiferenciaAFaltante) - QFaltanteAproximado;
                        UltimaRecogida.QDescontada += DiferenciaAFaltante;
                        // Moves QRecibida opposite to the remainder: a positive remainder lowers
                        // it, and a negative one, from rounding that spread too much, raises it.
                        // For example, shares summing to 11 for a shortfall of 10 give −1, so
                        // QDescontada drops by 1 and QRecibida rises by 1.
                        UltimaRecogida.QRecibida += DiferenciaAFaltante < 0 ? Math.Abs(DiferenciaAFaltante) : DiferenciaAFaltante * -1;
                        db.SetEntityState(UltimaRecogida, EntityState.Modified);
                    }
                }
            }

            // Returns the same planilla instance that was passed in, with its pickups changed in
            // place.
            return Planilla;
        }
    }
}
