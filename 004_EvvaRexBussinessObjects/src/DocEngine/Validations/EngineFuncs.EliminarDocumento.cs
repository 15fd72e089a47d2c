/*
 * Annuls or deletes billing documents, and runs the cash, note and reference checks used while a
 * document is saved. AnularDocumento only flags the header and keeps one annulment row per
 * document. EliminarDocumento runs a fixed series of SQL batches, all keyed on one @StrIdDocumento
 * parameter, that unlink records pointing at the document and delete its dependent rows, with
 * module flags choosing which groups run. The save-time routines read the header's transactional
 * concept flags and either build cash records and revalidate the cash total, or link the document
 * to a purchase reference or a POS order. EliminarDocumento later clears those same links.
 */
#pragma warning disable
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contabilidad;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


using System.Resources;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    //Contiene funciones que dependen del motor
    public static partial class EngineFuncs
    {


        /// <summary>
        /// Returns the distinct documents that this note crosses against, plus the note's base
        /// document. The list holds ids only, and the note itself is excluded.
        /// </summary>
        public static async Task<List<string>> DocumentosAfectadosPorNota(string idDocumento, Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            // The lookup runs on a context cloned from the caller's, which is disposed when the
            // block ends.
            using (DapperContext dpCx2 = Cx.Clone(context))
            {
                // Reads StrIdDocumentoCruce from every movement row of idDocumento. Rows that
                // cross the document with itself are filtered out, so a note never lists itself as
                // affected.
                List<string>
                    docsAfectados =
                        await dpCx2.SelectDistinct<Merlin_Movimientos>(
                            s => new { s.StrIdDocumentoCruce })
                            .Where(x => x.StrIdDocumento == idDocumento && x.StrIdDocumentoCruce != idDocumento)
                            .ToListAsync<string>();


                // The base document is added only when the query did not already return it. For
                // example, movements crossing A and B with base note C give [A, B, C], while base
                // note A leaves [A, B].
                if (doc.StrIdDocumentoBaseNota != null && !docsAfectados.Contains(doc.StrIdDocumentoBaseNota))
                    docsAfectados.Add(doc.StrIdDocumentoBaseNota);

                // If there are no movements and no base note, the result is an empty list, not
                // null.
                return docsAfectados;
            }
        }


        public async static Task AnularDocsRecaudosSegunCorte(Merlin_MovimientoDocumentosFacturacion_Enc doc, decimal? IdCorteX)
        {
        }

        /// <summary>
        /// Anula un documento
        /// 
        /// Esta regla NO se configura en el modulo de reglas de negocio, SOLO 
        /// APLICA cuando quieres poner reglas para aventar errores cuando no 
        /// puedes modificar un documento anulado (cuando llegue al 
        /// método ValidarDocumento)
        /// </summary>
        /// <param name="doc">
        /// Documento a anular.
        /// </param>
        /// <param name="context">
        /// Contexto de datos; su usuario queda como quien anula el documento
        /// </param>
        /// <param name="observaciones">
        /// Observación de la anulación
        /// </param>
        /// <param name="idArchivo">
        /// Archivo asociado a la anulación
        /// </param>
        public async static Task AnularDocumento(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context, string observaciones, string idArchivo = null)
        {

            // Annulment clears the collection date and marks the document as both annulled and
            // printed. The header is kept, not deleted.
            doc.DatFechaRecaudo = null;
            doc.BitEstadoAnulado = true;
            doc.BitEstadoImpreso = true;
            // The annulling user is taken from the context, as the XML doc states. The
            // modification time is read from the server, not the local clock.
            doc.StrUsuarioModifica = context.UserName;
            doc.DatFechaModifica = await SrvFuncs.NowOnServerAsync(context);
            // Only the five columns just set are written, so any other unsaved in-memory change on
            // doc is not persisted by this call.
            await context.UpdateAsync(doc, doc.GetMemberNames(g => new { g.DatFechaRecaudo, g.BitEstadoAnulado, g.BitEstadoImpreso, g.StrUsuarioModifica, g.DatFechaModifica }));
            //Esta regla no evalua nada, solo guarda la observación en la tabla de Merlin_MovimientoDocumentosFacturacion_Enc_DocsAnulados
            //Si el documento no existe en la tabla se crea, y si existe se actualiza
            var existe = await (context.Select<Merlin_MovimientoDocumentosFacturacion_Enc_DocsAnulados>().WithNoLock().Where(doc.StrIdDocumento, "StrIdDocumento")).FirstOrDefaultAsync();
            // The annulment record works as an upsert keyed by StrIdDocumento. A first annulment
            // inserts a row; repeating it overwrites the observation, file, date and users of the
            // same row.
            var operation = existe == null ? CrudOperation.Create : CrudOperation.Update;
            // A missing record is replaced by a new instance so the assignments below can fill it
            // in the same way for both paths.
            existe = existe ?? new Merlin_MovimientoDocumentosFacturacion_Enc_DocsAnulados();
            existe.StrIdDocumento = doc.StrIdDocumento;
            existe.StrObservacionDocumentoAnulado = observaciones;
            existe.IntIdArchivo = idArchivo;
            // This time comes from a separate synchronous server read, so it can differ slightly
            // from DatFechaModifica set on the header above.
            existe.DatFechaDocumentoAnulado = SrvFuncs.NowOnServer(context);
            existe.StrUsuarioGenera = context.UserName;
            // The same context user is recorded as both the generating and the authorizing user.
            existe.StrUsuarioAutoriza = context.UserName;
            // On update, only the five audit columns are written. StrIdDocumento is the lookup key
            // and is left unchanged.
            if (operation == CrudOperation.Create)
                await context.InsertAsync(existe);
            else

                await context.UpdateAsync(existe, existe.GetMemberNames(g => new { g.StrObservacionDocumentoAnulado, g.IntIdArchivo, g.DatFechaDocumentoAnulado, g.StrUsuarioGenera, g.StrUsuarioAutoriza }));
        }

        public async static Task EliminarDocumento(Merlin_Modulos modulo, object parms, Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            try
            {
                // First this batch unlinks other headers and orders that point at the document. It
                // reverses the links set by ValidarDocumentoReferenciaCompras (invoice id,
                // BitFacturado, order causation) and by RemisionarEnFacturacionDesdePos (remission
                // id, BitRemisionando).
                string cmd = @"update Merlin_MovimientoDocumentosFacturacion_Enc
                                    set StrDocReferenciaCompras = NULL
                                    where StrDocReferenciaCompras = @StrIdDocumento
                                update Merlin_MovimientoDocumentosFacturacion_Enc 
                                    set StrIdDocumentoFactura = null 
                                        ,	BitFacturado = 0
                                    where StrIdDocumentoFactura = @StrIdDocumento
                                update Merlin_Movimientos_Pedidos set StrIdDocumentoCausacion = null where StrIdDocumentoCausacion = @StrIdDocumento
                                update 	Merlin_MovimientoDocumentos_Pedidos_Enc set BitRemisionando = 0,StrIdDocumentoRemision = null 
                                  where StrIdDocumentoRemision = @StrIdDocumento
                                ";

                await context.ExecuteAsync(cmd, parms);

                // Clears each of the three livestock trade columns that may reference the
                // document. The trade rows themselves are kept.
                cmd = @"update EvvaRex_Cust_CompraVentaGanado    set IdDocumentoCompraVenta = NULL    where IdDocumentoCompraVenta = @StrIdDocumento
                        update EvvaRex_Cust_CompraVentaGanado    set IdDocumentoComision = NULL    where IdDocumentoComision = @StrIdDocumento
                        update EvvaRex_Cust_CompraVentaGanado    set IdDocumentoFlete = NULL    where IdDocumentoFlete = @StrIdDocumento
                        ";

                await context.ExecuteAsync(cmd, parms);

                    // Current-account instalments and the header's affected-instalment rows
                    // belonging to this document are deleted outright.
                    cmd = @"delete from  EvvaRex_CuentaCorriente_Cuotas    where StrIdDocumento = @StrIdDocumento
                            delete from Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente    where StrIdDocumento = @StrIdDocumento
                            ";
                await context.ExecuteAsync(cmd, parms);
                //Para el caso donde la Proyección se origina en el documento que se está anulando, pero en una cuota del documento de Caja
                cmd = @"UPDATE Merlin_ProyeccionPagos SET StrIdDocumentoCausacion = '' WHERE StrIdDocumentoCausacion = @StrIdDocumento
                DELETE FROM Merlin_ProyeccionPagos WHERE StrIdDocumentoCruce = @StrIdDocumento AND (StrIdDocumentoCausacion IS NULL OR StrIdDocumentoCausacion = '')
                ";
                await context.ExecuteAsync(cmd, parms);

                // Inventory history, serials, lot movements and lots created by this document as
                // entry are removed only for modules flagged as affecting inventory.
                if (modulo.BitAfectaInventario)
                {
                    cmd = @"
                        DELETE FROM Merlin_Inv_HistoricoInventario WHERE StrIdDocumento = @StrIdDocumento
                        delete from Merlin_Movimientos_Seriales where StrIdDocumento = @StrIdDocumento
                        delete from EvvaRex_inv_MovimientoLote where StrIdDocumento = @StrIdDocumento
                        delete from EvvaRex_inv_MaestroLotes where StrIdDocumentoEntrada = @StrIdDocumento
                    ";

                    await context.ExecuteAsync(cmd, parms);
                }

                cmd = @"DELETE FROM Merlin_PlanSepareSaldo WHERE StrIdDocumento = @StrIdDocumento";
                await context.ExecuteAsync(cmd, parms);

                // The subquery reads merlin_movimientos, so this delete has to run before the Mov
                // branch below removes those rows. Otherwise the commissions would no longer be
                // found.
                cmd = @"DELETE FROM Merlin_Movimientos_Comisiones
                        WHERE NumIdTransaccion in (select NumIdtransaccion
                                                   from merlin_movimientos
                                                    where StrIdDocumento = @StrIdDocumento)
                ";
                await context.ExecuteAsync(cmd, parms);

                // The distribution rows of this document are deleted, and any header that names it
                // as its distribution settlement is unlinked.
                cmd = @"delete from Merlin_MovimientoDocumentosFacturacion_Enc_Docs_Distr where StrIdDocumento = @StrIdDocumento
                        update Merlin_MovimientoDocumentosFacturacion_Enc
                        set StrIdDocumento_Liquida_Distribucion = NULL
                        where StrIdDocumento_Liquida_Distribucion = @StrIdDocumento
                        ";
                await context.ExecuteAsync(cmd, parms);
                // Related-concept rows are deleted through their origin transactions before the
                // vehicle rows themselves, because the subquery needs those vehicle rows. Vehicle
                // and vehicle-remission rows that only reference the document in another role are
                // kept with that column set to null.
                cmd = @"delete from Merlin_Movimientos_Vehiculos_ConceptosRelacionados
                    where NumIdTransaccion_Origen in (select Distinct NumIdTransaccion_Origen
                                                       from Merlin_Movimientos_Vehiculos 
                                                       where StrIdDocumento_origen = @StrIdDocumento)

                    delete from Merlin_Movimientos_Vehiculos where StrIdDocumento_Origen = @StrIdDocumento

                    update merlin_movimientos_vehiculos
                    set StrIdDocumento_Factura = null
                    where StrIdDocumento_Factura = @StrIdDocumento

                    update merlin_movimientos_vehiculos
                    set StrIdDocumento_Remision = null
                    where StrIdDocumento_Remision = @StrIdDocumento

                    update merlin_movimientos_vehiculos
                    set StrIdDocumento_Compra = null
                    where StrIdDocumento_Compra = @StrIdDocumento

                    update merlin_movimientos_vehiculos
                    set StrIdDocumento_Operario = null
                    where StrIdDocumento_Operario = @StrIdDocumento

                    update merlin_movimientos_vehiculos
                    set StrIdDocumento_Relacionados = null
                    where StrIdDocumento_Relacionados = @StrIdDocumento

                    delete from Merlin_Movimientos_Vehiculos_Remisiones_ConceptosRelacionados    where NumIdTransaccion_Origen in (select Distinct NumIdTransaccion_Origen
                                                                                                                               from Merlin_Movimientos_Vehiculos_Remisiones 
                                                                                                                               where StrIdDocumento_origen = @StrIdDocumento)
                    delete from Merlin_Movimientos_Vehiculos_Remisiones where StrIdDocumento_Origen = @StrIdDocumento

                    update merlin_movimientos_vehiculos_Remisiones
                    set StrIdDocumento_Factura = null
                    where StrIdDocumento_Factura = @StrIdDocumento

                    update merlin_movimientos_vehiculos_Remisiones
                    set StrIdDocumento_Remision = null
                    where StrIdDocumento_Remision = @StrIdDocumento

                    update merlin_movimientos_vehiculos_Remisiones
                    set StrIdDocumento_Compra = null
                    where StrIdDocumento_Compra = @StrIdDocumento

                    update merlin_movimientos_vehiculos_Remisiones
                    set StrIdDocumento_Operario = null
                    where StrIdDocumento_Operario = @StrIdDocumento

                    update merlin_movimientos_vehiculos_Remisiones
                    set StrIdDocumento_Relacionados = null
                    where StrIdDocumento_Relacionados = @StrIdDocumento

                    update Merlin_Movimientos_Vehiculos
                    set StrIdDocumento_operario = null
                    where StrIdDocumento_operario = @StrIdDocumento

                    update Merlin_Movimientos_Vehiculos_Remisiones
                    set StrIdDocumento_operario = null
                    where StrIdDocumento_operario = @StrIdDocumento

                    ";
                await context.ExecuteAsync(cmd, parms);
                // Variable components and production movements of the document are deleted
                // together.
                cmd = @"delete from Merlin_Movimientos_Produccion_ComponentesVariables where StrIdDocumento = @StrIdDocumento
                        delete from Merlin_Movimientos_Produccion where StrIdDocumento = @StrIdDocumento";
                await context.ExecuteAsync(cmd, parms);
                // Appointment details linked to the invoice get the state read from dbo.gep for
                // the key 'IntEstadoCitaAlAnularFactura', cast to int. This update must precede
                // the header update, because its subquery still needs StrIdDocumentoFacturacion.
                cmd = @"
                        declare @m_estado int 

                        set @m_estado = cast(dbo.gep('IntEstadoCitaAlAnularFactura') as int)

                        update Merlin_Citas_Detalle
                        set NumEstado = @m_estado
                        where NumIdEncCita in(select NumIdCita 
                                              from Merlin_Citas_Encabezado 
                                              where StrIdDocumentoFacturacion = @StrIdDocumento)

                        update Merlin_Citas_Encabezado
                        set StrIdDocumentoFacturacion = null 
                        where StrIdDocumentoFacturacion = @StrIdDocumento
                        ";
                await context.ExecuteAsync(cmd, parms);
                // For collection runs, the sheet headers are reset through Acopio_Recogidas before
                // the pickup rows are unlinked, because each subquery depends on the link it is
                // about to clear. Pickups created by this document are deleted last.
                cmd = @"
                    update Merlin_MovimientoDocumentosFacturacion_Enc 
                    set PlanillaAcopioConfirmada = 0
                    where StrIdDocumento in (Select StrIdDocumento from Acopio_Recogidas where StrIdDocumentoRemision = @StrIdDocumento)

                    update Acopio_Recogidas set StrIdDocumentoRemision = null
                    , RecogidaConfirmada = 0
                    where StrIdDocumentoRemision = @StrIdDocumento
                    update Merlin_MovimientoDocumentosFacturacion_Enc
                    set PlanillaAcopioLiquidada = 0
                    , PlanillaAcopioAporteLiquidado = 0
                    where StrIdDocumento in (Select StrIdDocumento from Acopio_Recogidas where StrIdDocumentoLiquida = @StrIdDocumento)

                    update Acopio_Recogidas 
                    set StrIdDocumentoLiquida = null 
                        , RecogidaLiquidada = 0
                        , AporteLiquidado = 0
                    where StrIdDocumentoLiquida = @StrIdDocumento

                    update Acopio_recogidas
	                    set StrIdDocumentoLiquida = null
	                    , RecogidaLiquidada = 0
	                    , AporteLiquidado = 0
                    where StrIdDocumentoLiquida = @StrIdDocumento

                    delete from Acopio_Recogidas where StrIdDocumento = @StrIdDocumento
                    ";
                await context.ExecuteAsync(cmd, parms);
                // POS transfer details and all cash movements of the document are removed.
                cmd = @"delete from Merlin_Movimientos_Caja_CteX_Det_TrasladosPOS where StrIdDocumento = @StrIdDocumento
                            delete from merlin_movimientos_caja where StrIdDocumento = @StrIdDocumento
                            ";
                await context.ExecuteAsync(cmd, parms);
                // Headers crossed by this document's movements, whose concept is credit, get their
                // collection date and collection-code flag reset. The statement joins
                // merlin_Movimientos rows of this document, so it must run before the Mov branch
                // deletes them.
                cmd = @"update Merlin_MovimientoDocumentosFacturacion_Enc 
                    set DatFechaRecaudo = null 
                        , BitCodigoRecaudoUsado = 0
                    where StrIdDocumento  in ( 
                    select distinct StrIdDocumentoCruce 
	                from merlin_Movimientos as mov 
                        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc on mov.StrIdDocumentoCruce = enc.StrIdDocumento 
                        left outer join Merlin_ConceptosTransaccionales as ctr on enc.IntIdConceptoTransaccional = ctr.IntIdConceptoTransaccional 
	                where mov.StrIdDocumento = @StrIdDocumento 
                        and ctr.BitTransaccionCredito = 1 
	                )";
                await context.ExecuteAsync(cmd, parms);
                // DocMgr_TablaMovimiento names the table that holds the module's detail. With
                // "Mov", the third-party rows are removed through their transaction ids before the
                // movements themselves, and novelties caused by the document are unlinked.
                if (modulo.DocMgr_TablaMovimiento == "Mov")
                {
                    cmd = @"delete from Merlin_Movimientos_Tercero 
                                where NumIdtransaccion in (select NumIdTransaccion from merlin_movimientos 
                                                           where  StrIdDocumento = @StrIdDocumento) 
                            delete from merlin_movimientos 
                                    where StrIdDocumento = @StrIdDocumento
                            update Merlin_Movimientos_Novedades
	                            set StrIdDocumentoCausacion = null 
	                            where StrIdDocumentoCausacion = @StrIdDocumento
                        
                            delete from Merlin_Movimientos_Otros where StrIdDocumento = @StrIdDocumento
                            ";
                    await context.ExecuteAsync(cmd, parms);
                }

                // Receivables and balance rows are deleted when the module affects either
                // receivables or payables.
                if (modulo.BitAfectaCuentasxCobrar || modulo.BitAfectaCuentasPorPagar)
                {
                    cmd = @" delete from merlin_movimientosCxC 
                                where StrIdDocumento = @StrIdDocumento 
                            delete from EvvaRex_Cartera_Saldos 
                                where StrIdDocumento = @StrIdDocumento";

                    await context.ExecuteAsync(cmd, parms);
                }
                // With "Nov", taxes and kit components are removed before the novelties, because
                // the kit subquery reads Merlin_Movimientos_Novedades. Packaging rows are removed
                // too, matched both by document and by remission.
                if (modulo.DocMgr_TablaMovimiento == "Nov")
                {
                    cmd = @"delete from Merlin_Movimientos_Novedades_Impuestos 
                                    where StrIdDocumento = @StrIdDocumento
                            delete from Merlin_Movimientos_Kit_Componentes_Novedades
                                    where NumIdTransaccion in (select NumIdTransaccion 
                                from Merlin_Movimientos_Novedades 
                                    where StrIdDocumento = @StrIdDocumento)
                            delete from Merlin_Movimientos_Novedades 
                                    where StrIdDocumento = @StrIdDocumento
                            delete from EvvaRex_Empaques 
                                    where StrIdDocumento = @StrIdDocumento
                            delete from Merlin_Movimientos_Novedades_Empaques 
                                    where StrIdDocumentoRemision = @StrIdDocumento

                        ";
                    await context.ExecuteAsync(cmd, parms);
                }



                // Load-sheet detail is removed, along with transport guides where the document is
                // either the guide or its remission.
                cmd = @"delete from EvvaRex_DetallePlanillaCarga    where StrIdDocumento = @StrIdDocumento
                        delete from Merlin_Movimientos_GuiaTpte where StrIdDocumentoGuiaTpte = @StrIdDocumento
                        delete from Merlin_Movimientos_GuiaTpte where StrIdDocumentoRemision = @StrIdDocumento

                        ";
                await context.ExecuteAsync(cmd, parms);
                cmd = @"delete from Merlin_Movimientos_Pedidos 
                                    where StrIdDocumento = @StrIdDocumento

                        ";
                await context.ExecuteAsync(cmd, parms);
                //Eliminando registro en BR Mesas_Comandas para el documento de la mesa
                if (modulo.IntIdModulo == (int)Modules.ABHPedidoComanda || modulo.IntIdModulo == (int)Modules.ABHFactura || modulo.IntIdModulo == (int)Modules.TrasladoPosACxC)
                {
                    cmd = @"delete from Merlin_BR_Documentos_Mesa
                    where StrIdDocumento = @StrIdDocumento
                    
                    delete from Merlin_Br_FacturasMesa where StrIdDocumentoFactura = @StrIdDocumento

                    update Merlin_BR_Mesas
                    set StrIdDocumentoFactura = NULL
                    where StrIdDocumentoFactura = @StrIdDocumento
                ";
                    await context.ExecuteAsync(cmd, parms);
                }
                // For the parking module, the session is released through Parking with the
                // header's own id, not with the value in parms.
                if (modulo.IntIdModulo == (int)Modules.Parqueadero) await Parking.LiberarSesionPorAnulacionDocumentoAsync(doc.StrIdDocumento, context);
                // Tag assignments whose entity id equals the document id are removed.
                cmd = @"
                        delete from EvvaRex_Tags_EntidadesEtiquetadas where IdEntidad = @StrIdDocumento
                        delete from EvvaRex_Tags_EntidadesEtiquetadas where IdTipoEntidad = 10 and IdEntidad = @StrIdDocumento

";
                await context.ExecuteAsync(cmd, parms);

                cmd = @"
                        delete from Merlin_LotesContabilizados_Detalle where StrIdDocumento = @StrIdDocumento 

";
                await context.ExecuteAsync(cmd, parms);

                // Last-cost rows that name this document as the source of the cost are deleted.
                cmd = @"
                        delete from Merlin_ConceptosFacturacion_Costos where StrIdDocumentoUltimoCosto = @StrIdDocumento

";


                await context.ExecuteAsync(cmd, parms);

                // Matching is by substring through LIKE, so every task whose UniqueId contains the
                // document id text is deleted.
                cmd = @"delete from Merlin_Tasks where UniqueId like '%' + @StrIdDocumento + '%'";

                await context.ExecuteAsync(cmd, parms);

                cmd = @"delete from EvvaRex_FACE_SendQueue where StrIdDocumento = @StrIdDocumento";
                await context.ExecuteAsync(cmd, parms);
                // Electronic-invoice queue entries are removed, together with events where the
                // document is either the base or the event document.
                cmd = @"delete from EvvaRex_FACE_SendQueue where StrIdDocumento = @StrIdDocumento
delete from EvvaRex_FACE_EventosPorDocumento where StrIdDocumentoBase = @StrIdDocumento
delete from EvvaRex_FACE_EventosPorDocumento where StrIdDocumento = @StrIdDocumento
";
                await context.ExecuteAsync(cmd, parms);
                // Cross references are removed in both directions, whether the document is the one
                // referenced or the one referencing.
                cmd = @"delete from EvvaRex_DocumentosReferenciados where DocumentoReferenciado = @StrIdDocumento
delete from EvvaRex_DocumentosReferenciados where DocumentoQueReferencia = @StrIdDocumento";
                await context.ExecuteAsync(cmd, parms);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message.
                // Batches that already ran are not reverted by this method.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Esta función obtiene los modulos que puede capturar efectivo según el documento a guardar, si tiene efectivo, el documento no es nulo
        /// y si es contado  el documento debe crear registro en caja de contado
        /// </summary>
        /// <param name="doc"></param>
        public async static Task EfectivoPorDocumentos(EngineDocument doc)
        {
            //Si el concepto transaccional se puede balancear, tiene documentos de caja y además no son anticipos
            if (doc.Header.Merlin_ConceptosTransaccionales != null)
            {
                // Runs only for credit concepts that are not advances and already have cash
                // movement lines. Any other case leaves both the cash rows and the list untouched.
                if (doc.Header.Merlin_ConceptosTransaccionales.BitTransaccionCredito &&
                     !doc.Header.BitAnticipos && doc.MovimientoCaja != null && doc.MovimientoCaja.Count() > 0)
                {
                    // A document that cannot be modified keeps its stored cash rows.
                    if (!doc.CanBeModified)
                        return;
                    // The stored cash rows are deleted on a cloned context, so this delete runs
                    // apart from the document's own context.
                    using (DapperContext dpCx = Cx.Clone(doc.Context))
                    {
                        string cmd = @"delete from Merlin_Movimientos_Caja 
                                              where StrIdDocumento = @StrIdDocumento ";

                        await dpCx.ExecuteAsync(cmd, new { doc.Header.StrIdDocumento });
                    }
                    // The in-memory list is cleared to match the database before the cash total is
                    // validated again.
                    doc.MovimientoCaja.Clear();
                    await EngineFuncs.ValidarValorGeneralCaja(doc, false);
                }

            }

        }

        /// <summary>
        /// Esta función modifica el detalle de un documento cuando se realizó un cambio en el concepto transacional
        /// en el encabezado, aplica para modulos de anticipos.
        /// </summary>
        /// <param name="doc"></param>
        public static void FijarConceptoEnDetalle(EngineDocument doc)
        {
            // Each detail row takes the header's concept id, so a header change is pushed down to
            // all rows. The cast assumes every row is a Merlin_Movimientos; any other type throws
            // InvalidCastException.
            if (doc.Detail != null)
                foreach (MovimientoBase item in doc.Detail.ToList()
)
                {
                    ((Merlin_Movimientos)item).IntIdConceptoTransaccional = doc.Header.IntIdConceptoTransaccional;
                    // The column name is queued once per row so the engine refreshes and writes
                    // that column on the detail.
                    doc.AddToRefreshAndUpdateDetailList(nameof(Merlin_Movimientos.IntIdConceptoTransaccional));
                    // Every row is flagged with the header-inconsistency error when the document
                    // has functional errors, and the flag is cleared otherwise, so the detail
                    // cannot be saved while the header is inconsistent.
                    item.EstadoValidar.HandleError(doc.TieneErroresFuncionales(), Errors.DOCUMENTO_NoSePuedeGuardarDetalleInconsistenciasEnc);
                }
        }


        /// <summary>
        /// Esta función evalua ciertos parámetros y datos, con el fin de crear un registro en caja si 
        /// el encabezado del documento viene con los datos adecuados, tipo anticipo, código de caja entre otros
        /// </summary>
        /// <param name="doc"></param>
        public async static Task ValidarDocumentosCajaPorEncabezado(EngineDocument doc)
        {
            // Only modules in ModulosDeAnticipo get the cash record. It is built first, and then
            // the cash total is checked with false.
            if (ModulosDeAnticipo.Contains((Modules)doc.Header.IntIdModulo))
            {
                await EngineFuncs.CrearRegistroCajaContado(doc);
                await EngineFuncs.ValidarValorGeneralCaja(doc, false);
            }

        }

        /// <summary>
        /// Crea un registro en la tabla de movimientos de caja cuando el documento tiene un concepto transaccional contado
        /// </summary>
        /// <param name="doc"></param>
        public async static Task ValidarDocumentosContado(EngineDocument doc)
        {

            // A concept counts as cash when BitTransaccionCredito is false. A null concept skips
            // every step.
            if (doc.Header.Merlin_ConceptosTransaccionales != null)
                if (doc.Header.Merlin_ConceptosTransaccionales.BitTransaccionCredito == false)
                {
                    //Si es contado, no debe tener errores de cartera
                    doc.Header.EstadoValidar.Clean(Errors.CARTERA_VencimientoExcedido);
                    // Both credit errors are cleared and the balance is marked consistent, so
                    // limit or due-date checks cannot block a cash sale.
                    doc.Header.EstadoValidar.Clean(Errors.CARTERA_CupoExcedido);
                    if (doc.SaldoCartera != null)
                        doc.SaldoCartera.ConInconsistencias = false;
                    // The cash record is created before the total check, because the check reads
                    // the cash movements it produces.
                    await EngineFuncs.CrearRegistroCajaContado(doc);
                    await EngineFuncs.ValidarValorGeneralCaja(doc, false);
                }
        }

        /// <summary>
        /// Crea un registro en la tabla de movimientos de caja si el documento tiene concepto transaccional con capacidad cruzar documentos de caja
        /// </summary>
        /// <param name="doc"></param>
        public async static Task ValidarDocumentosCajaPorDetalle(EngineDocument doc)
        {
            // All three concept flags must be true: cash, credit and able to cross. If any one is
            // false, nothing changes.
            if (doc.Header.Merlin_ConceptosTransaccionales != null)
                if (doc.Header.Merlin_ConceptosTransaccionales.BitTransaccionCaja &&   //Es Documento de caja
                    doc.Header.Merlin_ConceptosTransaccionales.BitTransaccionCredito &&   //Es Nota contable o egreso
                    doc.Header.Merlin_ConceptosTransaccionales.BitTransaccionCruza    //que puede cruzar saldos de caja
                    )
                {
                    // As on the cash path, credit limit and due-date errors are dropped for these
                    // documents.
                    doc.Header.EstadoValidar.Clean(Errors.CARTERA_VencimientoExcedido);
                    doc.Header.EstadoValidar.Clean(Errors.CARTERA_CupoExcedido);

                    if (doc.SaldoCartera != null)
                        doc.SaldoCartera.ConInconsistencias = false;
                    // Builds the credit-side cash record, then validates the total with true,
                    // where the cash path uses false.
                    await EngineFuncs.CrearRegistroCajaCredito(doc);
                    await EngineFuncs.ValidarValorGeneralCaja(doc, true);
                }
        }

        /// <summary>
        /// Esta función valida los estados de validación del detalle de un documento que se está guardando
        /// Verifica los documentos donde se generan las proyecciones de pago, para que no pueda generar más
        /// proyecciones de pago del valor pendiente del documento de caja, aplica para notas internas
        /// a documentos de remisión y para transacciones de acreedores, si se ponde una regla que no permita
        /// guardar si el documento tiene errores en el detalle, no se debe crear regla de negocio, si no que tiene
        /// que adicionar la inconsistencia en la función. 
        /// </summary>
        /// <param name="doc"></param>
        public async static Task<bool> ValidarProyeccionPagosNotasInternas(EngineDocument doc)
        {
            // Returns true when some crossed document would be projected beyond what it still
            // owes. Errors are also added to a local EstadoProceso, which is not returned.
            bool hayErrores = false;

            // The projection is lazy and is enumerated only after the inconsistency check below. A
            // crossed id that appears on several rows is checked once per row.
            var docs = doc.Detail.Select(g => new { g.StrIdDocumentoCruce });

            // An empty detail returns true at once, and no queries run.
            if (doc.Detail.Count == 0) //No hay detalle
                return true;


            decimal TTotal = 0;
            var estado = new EstadoProceso();

            // All row validation states are merged, and the projection check runs only if none of
            // them has inconsistencies. Otherwise the method returns false without querying.
            foreach (var det in doc.Detail.ToList())
                estado.JoinSimple(det.EstadoValidar);


            if (estado.TieneInconsistencias == false)
                foreach (var codigoDocumento in docs)
                {
                    string sql = @"select * from Merlin_MovimientoDocumentosFacturacion_Enc
                                    where StrIdDocumento = @StrIdDocumento";
                    // Loads the crossed header. When it is not found, excede stays false for that
                    // id.
                    var docCruce = (await doc.Context.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(sql, new { StrIdDocumento = codigoDocumento.StrIdDocumentoCruce })).FirstOrDefault();

                    sql = @"select * 
                            from Merlin_MovimientoDocumentosFacturacion_Enc_CnlAddTempPag
                            where StrIdDocumentoSource = @StrIdDocumento";

                    // Sums the pending payment projections whose source is the crossed document.
                    // TTotal is reset for each id, so totals never carry over between documents.
                    Merlin_MovimientoDocumentosFacturacion_Enc_CnlAddTempPag[] pagos = (await doc.Context.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc_CnlAddTempPag>(sql, new { StrIdDocumento = codigoDocumento.StrIdDocumentoCruce })).ToArray();
                    TTotal = 0;
                    foreach (Merlin_MovimientoDocumentosFacturacion_Enc_CnlAddTempPag pago in pagos)
                        TTotal += pago.MnyValor;
                    
                    // Compared against the absolute amount still payable, so negative balances
                    // work too. For example, projections of 300 and 250 give 550; against -500
                    // that is above 500, so the error is raised with the crossed document id.
                    bool excede = docCruce != null && TTotal > Math.Abs(docCruce.GetValorPorPagarDocumento());
                    estado.HandleError(excede, Errors.DOCUMENTO_DocumentoAfectadoConProyeccionesDeMasEnLasNotasInternas, new object[] { codigoDocumento.StrIdDocumentoCruce });
                    if (excede)
                        hayErrores = true;
                }

            return hayErrores;
        }

        /// <summary>
        /// Esta función permite crear documentos de compra desde documentos de remisión o Similar
        /// desde BR o restaurante y estos optienen como dato encabezado, el documento de remisión 
        /// apartir del cual se genero este doc de compra.  BitFacturado significa que el doc ya fué utilizado
        /// y por tanto no se puede volver a usar, aplica para
        /// BR, Restaurantes, Y Render Box
        /// </summary>
        /// <param name="doc"></param>
        public async static Task ValidarDocumentoReferenciaCompras(EngineDocument doc)
        {
            // Only documents that carry a purchase reference are linked. A reference that matches
            // no header is ignored.
            if (doc.Header.StrDocReferenciaCompras != null)
            {
                var docRef =
                    await
                        (from tb in doc.Context.Select<Merlin_MovimientoDocumentosFacturacion_Enc>()
                         where tb.StrIdDocumento == doc.Header.StrDocReferenciaCompras
                         select tb).FirstOrDefaultAsync();

                if (docRef != null)
                {
                    // The referenced document is marked as invoiced by this document, which blocks
                    // reuse. EliminarDocumento clears both fields again.
                    docRef.StrIdDocumentoFactura = doc.Header.StrIdDocumento;
                    docRef.BitFacturado = true;
                    string sql = @"select NumIdMovimiento from Merlin_MovimientoDocumentos_Pedidos_Enc_Movimientos
                                        where StrIdDocumento = @StrIdDocumento";
                    // The movement ids come from the order movement link table of the referenced
                    // document. Null ids are skipped below.
                    long?[] detalles = (await doc.Context.QueryAsync<long?>(sql, new { StrIdDocumento = doc.Header.StrDocReferenciaCompras })).ToArray();

                    foreach (var det in detalles)
                        if (det != null)
                        {
                            // Each order movement found gets this document as its causation.
                            // Missing rows are skipped without any error.
                            var detMov =
                               await
                                  (from tb in doc.Context.Select<Merlin_Movimientos_Pedidos>().WithNoLock()
                                   where tb.NumIdTransaccion == det
                                   select tb).FirstOrDefaultAsync();
                            if (detMov != null)
                            {
                                detMov.StrIdDocumentoCausacion = doc.Header.StrIdDocumento;
                                await doc.Context.UpdateAsync(detMov);
                            }

                        }


                    // The referenced header is saved last, and with all its columns, not only the
                    // two changed.
                    await doc.Context.UpdateAsync(docRef);
                }

            }
        }

        /// <summary>
        /// Esta función permite crear documentos de compra desde documentos de remisión o Similar
        /// desde BR o restaurante y estos optienen como dato encabezado, el documento de remisión 
        /// apartir del cual se genero este doc de compra.  BitFacturado significa que el doc ya fué utilizado
        /// y por tanto no se puede volver a usar, aplica para
        /// BR, Restaurantes, Y Render Box
        /// </summary>
        /// <param name="doc"></param>
        public async static Task RemisionarEnFacturacionDesdePos(EngineDocument doc)
        {
            // Needs an auxiliary movement that names a base order. Without one, nothing is linked.
            if (doc.Header.MovimientoAuxiliar != null && doc.Header.MovimientoAuxiliar.StrIdDocumentoBase != null)
            {


                var docRef =
                    await
                        (from tb in doc.Context.Select<Merlin_MovimientoDocumentos_Pedidos_Enc>()
                         where tb.StrIdDocumento == doc.Header.MovimientoAuxiliar.StrIdDocumentoBase
                         select tb).FirstOrDefaultAsync();

                if (docRef != null)
                {
                    // The base order is marked as being remitted by this document.
                    // EliminarDocumento resets BitRemisionando and clears the remission id.
                    docRef.StrIdDocumentoRemision = doc.Header.StrIdDocumento;
                    docRef.BitRemisionando = true;
                    await doc.Context.UpdateAsync(docRef);
                }

            }
        }

        /// <summary>
        /// Por ahora no tiene codigo funcional
        /// </summary>
        /// <param name="doc"></param>
        public async static Task CopiarSaldosAServiciosFacturados(EngineDocument doc)
        {

        }

        /// <summary>
        /// Por ahora no tiene codigo funcional
        /// </summary>
        /// <param name="doc"></param>
        public async static Task ValidarMovimientoCxP(EngineDocument doc)
        {
        }
    }
}
