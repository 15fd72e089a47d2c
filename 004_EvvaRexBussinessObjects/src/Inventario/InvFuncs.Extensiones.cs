/*
 * Extension methods here drive two inventory workflows. For a physical inventory engine, they
 * validate and then build a snapshot of the included items, and they save the header or a detail
 * line only while no inconsistencies are recorded. For a movement detail line, they load its
 * serials, trim extra serials to match the typed quantity, and validate serials as they are
 * edited. Failures are recorded on `EstadoValidar` objects instead of being thrown. Item ids are
 * always sent to the database in pages of 200. The serial handlers capture the detail, the
 * document and a context, and they use `Parent.Ocupado` to block a second validation of a serial
 * while one is still running.
 */
using Dapper;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Errors = EvvaRex.Modelos.Shared.Base.Errors;
using Enums = EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects.Engine;

namespace EvvaRex.BussinessObjects.Inventario
{
    public static partial class InvFuncs
    {
        #region EngineInventarioFisico


        /// <summary>
        /// Builds the snapshot page by page inside one transaction on a cloned context, so all
        /// pages are committed together or none are. For example, 450 included items give pages of
        /// 200, 200 and 50, and `Include` is awaited once for each page. Nothing is done if the
        /// engine already has inconsistencies.
        /// </summary>
        public static async Task GenerarInstantanea(this EngineInventarioFisico inv)
        {
            if (!inv.EstadoValidar.TieneInconsistencias)
            {
                inv.Progreso.IniciarProgreso(inv.ItemIncluidos.Count(), 0, "Generando instantánea.");
                IEnumerable<decimal> items = inv.ItemIncluidos.Select(s => s.NumIdConcepto);
                // Ejecta los objetos en paquetes de 200, para evitar un filtro WHERE IN muy grande.
                List<IEnumerable<decimal>> listItem =
                        items.Paginate(200).ToList();
                using (DapperContext dpCx = Cx.CloneOrDefault(inv.Context))
                {
                    dpCx.BeginTransaction();
                    try
                    {
                        // The collection is replaced before any page is included, so a second run
                        // starts from an empty snapshot instead of adding to the previous one.
                        inv.Instantanea = new AsyncObservableCollection<Merlin_Inv_InventarioFisico_Instantanea>();
                        foreach (IEnumerable<decimal> localListItem in listItem)
                            await dpCx.Include(inv, localListItem.ToList());
                        dpCx.Commit();
                    }
                    catch (Exception e)
                    {
                        // On failure the transaction is rolled back and the exception is stored as
                        // an inconsistency, so callers must check `EstadoValidar` rather than
                        // catch.
                        dpCx.Rollback();
                        inv.EstadoValidar.AddInconsistencia("", nameof(InvFuncs) + "." + nameof(GenerarInstantanea) + "()", e);
                    }
                }
                // Progress is finished on both the success path and the failure path, because the
                // exception is caught above.
                inv.Progreso.FinalizarProgreso();
            }
        }  

        /// <summary>
        /// Runs three checks in order, each flagging an error on `EstadoValidar`: the engine has no
        /// included items, a snapshot row already exists for this inventory header, or an item is
        /// already scheduled in another open inventory. The checks do not stop early, so several
        /// errors can be recorded at once.
        /// </summary>
        public static async Task ValidaGenerarInstantanea(this EngineInventarioFisico inv)
        {
            inv.EstadoValidar.HandleError(inv.ItemIncluidos.Count() == 0, Errors.INVENTARIOS_NoHayItemSeleccionadosParaFisico);
            EstadoProceso estado = inv.EstadoValidar;
            // Counts snapshot rows for this physical inventory without locking. Any count above
            // zero means the snapshot was already generated.
            decimal numInventariosPerteneceInstantanea = await inv.Context.SelectCount<Merlin_Inv_InventarioFisico_Instantanea>()
                                                                  .WithNoLock().Where<Merlin_Inv_InventarioFisico_Instantanea>(x => x.NumIdInventarioFisico == inv.Header.NumIdInventarioFisico).
                                                                  FirstOrDefaultAsync<decimal>();
            estado.HandleError(numInventariosPerteneceInstantanea > 0, Errors.INVENTARIOS_YaExisteInstantanea);
            await inv.ComprobarItemsYaProgramadosEnInventarioFisicoAbierto();
        }

        /// <summary>
        /// Collects the ids of included items that already appear in the snapshot of another
        /// physical inventory. That inventory must be in the same warehouse and not yet adjusted
        /// (`BitEstadoAjustado = 0`). The current inventory is excluded by id, so regenerating
        /// checks do not match its own rows.
        /// </summary>
        public static async Task ComprobarItemsYaProgramadosEnInventarioFisicoAbierto(this EngineInventarioFisico inv)
        {
            IEnumerable<decimal> items = inv.ItemIncluidos.Select(s => s.NumIdConcepto);
            // Ejecta los objetos en paquetes de 200, para evitar un filtro WHERE IN muy grande.
            List<IEnumerable<decimal>> listItem =
                    items.Paginate(200).ToList();
            using (DapperContext dpCx = Cx.CloneOrDefault(inv.Context))
            {
                List<decimal> itemYaProgramados = new List<decimal>();
                foreach (IEnumerable<decimal> localListItem in listItem)
                {
                    // The page of ids is written into the IN list as text, while the warehouse and
                    // inventory ids are bound as parameters from the header.
                    string queryEncabezados =
                                             $@"select NumIdConcepto 
											from Merlin_Inv_InventarioFisico_Instantanea 
											where NumIdInventarioFisico in 
												(select NumIdInventarioFisico 
													from Merlin_Inv_InventarioFisico_Enc 
													where IntIdBodega = @IntIdBodega 
														and BitEstadoAjustado = 0   
														and NumIdInventarioFisico != @NumIdInventarioFisico) 
												and NumIdConcepto in ({localListItem.ToList().NumberListToString(",")})
                                             ";
                    itemYaProgramados.AddRange(
                        (await dpCx.QueryAsync<decimal>(queryEncabezados
                        , new
                        {
                            inv.Header.IntIdBodega
                           ,inv.Header.NumIdInventarioFisico
                        })).ToList());
                }
                // All conflicting ids from every page are reported in a single error as one
                // comma-joined list. For example, items 10 and 25 give "10,25". Nothing is flagged
                // when the list is empty.
                inv.EstadoValidar.HandleError(itemYaProgramados.Count() > 0, Errors.INVENTARIOS_ItemsYaProgramadosEnInventarioAbierto, new object[] { itemYaProgramados.NumberListToString(",") });
            }
        }

        #endregion
        #region EngineInventarioFisico_Guardar
        /// <summary>
        /// Saves only when neither the engine nor its header has inconsistencies. It opens a cloned
        /// context for the call and disposes it afterwards, delegating the work to the overload
        /// that takes a context.
        /// </summary>
        public static async Task GuardarEncabezado(this EngineInventarioFisico fisico, string campo = null)
        {
            if (!fisico.EstadoValidar.TieneInconsistencias && !fisico.Header.EstadoValidar.TieneInconsistencias)
            {
                using (DapperContext loCx = Cx.CloneOrDefault(fisico.Context))
                {
                    await InvFuncs.GuardarEncabezado(fisico, campo, loCx);
                }
            }
        }

        /// <summary>
        /// The transaction id is read before saving so that a line that was new (id 0) is appended
        /// to `Detail` only once and only after a successful save. Lines that already had an id are
        /// edited in place and are never added again.
        /// </summary>
        public static async Task GuardarDetalle(this EngineInventarioFisico inv, Merlin_Inv_InventarioFisico_Detalle det, string campo = null)
        {
            if (!inv.EstadoValidar.TieneInconsistencias && !det.EstadoValidar.TieneInconsistencias)
            {
                decimal idTrans = det.NumIdTransaccion;
                if (await InvFuncs.GuardarDetalleAsync(inv, det, campo))
                    if (idTrans == 0) inv.Detail.Add(det);
            }
        }
        #endregion

        #region Seriales

        #region WithSeriales

        /// <summary>
        /// Trims a detail's serials down to the typed quantity. For example, with 5 serials and
        /// `NumCantidadDigitada` of 3, the loop reaches positions 4 and 5 and removes the items at
        /// list indexes 3 and 4.
        /// </summary>
        public static async Task AJustarCantidadSerialesAsync(this IDetalleMovimiento detalle,
                                                              ModoProcesamiento modo,
                                                              EngineDocument doc)
        {
            using (var dpCx = Cx.CloneOrDefault(doc.Context))
            {


                // Deletions run on a separate cloned context with its own transaction, so the
                // deletions either all commit or all roll back.
                using (var dpCxEliminar = Cx.Clone(doc.Context))
                {
                    dpCxEliminar.BeginTransaction();
                    try
                    {
                        // The loop reads from a copy of the list and removes nothing during the
                        // loop, so positions stay stable while it runs.
                        var listSeriales = detalle.Merlin_Movimientos_Seriales.ToList();
                        var listEliminados = new List<Merlin_Movimientos_Seriales>();
                        for (int i = 1; i <= detalle.Merlin_Movimientos_Seriales.Count; i++)
                        {
                            if (i > detalle.NumCantidadDigitada)
                            {
                                var det = listSeriales[i - 1];
                                listEliminados.Add(det);
                                // Only serials already saved (transaction id above zero) need a
                                // database delete; unsaved ones are just dropped from the
                                // collection.
                                if (det.NumIdTransaccion > 0)
                                {
                                    await dpCxEliminar.DeleteAsync<Merlin_Movimientos_Seriales>(det);
                                    // The catalogue serial row is deleted as well only for entry
                                    // movements with a stored serial id, since for other movements
                                    // that catalogue row exists apart from this line.
                                    if (det.Merlin_ConceptosFacturacion_Seriales.NumIdSerial > 0 &&
                                        GetTipoMovimiento(detalle.Merlin_INV_TipoMovimiento) == TipoMovimientoInventario.Entrada)
                                        await dpCxEliminar.DeleteAsync(det.Merlin_ConceptosFacturacion_Seriales);
                                }
                            }
                        }
                        dpCxEliminar.Commit();

                        // The in-memory collection is changed only after the commit, so a
                        // rolled-back delete leaves the detail's serials as they were.
                        foreach (var eliminado in listEliminados)
                        {
                            detalle.Merlin_Movimientos_Seriales.Remove(eliminado);
                        }
                    }
                    catch (Exception Ex)
                    {
                        dpCxEliminar.Rollback();
                        detalle.EstadoValidar.AddInconsistencia("", $"{nameof(InvFuncs)}.{nameof(AJustarCantidadSerialesAsync)}.EliminarInnecesarios()", Ex);
                    }
                }


                void AumentarCantidadDeSerialesOExistenEnListaEditada(ref SerialesRequeridosX cantidades)
                {
                    for (int i = 0; i < cantidades.countNuevos; i++)
                    {
                        var serial = new Merlin_Movimientos_Seriales
                        {
                            NumIdTransaccion = detalle.NumIdTransaccion,
                            StrIdDocumento = detalle.StrIdDocumento,
                            Merlin_ConceptosFacturacion_Seriales = new Merlin_ConceptosFacturacion_Seriales
                            {
                                StrSerial = null,
                                NumIdConcepto = detalle.NumIdConcepto,
                                IntEstado = (short)Enums.EstadoRegistro.ACTIVO
                            }
                        };
                        serial.Merlin_ConceptosFacturacion_Seriales.Parent = serial;
                        if (modo == ModoProcesamiento.EdicionRelacionada)
                        {
                            serial.Merlin_ConceptosFacturacion_Seriales.PropertyChanged += SerialTransaccionHandler(detalle, doc, dpCx);
                        }
                        serial.Merlin_ConceptosFacturacion_Seriales.EstadoValidar.HandleError(true, Errors.ITEMS_SerialNoValido, null, default, null, true);
                        detalle.Merlin_Movimientos_Seriales.Add(serial);
                    }
                }


            }
        }

        /// <summary>
        /// Loads the detail's serials for its document and transaction and replaces its serial
        /// collection with them. The movement type is fetched from the cache when it is missing,
        /// because the change handler decides between entry and exit rules from it. In
        /// `EdicionRelacionada` mode, one shared handler is attached to every loaded catalogue
        /// serial, so each edit is checked against the database and the rest of the document.
        /// </summary>
        public static async Task CargarSerialConLotesAsync(this IDetalleMovimiento detalle,
                                      ModoProcesamiento modo,
                                      EngineDocument doc)
        {
            using (var dpCx = Cx.CloneOrDefault(doc.Context))
            {
                detalle.Merlin_INV_TipoMovimiento = detalle.Merlin_INV_TipoMovimiento ?? await CacheInfo.Cache.GetAsync<Merlin_INV_TipoMovimiento>(detalle.IntIdMovimientoInv, doc.Context);
                var seriales = await GetSerialesByDocTransAsync(detalle.StrIdDocumento, detalle.NumIdTransaccion, modo, dpCx);
                if (modo == ModoProcesamiento.EdicionRelacionada)
                {
                    PropertyChangedEventHandler serialTransaccion_PropertyChanged = SerialTransaccionHandler(detalle, doc, dpCx);
                    foreach (var serial in seriales)
                    {
                        serial.Merlin_ConceptosFacturacion_Seriales.PropertyChanged += serialTransaccion_PropertyChanged;
                    }
                }
                detalle.Merlin_Movimientos_Seriales = new ObservableCollection<Merlin_Movimientos_Seriales>(seriales);
            }
        }

        /// <summary>
        /// Returns a change handler that closes over the detail, the document and the context. Its
        /// local helpers use those captured values when they validate a serial.
        /// </summary>
        static PropertyChangedEventHandler SerialTransaccionHandler(IDetalleMovimiento detalle,
                                                                    EngineDocument doc,
                                                                    DapperContext dpCx)
        {
            return SerialTransaccion_PropertyChanged;

            async void SerialTransaccion_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                var codigoSerial = sender as Merlin_ConceptosFacturacion_Seriales;
                if (codigoSerial is not null)
                {
                    // `Ocupado` on the parent movement serial is set for the length of the awaited
                    // validation. A second change event on the same serial returns immediately
                    // instead of starting an overlapping validation.
                    if (codigoSerial.Parent.Ocupado) return;
                    codigoSerial.Parent.Ocupado = true;
                    // A blank or whitespace serial is flagged as not valid before the database
                    // checks run.
                    codigoSerial.EstadoValidar.HandleError(codigoSerial.StrSerial.IsNullOrEmptyOrWhiteSpace(), Errors.ITEMS_SerialNoValido, null, default, null, true);

                    if (GetTipoMovimiento(detalle.Merlin_INV_TipoMovimiento) == TipoMovimientoInventario.Entrada)
                        await ValidarSerialEntradaAsync(codigoSerial);
                    else
                        await ValidarSerialSalidaAsync(codigoSerial);

                    // The detail is flagged when at least one of its serials still has
                    // inconsistencies, and the flag clears once none do.
                    detalle.EstadoValidar.HandleError(detalle.Merlin_Movimientos_Seriales.Count(x => x.Merlin_ConceptosFacturacion_Seriales.EstadoValidar.TieneInconsistencias) > 0, Errors.DOCUMENTOS_ItemInconsistenciasConSerialesIngresados, null, default, null, true);

                    // Raising the `IsValid` change lets anything bound to the detail re-read its
                    // validity after this serial's checks.
                    detalle.OnPropertyChanged(nameof(IDetalleMovimiento.IsValid));

                    codigoSerial.Parent.Ocupado = false;
                }
            }

            // For an entry movement, a serial is a duplicate in three cases: it already exists
            // with related movements, it is used on another line of this document, or it appears
            // twice on this line. A matching serial with no related movements is reused by copying
            // its id to both the catalogue serial and its parent.
            async Task ValidarSerialEntradaAsync(Merlin_ConceptosFacturacion_Seriales codigoSerial)
            {
                var codigoSerialexiste = await SerialYaExisteAsync(codigoSerial.NumIdConcepto, codigoSerial.NumIdSerial, codigoSerial.StrSerial, dpCx);
                codigoSerial.EstadoValidar.HandleError(codigoSerialexiste != null && codigoSerialexiste.MovimientoRelacionadoCount > 0 || ExisteEn(codigoSerial) || ExisteEnEstaTransaccion(codigoSerial), Errors.ITEMS_SerialYaExiste, new object[] { codigoSerial.StrSerial }, default, null, true);
                if (codigoSerialexiste?.MovimientoRelacionadoCount == 0)
                {
                    codigoSerial.NumIdSerial = codigoSerialexiste.NumIdSerial;
                    codigoSerial.Parent.NumIdSerial = codigoSerialexiste.NumIdSerial;
                }
            }

            // For an exit movement, the serial must exist for the concept. It must also be
            // available in the detail's warehouse, must not be used on another line of the
            // document, and must not be repeated on this line. `IntIdBodega` must have a value
            // here, because `.Value` is read from it. The serial id is set on both objects, or 0
            // when no match is found.
            async Task ValidarSerialSalidaAsync(Merlin_ConceptosFacturacion_Seriales codigoSerial)
            {
                var existe = await SerialExisteAsync(codigoSerial.NumIdConcepto, codigoSerial.StrSerial, dpCx);
                codigoSerial.EstadoValidar.HandleError(existe == null, Errors.ITEMS_SerialNoExiste);
                codigoSerial.EstadoValidar.HandleError(existe != null &&
                                                      (!(await SerialDisponibleAsync(existe.NumIdSerial, detalle.IntIdBodega!.Value, dpCx) && !ExisteEn(codigoSerial)) || ExisteEnEstaTransaccion(codigoSerial)), Errors.ITEMS_SerialNoDisponible);
                codigoSerial.Parent.NumIdSerial = existe == null ? 0 : existe.NumIdSerial;
                codigoSerial.NumIdSerial = existe != null ? existe.NumIdSerial : 0;
            }

            // Searches every other line of the document (a different transaction id) for a serial
            // with the same text and concept. The current line is left out, so that its own entry
            // does not count as a clash.
            bool ExisteEn(Merlin_ConceptosFacturacion_Seriales serial)
            {
                if (serial == null) return false;
                foreach (Merlin_Movimientos item in doc.Detail.ToList())
                {
                    if (item.Merlin_Movimientos_Seriales != null)
                    {
                        foreach (var itemSerial in item.Merlin_Movimientos_Seriales.ToList())
                        {
                            if (itemSerial.NumIdTransaccion != detalle.NumIdTransaccion
                                && itemSerial.Merlin_ConceptosFacturacion_Seriales.StrSerial == serial.StrSerial
                                && itemSerial.Merlin_ConceptosFacturacion_Seriales.NumIdConcepto == serial.NumIdConcepto)
                                return true;
                        }
                    }
                }
                return false;
            }

            // The count must exceed one because the serial being checked is itself in this line's
            // collection. For example, two rows with the same concept and text give a count of 2,
            // which is a duplicate.
            bool ExisteEnEstaTransaccion(Merlin_ConceptosFacturacion_Seriales serial)
            {
                if (serial == null) return false;
                return detalle.Merlin_Movimientos_Seriales.Count(s => s.Merlin_ConceptosFacturacion_Seriales.NumIdConcepto == serial.NumIdConcepto && s.Merlin_ConceptosFacturacion_Seriales.StrSerial == serial.StrSerial) > 1;
            }
        }

        #endregion

        #endregion
    }
}
