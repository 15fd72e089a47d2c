/*
 * Applies cash-register rules for the document engine: filling a missing payment method on cash
 * movements, linking booked appointments to their invoice, choosing the save behaviour of a
 * document command, and building X cuts for a register. The X-cut helpers share the
 * Merlin_Movimientos_Caja rows whose NumIdCorteX is null or 0. ExistenDocumentosPorConfirmarCorteX
 * counts those rows for a register, and ActualizarCortesXDisponibles stamps them with a cut id.
 * CalcularProximoIdCorteX and AsignarDatosBasicosCorteX produce and insert the cut header.
 * GuardarTrasladoPdv records which documents belong to a cut, measured from the previous cut's
 * header.
 */
using InfoCitaParaFacturar = EvvaRex.Modelos.DataRepository.InfoCitaParaFacturar;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Tesoreria;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Fills the payment method only when it is still 0. For the CruceDeCuentas module with a non-zero
        /// contract provider method, that method wins; otherwise the user's default POS
        /// payment-method preference for the invoice module is used, defaulting to 0.
        /// </summary>
        public static async Task ConfirmarCabezaCajaX(Merlin_Movimientos_Caja detalle, EngineDocument doc, DapperContext context)
        {
            //Si no hay un medio de pago en detalle lo llenamos con el info del pdv.
            if (detalle.IntIdmedioPago == 0)
                detalle.IntIdmedioPago = doc.Header.Merlin_Modulos.IntIdModulo == (int)Modules.CruceDeCuentas
                    && !doc.Header.Merlin_Contratos.IntIdmedioPagoProv.IsZeroOrNull() ?
                    (int)doc.Header.Merlin_Contratos.IntIdmedioPagoProv :
                    await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.PdvMedioPagoDefaultModuloFactura, 0, context);
        }

        /// <summary>
        /// Acts only when the movement has no payment method (0). It then takes the active POS
        /// payment methods and prefers the lowest positive IntOrdenPos, falling back to the first
        /// active method.
        /// </summary>
        public static async Task LlenarMedioPagoPorOrdenPos(Merlin_Movimientos_Caja detalle, DapperContext context)
        {
            if (detalle.IntIdmedioPago == 0)
            {
                // The lookup runs on a cloned context that is disposed when the block ends, so the
                // caller's context is not used for this query.
                using (DapperContext dpCx = Clone.Invoke(context))
                {
                    var mediosPago = await TesoreriaFuncs.Caja.MediosDePagoActivosAsync(TipoMedioPago.Pos, dpCx);
                    // Example: active methods with IntOrdenPos 0, 3 and 1 give the one with order
                    // 1; if all have order 0, the first returned method is used.
                    var minPos = mediosPago.Where(x => x.IntOrdenPos > 0).OrderBy(o => o.IntOrdenPos).FirstOrDefault() ?? mediosPago.FirstOrDefault();
                    // The id and the navigation object are set together so both describe the same
                    // payment method.
                    detalle.IntIdmedioPago = minPos.IntIdmedioPago;
                    detalle.Merlin_MediosPago = minPos;
                }
            }
        }

        /// <summary>
        /// Does nothing unless the document is valid. For each appointment being invoiced, it
        /// writes the invoice id on the appointment header, moves every detail row to
        /// ReservadoConFactura, then broadcasts the change.
        /// </summary>
        public static async Task CrearCitaCompletarValidasFinales(EngineDocument doc, List<InfoCitaParaFacturar> infoFactura, DapperContext dpCx)
        {
            if (!doc.IsValid)
                return;

            foreach (var info in infoFactura)
            {
                // One batch updates the header, updates all detail rows of the appointment, and
                // selects their detail ids; QueryAsync reads that final select's rows.
                var cmd = "update Merlin_Citas_Encabezado \n" +
                    "   set StrIdDocumentoFacturacion = @StrIdDocumentoFacturacion " +
                    "  where NumIdCita = @NumIdCita \n" +
                    "update Merlin_Citas_Detalle \n" +
                    "   set NumEstado = @NumEstado \n" +
                    "   where NumIdEncCita = @NumIdCita " +
                    "select NumIdDetCita \n" +
                    "   from Merlin_Citas_Detalle \n" +
                    "   where NumIdEncCita = @NumIdCita";

                var idDetalle = (await dpCx.QueryAsync<decimal>(
                    cmd,
                    new
                    {
                        StrIdDocumentoFacturacion = doc.Header.StrIdDocumento,
                        NumIdCita = info.NumIdCita,
                        NumEstado = (int)CitaServicioEstadoEnum.ReservadoConFactura
                    })).FirstOrDefault();

                // The message carries the detail id as text and the new state, and is sent with
                // the CancelarCitaReserva type as its token.
                Messenger.Default.Send(
                    new GenericMessage(MessageType.CancelarCitaReserva, Convert.ToString(info.NumIdDetCita), null, (int)CitaServicioEstadoEnum.ReservadoConFactura),
                    MessageType.CancelarCitaReserva);
            }
        }

        /// <summary>
        /// Rewires the command according to the processing mode. Manual mode with a dummie document
        /// confirms the document and launches its configured task. Programatico mode saves it
        /// without the transaction flag. In any other case executeAction keeps its previous value.
        /// canExecute is always bound to doc.CanBeSaved.
        /// </summary>
        public static async Task AdaptNew(DelegateCommandBase cmd, EngineDocument doc)
        {
            var canBe = false;

            if (doc.Config.ModoProcesamiento == ModoProcesamiento.Manual && await DocEsDummieAsync(doc))
            {
                cmd.executeAction = async p =>
                {
                    // Ocupado is raised for the span of confirmation and task launch, and cleared
                    // once both awaited steps finish.
                    doc.Ocupado = true;

                    await ConfirmarDocumento(doc, false);
                    await LaunchTaskDocConfigBased(doc);

                    doc.Ocupado = false;
                };
                canBe = true;
            }

            //Se esta ingresando de manera programatica, desde una interfaz de documento, o automaticamente, 
            //no proviene de la interfaz de la inimetica.
            if (doc.Config.ModoProcesamiento == ModoProcesamiento.Programatico)
            {
                cmd.executeAction = async p =>
                {
                    // When the document refuses the Working state, nothing is saved; the command
                    // only re-evaluates its availability before returning.
                    if (!doc.TrySetProcessState(DocProcessState.Working))
                    {
                        cmd.RaiseCanExecuteChanged();
                        return;
                    }

                    // Raised after the state change so bound controls re-query CanBeSaved while
                    // the save runs.
                    cmd.RaiseCanExecuteChanged();

                    // Start and end messages bracket the save and use the document's guid as
                    // token, so only listeners of this document receive them; DisableActions is
                    // sent after the end message.
                    Messenger.Default.Send(new GenericMessage(MessageType.DocSaveStart, null, doc.MyGuid), doc.MyGuid);
                    var docId = await SaveProgramaticDocument(doc, false);

                    Messenger.Default.Send(new GenericMessage(MessageType.DocSaveEnd, null, doc.MyGuid), doc.MyGuid);
                    Messenger.Default.Send(new GenericMessage(MessageType.DisableActions, null, doc.MyGuid), doc.MyGuid);
                };
                canBe = true;
            }

            cmd.canExecute = p => doc.CanBeSaved();
        }

        /// <summary>
        /// Same wiring as AdaptNew, except that the programmatic save passes true and the command
        /// re-evaluates its availability once more after the save messages.
        /// </summary>
        public static async Task AdaptSaveToTransaction(DelegateCommandBase cmd, EngineDocument doc)
        {
            var canBe = false;
            if (doc.Config.ModoProcesamiento == ModoProcesamiento.Manual && await DocEsDummieAsync(doc))
            {
                cmd.executeAction = async p =>
                {
                    doc.Ocupado = true;

                    await ConfirmarDocumento(doc, false);
                    await LaunchTaskDocConfigBased(doc);

                    doc.Ocupado = false;
                };
                canBe = true;
            }

            //Se esta ingresando de manera programatica, desde una interfaz de documento, o automaticamente, 
            //no proviene de la interfaz de la inimetica.
            if (doc.Config.ModoProcesamiento == ModoProcesamiento.Programatico)
            {
                cmd.executeAction = async p =>
                {
                    if (!doc.TrySetProcessState(DocProcessState.Working))
                    {
                        cmd.RaiseCanExecuteChanged();
                        return;
                    }

                    cmd.RaiseCanExecuteChanged();

                    Messenger.Default.Send(new GenericMessage(MessageType.DocSaveStart, null, doc.MyGuid), doc.MyGuid);
                    // Passing true is the only change in the save call compared with AdaptNew.
                    var docId = await SaveProgramaticDocument(doc, true);

                    Messenger.Default.Send(new GenericMessage(MessageType.DocSaveEnd, null, doc.MyGuid), doc.MyGuid);
                    Messenger.Default.Send(new GenericMessage(MessageType.DisableActions, null, doc.MyGuid), doc.MyGuid);

                    // Refreshes availability after saving, so the command reflects the document's
                    // state once the save is done.
                    cmd.RaiseCanExecuteChanged();
                };

                canBe = true;
            }

            cmd.canExecute = p => doc.CanBeSaved();
        }

        /// <summary>
        /// Actualiza todos los detalles que puedan ser cerrados en un corte X
        /// </summary>
        /// <param name="idCorte">id del corte que se actualiza</param>
        public static async Task ActualizarCortesXDisponibles(DapperContext dpCx, Merlin_cajas caja, decimal idCorte)
        {
            // Only movements of this register with NumIdCorteX null or 0 are stamped. Rows already
            // in a cut keep their id, so a later run with a new id touches only rows added since.
            var cmd = "update Merlin_Movimientos_Caja \n" +
                "    set NumIdCorteX = @NumIdCorteX \n" +
                "    where IntIdCaja = @IntIdcaja \n" +
                "        and (NumIdCorteX is null or NumIdCorteX = 0 ) \n";

            await dpCx.ExecuteAsync(cmd, new
            {
                NumIdCorteX = idCorte,
                IntIdcaja = caja.IntIdCaja
            });
        }

        /// <summary>
        /// Returns true when at least one movement of the register has no cut, using the same
        /// null-or-0 filter that ActualizarCortesXDisponibles stamps.
        /// </summary>
        public static async Task<bool> ExistenDocumentosPorConfirmarCorteX(DapperContext dpCx, Merlin_cajas caja)
        {
            var cmd = "select count(*) \n" +
                "    from Merlin_Movimientos_Caja \n" +
                "    where IntIdCaja = @IntIdcaja \n" +
                "        and (NumIdCorteX is null or NumIdCorteX = 0 ) \n";

            var disponibles = (await dpCx.QueryAsync<int>(cmd, new { IntIdcaja = caja.IntIdCaja })).FirstOrDefault();
            return disponibles > 0;
        }

        public static async Task<decimal> CalcularProximoIdCorteX(DapperContext dpCx)
        {
            // The maximum is taken over every X-cut header with no register filter, so ids are
            // shared by all registers; for example, a maximum of 41 gives 42.
            var numero = await dpCx.SelectMax<Merlin_Movimientos_Caja_CteX_Enc>(p => p.NumIdCorteX).FirstOrDefaultAsync<decimal>();

            return numero + 1;
        }

        /// <summary>
        /// Sets the register, cut id, current user and creation date on the header before inserting
        /// it.
        /// </summary>
        public static async Task AsignarDatosBasicosCorteX(Merlin_Movimientos_Caja_CteX_Enc cte, Merlin_cajas caja, decimal idCorteX, DateTime fechaCrea, DapperContext dpCx)
        {
            cte.IntIdcaja = caja.IntIdCaja;
            cte.NumIdCorteX = idCorteX;
            cte.StrUsuarioCrea = dpCx.UserName;
            cte.DatFechaCrea = fechaCrea;

            await dpCx.InsertAsync(cte);
        }
            
        public static async Task GuardarTrasladoPdv(Merlin_cajas caja, decimal idCorteX, DateTime fechaCrea, DapperContext dpCx)
        {
            // The batch takes the highest X cut of the register. It uses that cut's creation date
            // as the start only when its id is below the new cut's id; otherwise the date stays
            // null and the first branch runs. The first branch records every matching document
            // dated before fechaCrea. The second branch records only those from the earlier cut's
            // date up to just before fechaCrea. Both branches skip documents already in the
            // transfers table, so this batch never inserts a document twice.
            var cmd = "declare @m_NumIdCorteXAnterior numeric \n" +
                "    , @m_FechaInicial datetime \n" +
                "select @m_NumIdCorteXAnterior = max(NumIdCorteX) \n" +
                "    from Merlin_Movimientos_Caja_CteX_Enc \n" +
                "    where IntIdcaja = @IntIdcaja \n" +
                "select @m_FechaInicial = DatFechaCrea \n" +
                "    from Merlin_Movimientos_Caja_CteX_Enc \n" +
                "    where NumIdCorteX = @m_NumIdCorteXAnterior \n" +
                "       and NumIdCorteX < @NumIdCorteX \n" +
                "if (@m_FechaInicial is null) begin \n" +
                "        insert into Merlin_Movimientos_Caja_CteX_Det_TrasladosPOS \n" +
                "            select @NumIdCorteX as NumIdCorteX , StrIdDocumento \n" +
                "                from Merlin_MovimientoDocumentosFacturacion_Enc \n" +
                "        where IntIdModulo = 27 \n" +
                "            and StrEstacionDeTrabajo = @EstacionAsociada \n" +
                "            and DatFechaDocumento < @DatFechaCrea \n" +
                "            and StrIdDocumento not in (select StrIdDocumento from Merlin_Movimientos_Caja_CteX_Det_TrasladosPOS) \n" +
                "end else begin \n" +
                "    -- Si existe un corte anterior, se guardan todos los documentos creados desde el ultimo corteX hasta justo antes de \n" +
                "    -- la creación de este corte X \n    insert into Merlin_Movimientos_Caja_CteX_Det_TrasladosPOS \n" +
                "        select @NumIdCorteX as NumIdCorteX , StrIdDocumento \n" +
                "                from Merlin_MovimientoDocumentosFacturacion_Enc \n" +
                "        where IntIdModulo = 27 \n" +
                "            and StrEstacionDeTrabajo = @EstacionAsociada \n" +
                "            and DatFechaDocumento >= @m_FechaInicial and DatFechaDocumento < @DatFechaCrea \n" +
                "            and StrIdDocumento not in (select StrIdDocumento from Merlin_Movimientos_Caja_CteX_Det_TrasladosPOS) \n" +
                "end \n";

            await dpCx.ExecuteAsync(cmd,
                new
                {
                    NumIdCorteX = idCorteX,
                    IntIdcaja = caja.IntIdCaja,
                    EstacionAsociada = caja.StrEstacionAsociada.Trim(),
                    DatFechaCrea = fechaCrea
                });
        }

        /// <summary>
        /// When the cached parameter BitPOS_CerrarCajaConEsperas is true, closing is allowed
        /// without further checks. Otherwise, pending POS invoices and unconfirmed
        /// ReservasTransaccional documents are gathered, and closing is allowed only when the
        /// combined list is empty.
        /// </summary>
        public static async Task<bool> PuedeCerrarCaja(DapperContext dpCx)
        {
            bool puedeCerrarPorAbiertos = true;

            if (!await Cache.GetParmAsync<bool>("BitPOS_CerrarCajaConEsperas", dpCx, false))
            {
                List<DummieInfo> porRecaudar = await FacturasPosSinRecaudar(false, dpCx);

                porRecaudar.AddRange(await DocsSinConfirmarByModuleAsync(false, Modules.ReservasTransaccional, dpCx));

                puedeCerrarPorAbiertos = porRecaudar.Count == 0;
            }

            return puedeCerrarPorAbiertos;
        }

        /// <summary>
        /// Each HandleError call pairs a condition with the error it records on the detail. The
        /// checks are a closed cut header, a detail without cut id, and a detail without payment
        /// method. The result reads TieneInconsistencias after all three calls.
        /// </summary>
        public static bool DetalleDisponibleParaGuardar(Merlin_Movimientos_Caja_CteX_Det det, Merlin_Movimientos_Caja_CteX_Enc corte)
        {
            det.HandleError(
                    corte.BitEstado,
                    Errors.TESORERIA_CorteXCerrado);

            det.HandleError(
                    det.NumIdCorteX == 0,
                    Errors.TESORERIA_CorteXCerrado);

            det.HandleError(
                    det.IntIdmedioPago == 0,
                    Errors.TESORERIA_MedioPagoRequerido);

            return !det.TieneInconsistencias;
        }

        /// <summary>
        /// Returns true when the detail must not be saved as is. A stored detail (NumId &gt; 0)
        /// with value 0 or less is deleted and marked Delete. An unsaved detail with value exactly
        /// 0 is only marked Nothing.
        /// </summary>
        public static async Task<bool> DescartarDetalleSinValor(Merlin_Movimientos_Caja_CteX_Det det, DapperContext dpCx)
        {
            // Example: NumValor 0 with NumId 12 deletes row 12 and returns true.
            if (det.NumValor <= 0 && det.NumId > 0)
            {
                await dpCx.DeleteAsync(det);
                det.CrudOperation = CrudOperation.Delete;
                return true;
            }
            else
            {
                // Example: NumValor 0 with NumId 0 returns true without touching the database;
                // NumValor 5 returns false whatever NumId is.
                if (det.NumValor == 0 && det.NumId == 0)
                {
                    det.CrudOperation = CrudOperation.Nothing;
                    return true;
                }
            }

            return false;
        }
    }
}
