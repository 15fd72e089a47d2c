/*
 * Rebuilds the inventory kardex and master stock for every item, or for the items in Items, by
 * replaying every movement that affects and controls inventory in date, document and order
 * sequence. PrepareDataAsync loads the movements from five views, deletes the existing history and
 * master rows for the same items and classifies the movements. Reprocesar then walks them, turning
 * each one into history rows, a running balance and a weighted-average cost, while a background
 * loop writes history batches and cost UPDATE scripts. PrepareQueueHandler must start that loop
 * before any batch is queued, and Reprocesar waits for it and its write tasks before clearing the
 * database flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Helpers;
using Dapper;
using DapperExtensions;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Helpers;
using System.Threading.Tasks;
using Inv = EvvaRex.Modelos.Transaccional.InventariosHelper.InvFuncs;

namespace EvvaRex.BussinessObjects.Inventory
{
    /// <summary>
    /// Holds the state of one reprocess run: the ordered movement list, the in-memory master rows
    /// keyed by item and warehouse, the pending history batch, the accumulated production material
    /// costs and the write queue drained by HandleUpdateQueue.
    /// </summary>
    public class ReprocesarInventario : BaseModel
    {
        private ProgresoTarea _Progreso;
        /// <summary>
        /// Starts on the no-change-tracking context; PrepareDataAsync disposes it and replaces it
        /// with Credentials.Db before reading the maximum NumId and Secuencia.
        /// </summary>
        public EvvaRexEntities Context { get; set; } = Credentials.DbNoDetectChanges;
        /// <summary>
        /// Shared connection used to read the master rows, to set and clear the reprocess flag and
        /// to insert or update the master rows at the end of Reprocesar.
        /// </summary>
        private System.Data.Common.DbConnection DapperCx = Credentials.DapperConnectionFactory();
        /// <summary>
        /// Guards UpdateQueue and QueueId, which the producer (Reprocesar) and the
        /// HandleUpdateQueue loop use from different threads.
        /// </summary>
        private readonly object QueueLock = new object();
        /// <summary>
        /// Collects every SaveHist and UpdateMov task so Reprocesar can await them all after the
        /// queue loop ends; PrepareQueueHandler resets it per run.
        /// </summary>
        private List<Task> WriteTasks = new List<Task>();
        /// <summary>
        /// Number of processed movements after which the current HistoricoInv batch is handed to
        /// the write queue; with 2000, a run of 4500 movements queues batches at 2000, 4000 and the
        /// last 500 after the loop.
        /// </summary>
        public int PasosParaGuardar { get; set; } = 2000;
        /// <summary>
        /// Count of UPDATE statements currently concatenated in SentenciaUpdateMov;
        /// ProcesarItemUpdateMov flushes at 200 and resets it to 0.
        /// </summary>
        public int UpdateMovItemsCounter { get; set; } = 0;

        /// <summary>
        /// Accumulates concatenated UPDATE statements; each one starts with a space, so joining
        /// them gives a single multi-statement script.
        /// </summary>
        public string SentenciaUpdateMov { get; set; } = String.Empty;

        public ReprocesarInventario()
        {
            Progreso = new ProgresoTarea();
        }

        /// <summary>
        /// Number of write tasks created and not yet finished; HandleUpdateQueue only takes a new
        /// queue item while it is below 5.
        /// </summary>
        public int UpdateTasksCounter { get; set; }

        /// <summary>
        /// One entry per production id holding the summed cost of the materials issued to it,
        /// filled by ProcesarSalida and read by ProcesarEntrada for production outputs.
        /// </summary>
        public List<ReprocInvCostoMateriales> AcumuladoCostoMateriales { get; set; }
        /// <summary>
        /// Last history sequence number handed out; PrepareDataAsync sets it to the stored maximum
        /// plus one and GetHistoricoFromMov increments it before each use.
        /// </summary>
        public decimal Secuencia { get; set; }
        /// <summary>
        /// Movement type ids for the descorche entry ("I") and exit ("O"), resolved in
        /// PrepareDataAsync and used by PrepararDocumentos to find descorche documents.
        /// </summary>
        public int TipoMovimientoDescorcheEntra { get; set; }
        public int TipoMovimientoDescorcheSale { get; set; }
        /// <summary>
        /// All movements to replay, sorted by date, document and IntOrden; PrepararDocumentos
        /// reclassifies and re-sorts it.
        /// </summary>
        public List<ReprocesarInventarioMovimiento> Movimiento { get; set; }
        /// <summary>
        /// Optional filter of item ids; null or empty means the whole inventory is reprocessed.
        /// </summary>
        public List<decimal> Items { get; set; }
        /// <summary>
        /// Current, not yet queued batch of new history rows; AddToupdateQueue replaces it with a
        /// fresh list each time it queues the old one.
        /// </summary>
        public List<Merlin_Inv_HistoricoInventario> HistoricoInv { get; set; }
        /// <summary>
        /// In-memory master rows keyed by NumIdConcepto and IntIdBodega, zeroed at load and updated
        /// after each movement; ModoReproceso decides whether each is inserted or updated at the
        /// end.
        /// </summary>
        public List<Merlin_INV_MaestroInventarios> MaestroInventarios { get; set; }
        /// <summary>
        /// Highest master NumId seen so far; GetMaestroInv increments it for every new master row
        /// it creates.
        /// </summary>
        public decimal NumId { get; set; }
        public ProgresoTarea Progreso
        {
            get
            {
                return _Progreso;
            }
            set
            {
                SetProperty(ref this._Progreso, value);
            }
        }
        /// <summary>
        /// FIFO of pending writes, each carrying either a history batch or an UPDATE script,
        /// ordered by the increasing Id from QueueId.
        /// </summary>
        public List<UpdateQueueItem> UpdateQueue { get; set; }
        /// <summary>
        /// True while Reprocesar is still producing queue items; HandleUpdateQueue keeps looping
        /// while it is true or items remain.
        /// </summary>
        public bool Reprocesando { get; set; }

        /// <summary>
        /// Chooses whether the item filter is appended to an existing WHERE (And) or starts one
        /// (Where).
        /// </summary>
        enum ItemsClauseMode
        {
            And, Where
        }

        /// <summary>
        /// Loads and prepares everything the replay needs; must run before the movement loop
        /// because it also deletes the stored history and master rows for the selected items and
        /// resets the counters.
        /// </summary>
        public async Task PrepareDataAsync()
        {
            //Prepara el contexto y los tipos de movimiento a usar
            Context.Dispose();
            // Context is swapped here so the later Max queries over master and history go through
            // Credentials.Db.
            Context = Credentials.Db;
            // Requires one descorche movement type per direction; FirstOrDefault yields null when
            // none exists, so reading IntIdMovimientoInv then throws.
            TipoMovimientoDescorcheEntra = InventariosRepository
                .GetTipoMovDescorche()
                .Where(x => x.StrSentido == "I")
                .FirstOrDefault()
                .IntIdMovimientoInv;
            TipoMovimientoDescorcheSale = InventariosRepository
                .GetTipoMovDescorche()
                .Where(x => x.StrSentido == "O")
                .FirstOrDefault()
                .IntIdMovimientoInv;

            //Construir el sql que me devuelve los movimientos que se van a hacer el calculo.
            var CamposMovimiento =
                 @"DatFechaDocumento,StrIdDocumento,BitAfectaInventario,NumIdConcepto,BitControlInventario,NumCantidad,IntIdMovimientoInv,StrSentido,IntIdBodega,IntIdBodegaPara,NumIdTransaccion,IdProduccion,Origen,NumCostoUnitaro,IntOrden,TransReferenciaDesCorche,StrIdDocumentoBaseNota";

            // Only the movements view has IdProduccionComanda and IntIdModulo; the other four
            // views fill them with null and 0 so all five selects share one column list for the
            // UNION ALL.
            var CamposComanda = CamposMovimiento + @",null as IdProduccionComanda , 0 as IntIdModulo ";
            CamposMovimiento += @",IdProduccionComanda , IntIdModulo ";

            // The same item filter goes into each of the five selects, and the Where form is used
            // below for the deletes and the master reload.
            string items = GetItemsClause(ItemsClauseMode.And);

            var getMovCommand = $@"select 
 * from ( 
 select {CamposMovimiento} from Merlin_vw_Inv_Reprocesar_Movimientos where BitAfectaInventario = 1  and BitControlInventario = 1 {items} 
 union all 
 select {CamposComanda} from Merlin_vw_Inv_Reprocesar_Movimientos_Kits where BitAfectaInventario = 1 and BitControlInventario = 1 {items} 
 union all 
 select {CamposComanda} from Merlin_vw_Inv_Reprocesar_Produccion where BitAfectaInventario = 1  and BitControlInventario = 1 {items} 
 union all 
 select {CamposComanda} from Merlin_vw_Inv_Reprocesar_Remisiones where BitAfectaInventario = 1  and BitControlInventario = 1 {items} 
 union all 
 select {CamposComanda} from Merlin_vw_Inv_Reprocesar_Remisiones_Kits where BitAfectaInventario = 1  and BitControlInventario = 1 {items} 
) as data 
order by DatFechaDocumento , StrIdDocumento , IntOrden 
";

            using (var context = Credentials.DapperConnectionFactory())
            {
                // commandTimeout 0 means no command timeout in ADO.NET, because the union over the
                // five views can be large.
                Movimiento = await context.QueryAsync<ReprocesarInventarioMovimiento>(getMovCommand, commandTimeout: 0).ContinueWith(x=>x.Result.ToList());
                Progreso.ActualizarSubTarea(0, (decimal)10, 0, ProgresoTarea.ModoActualizarSubtarea.AvanzarTiceck);
                // PrepararDocumentos returns a task that is not started yet; it is started next to
                // the two deletes so classification runs in parallel with them.
                var tDoc = PrepararDocumentos();
                var deleteHist = " delete from Merlin_Inv_HistoricoInventario " + GetItemsClause(ItemsClauseMode.Where) + " ";
                // The history delete uses the same connection as the movement query, while the
                // master delete opens its own connection so both deletes can run at the same time.
                var tDelete = new Task(() =>
                {
                    context.Execute(deleteHist, commandTimeout: 0);
                });
                tDelete.Start();
                tDoc.Start();
                var deleteMaeI = " delete from Merlin_INV_MaestroInventarios " + GetItemsClause(ItemsClauseMode.Where) + " ";
                var tDeleteMaeI = new Task(() =>
                {
                    using (var cxMaeI = Credentials.DapperConnectionFactory())
                        cxMaeI.Execute(deleteMaeI, commandTimeout: 0);
                });
                tDeleteMaeI.Start();
                // Waits for the history delete, the classification and the master delete together;
                // WaitAll is wrapped in Task.Run so this async method does not block its caller's
                // thread.
                await Task.Run(() => { Task.WaitAll(tDelete, tDoc, tDeleteMaeI); });
            }
            // Reloads the master rows for the selected items after the delete has finished.
            MaestroInventarios = DapperCx.Query<Merlin_INV_MaestroInventarios>("select * from Merlin_INV_MaestroInventarios " + GetItemsClause(ItemsClauseMode.Where) + " ").ToList();
            // Every loaded master row starts the replay with zero quantity and cost and mode
            // Ninguno, so it is only written back if a movement touches it.
            foreach (var maestroInv in MaestroInventarios)
            {
                maestroInv.NumCantidad = 0;
                maestroInv.NumCostoPromedioUnitario = 0;
                maestroInv.NumCostoPromedioTotal = 0;
                maestroInv.ModoReproceso = (int)ModoReproceso.Ninguno;
            }
            HistoricoInv = new List<Merlin_Inv_HistoricoInventario>();
            // DefaultIfEmpty(0) makes an empty table give 0, so the first new master row gets
            // NumId 1.
            NumId = Context.Merlin_INV_MaestroInventarios.Select(s => s.NumId).DefaultIfEmpty(0).Max();
            AcumuladoCostoMateriales = new List<ReprocInvCostoMateriales>();
            UpdateTasksCounter = 0;
            // Starts one past the stored maximum, and GetHistoricoFromMov increments again before
            // use: with a stored maximum of 100 the first new history row gets 102.
            Secuencia = Context.Merlin_Inv_HistoricoInventario.Select(s => s.Secuencia).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>
        /// Returns an unstarted task that tags movements with their TipoReproceso and fixes the
        /// order inside descorche documents, then re-sorts Movimiento; it runs while the deletes in
        /// PrepareDataAsync are in progress.
        /// </summary>
        private Task PrepararDocumentos()
        {
            return new Task(() =>
            {
                //Reclasificar las devolucionesde ventas 00_Taller tienen el ingreso de unidades mal clasificado (son
                //devoluciones pero no indican el documento origen por lo tanto no tienen costo)
                Movimiento.Where(x => x.IntIdModulo == 44).ToList().ForEach(M => { M.TipoReproceso = TipoReproceso.DevVentas; });

                //Reclasificar los documentos origen de producción.
                var docsOrigenProd = Movimiento.Where(x => x.Origen == "PR").GroupBy(g => new { g.StrIdDocumento, g.Origen }).Select(s => s.Key.StrIdDocumento).Distinct().ToList();
                // Every movement of a document that has any production-origin line is marked
                // Produccion, whichever of the five views it came from.
                foreach (var doc in docsOrigenProd)
                    Movimiento.Where(x => x.StrIdDocumento == doc).ToList().ForEach(f => f.TipoReproceso = TipoReproceso.Produccion);

                //Reclasificar items de Descorche (Necesita reasignar un orden ya que para estos 2 tipos de documentos la salida primero cuando se hace la orden de trabajo , la entrada despues en el inventario)
                var movsDescorche = new List<int>() { TipoMovimientoDescorcheEntra, TipoMovimientoDescorcheSale };
                // Collects the documents that contain at least one descorche movement type; every
                // movement in those documents is treated as descorche.
                var docsOrigenDescorche = Movimiento.Where(x => movsDescorche.Contains((int)x.IntIdMovimientoInv)).Select(s => s.StrIdDocumento).Distinct().ToList();
                foreach (var doc in docsOrigenDescorche)
                {
                    var docsDescorche = Movimiento.Where(x => x.StrIdDocumento == doc).ToList();
                    foreach (var mov in docsDescorche)
                    {
                        mov.TipoReproceso = TipoReproceso.Descorche;
                        // Exits get order 0 and entries 1 so, after the re-sort, the exit that
                        // gives the cost is processed before the entry that takes it.
                        mov.IntOrden = mov.StrSentido == "O" ? 0 : 1;
                        if (mov.StrSentido == "I")
                        {
                            // An entry's cost reference is the highest transaction id in the same
                            // document below its own: in a document with exit 101 and entry 102,
                            // entry 102 references 101.
                            var MaxTrans = Movimiento.Where(x =>
                                    x.StrIdDocumento == mov.StrIdDocumento &&
                                    x.NumIdTransaccion < mov.NumIdTransaccion
                                )
                                .Select(s => s.NumIdTransaccion)
                                .DefaultIfEmpty(0)
                                .Max();
                            // With no earlier transaction in the document the entry has no cost
                            // source; an inconsistency is recorded, and Reprocesar then skips the
                            // whole replay.
                            if (MaxTrans == 0)
                                EstadoValidar.AddInconsistencia(Recursos.Lenguaje.Labels.INVENTARIO_HistoricoInventario,
                                $"{mov.StrIdDocumento}.{mov.NumIdConcepto}: {Recursos.Lenguaje.Errores.INVENTARIOS_ReprocesarInventarioItemDescorcheSinTransRef}");
                            else
                                mov.TransReferenciaDesCorche = MaxTrans;
                        }
                    }
                }
                // Re-sorts in memory because IntOrden was changed above, keeping the same key
                // order as the SQL query.
                Movimiento = Movimiento.OrderBy(o => o.DatFechaDocumento).ThenBy(o => o.StrIdDocumento).ThenBy(o => o.IntOrden).ToList();
                Progreso.ActualizarSubTarea(1, (decimal)10, 0, ProgresoTarea.ModoActualizarSubtarea.AvanzarTiceck);
            });
        }

        /// <summary>
        /// Builds the NumIdConcepto IN filter from Items; returns an empty string when Items is
        /// null or empty, which leaves the queries and deletes unfiltered.
        /// </summary>
        private string GetItemsClause(ItemsClauseMode mode)
        {
            string result = string.Empty;
            if (Items != null)
            {
                if (Items.Count > 0)
                {
                    switch (mode)
                    {
                        case ItemsClauseMode.And:
                            result = " and NumIdConcepto in ( " + Items.NumberListToString() + ") ";
                            break;
                        case ItemsClauseMode.Where:
                            result = " where NumIdConcepto in ( " + Items.NumberListToString() + ") ";
                            break;
                        default:
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Final write action for a master row: Insertar for rows created by GetMaestroInv,
        /// Actualizar for loaded rows that a movement changed, Ninguno for untouched rows.
        /// </summary>
        enum ModoReproceso
        {
            Ninguno, Insertar, Actualizar
        }
        /// <summary>
        /// Names the five progress subtasks; their positions 0 to 4 are the indices passed to
        /// ActualizarSubTarea throughout the class.
        /// </summary>
        enum SubProcesos
        {
            ObtenerDatos, ClasificarDocumentos, ProcesarRegistros, ActualizarCostos, ActualizarKardex
        }
        /// <summary>
        /// Registers the five subtasks on Progreso in the order of SubProcesos so the indices used
        /// elsewhere match.
        /// </summary>
        private void CrearSubProcesos()
        {
            if (Progreso == null) Progreso = new ProgresoTarea();
            Progreso.RealTimeMode = true;
            Progreso.AutoHandleBussy = false;
            Progreso.AddSubTask(SubProcesos.ObtenerDatos.ToString(), 0, 10);
            Progreso.AddSubTask(SubProcesos.ClasificarDocumentos.ToString(), 1, 10);
            Progreso.AddSubTask(SubProcesos.ProcesarRegistros.ToString(), 2, 10);
            Progreso.AddSubTask(SubProcesos.ActualizarCostos.ToString(), 3, 10);
            Progreso.AddSubTask(SubProcesos.ActualizarKardex.ToString(), 4, 10);
        }

        /// <summary>
        /// Runs a full reprocess and returns EstadoValidar with any inconsistencies; exceptions in
        /// the main phase are recorded there instead of thrown, so the flag is still cleared
        /// afterwards.
        /// </summary>
        public async Task<EstadoProceso> Reprocesar()
        {
            // The queue task is created unstarted; PrepareQueueHandler sets Reprocesando to true
            // before starting it, otherwise the loop could see an empty queue and exit at once.
            var updateTask = HandleUpdateQueue();
            PrepareQueueHandler(updateTask);
            try
            {
                //Poner global flag que indica al sistema que se estan reprocesando los inventarios para que evite el concurrency checking
                DapperCx.Execute("update Merlin_parametrosEmpresa_Flex set BitValue = 1 where StrNombreParametro = 'ReprocesoInvIniciado'", commandTimeout: 0);
                CrearSubProcesos();
                Progreso.Ocupado = true;
                await PrepareDataAsync();
                // Classification inconsistencies, such as a descorche entry without a reference,
                // stop the replay and leave the deleted data unrebuilt.
                if (!EstadoValidar.TieneInconsistencias)
                {
                    int registrosProcesar = 0;
                    // Counts movements per direction to size the progress bars before the loop
                    // starts.
                    var counter = Movimiento.GroupBy(g => g.StrSentido).Select(s => new { StrSentido = s.Key, CantidadRegistros = s.Count() }).ToList();
                    decimal registrosCosto = default(decimal);
                    foreach (var item in counter)
                    {
                        if (item.StrSentido == "O") registrosCosto += item.CantidadRegistros;
                        if (item.StrSentido == "T")
                        {
                            // A transfer produces two history rows (an exit and an entry), so it
                            // counts twice: 300 exits and 50 transfers give 400 kardex records and
                            // 400 cost records.
                            registrosProcesar += (item.CantidadRegistros * 2);
                            registrosCosto += (item.CantidadRegistros * 2);
                        }
                        else registrosProcesar += item.CantidadRegistros;
                    }
                    Progreso.ActualizarSubTarea(4, 0, registrosProcesar, ProgresoTarea.ModoActualizarSubtarea.AgregarTotal);
                    // Cost updates are written in blocks of 200 statements, so the cost subtask
                    // total is the record count divided by 200, rounded up: 400 records give 2
                    // ticks.
                    Progreso.ActualizarSubTarea(3, 0, Math.Ceiling(registrosCosto / 200), ProgresoTarea.ModoActualizarSubtarea.AgregarTotal);
                    Progreso.ActualizarSubTarea(2, 0, Movimiento.Count, ProgresoTarea.ModoActualizarSubtarea.AgregarTotal);
                    // One step more than the movements, completed by the final increment after all
                    // writes finish.
                    Progreso.IniciarProgreso(Movimiento.Count + 1);
                    int Pasos = 0;

                    //Procesa lo Movimiento Reprocesar_Movimiento.Costo, Inventario_Historico.
                    foreach (var mov in Movimiento)
                    {
                        Pasos++;
                        Progreso.ActualizarSubTarea(2, 1, 0, ProgresoTarea.ModoActualizarSubtarea.AgregarTotal);
                        Progreso.NumeroTareasProcesadas++;
                        // Each handler is awaited before the next movement, so movements are
                        // applied strictly in order against the shared master rows and history
                        // list.
                        switch (mov.StrSentido)
                        {
                            case "O":
                                await ProcesarSalida(mov);
                                break;
                            case "I":
                                await ProcesarEntrada(mov);
                                break;
                            case "T":
                                await ProcesarTraslado(mov);
                                break;
                            default:
                                break;
                        }
                        // Hands the current history batch to the queue every PasosParaGuardar
                        // movements; AddToupdateQueue also replaces HistoricoInv with a new list.
                        if (Pasos == PasosParaGuardar)
                        {
                            AddToupdateQueue(HistoricoInv);
                            Pasos = 0;
                        }

                    }
                    // Queues the history rows left after the last full batch.
                    if (Pasos > 0) AddToupdateQueue(HistoricoInv);
                    // Flushes the fewer than 200 UPDATE statements still pending in
                    // SentenciaUpdateMov.
                    if (UpdateMovItemsCounter > 0) AddToupdateQueue(SentenciaUpdateMov);

                    //Graba los productos nuevos
                    await DapperCx.InsertAsync(MaestroInventarios.Where(x => x.ModoReproceso == (int)ModoReproceso.Insertar).ToList());
                    // Master rows loaded at start and changed by a movement are updated one by
                    // one; rows left at Ninguno are not written.
                    foreach (var item in MaestroInventarios.Where(x => x.ModoReproceso == (int)ModoReproceso.Actualizar).ToList())
                    {
                        await DapperCx.UpdateAsync<Merlin_INV_MaestroInventarios>(item, commandTimeout: 0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the main phase is stored as an inconsistency, and the method
                // still stops the queue, waits for the writes and clears the flag.
                EstadoValidar.AddInconsistencia("", "", ex);
            }
            // Lets HandleUpdateQueue exit once the queue is empty.
            Reprocesando = false;
            // Waits for the queue loop to empty, then for the write tasks it started to
            // complete.
            await Task.Run(() => { Task.WaitAll(updateTask); });
            // Waits for every history insert and cost update started by the queue loop; a failure
            // in any of them is recorded instead of thrown.
            try { await Task.WhenAll(WriteTasks); }
            catch (Exception ex) { EstadoValidar.AddInconsistencia("", "", ex); }
            System.Threading.Thread.Sleep(2000); //Esperar 2 segundos a que escriban los ultimos mensajes.
            // Completes the extra step reserved by IniciarProgreso.
            Progreso.NumeroTareasProcesadas++;
            // Clears the flag set at the start, after all queued writes have finished.
            DapperCx.Execute("update Merlin_parametrosEmpresa_Flex set BitValue = 0 where StrNombreParametro = 'ReprocesoInvIniciado'", commandTimeout: 0);
            Progreso.NumeroTareasAProcesar = Progreso.NumeroTareasAProcesar;
            return EstadoValidar;
        }

        /// <summary>
        /// Resets the queue state for a new run and starts the drain loop; Reprocesando must be
        /// true before the task starts.
        /// </summary>
        private void PrepareQueueHandler(Task updateTask)
        {
            Reprocesando = true;
            QueueId = 0;
            UpdateQueue = new List<UpdateQueueItem>();
            WriteTasks = new List<Task>();
            updateTask.Start();
        }

        /// <summary>
        /// Queues an UPDATE script with no history data.
        /// </summary>
        private void AddToupdateQueue(string script)
        {
            AddToupdateQueue(script, null);
        }
        /// <summary>
        /// Queues the given history batch and then gives HistoricoInv a new list, so rows created
        /// later are not added to a batch that may already be in writing.
        /// </summary>
        private void AddToupdateQueue(List<Merlin_Inv_HistoricoInventario> hist)
        {
            AddToupdateQueue(null, hist);
            HistoricoInv = new List<Merlin_Inv_HistoricoInventario>() { };
        }

        /// <summary>
        /// Adds one queue item under QueueLock; QueueId increases by one per item, which gives
        /// HandleUpdateQueue its FIFO order.
        /// </summary>
        private void AddToupdateQueue(string script, List<Merlin_Inv_HistoricoInventario> hist)
        {
            lock (QueueLock)
            {
                QueueId++;
                UpdateQueue.Add(new UpdateQueueItem()
                {
                    Id = QueueId,
                    Script = script,
                    HistData = hist
                });
            }
        }

        /// <summary>
        /// Actualiza el historico
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private Task SaveHist(List<Merlin_Inv_HistoricoInventario> data)
        {
            // Counted when the task is created, on the queue loop's thread, so the cap of 5 sees
            // it before the task runs; the finally below decrements it even if the insert throws.
            UpdateTasksCounter++;
            var task = new Task(() =>
            {
                try
                {
                    // Each batch insert opens its own connection so up to five writes can run at
                    // the same time.
                    using (var context = ConnectionHelper.CloneOrDefault(null))
                    {
                        context.Insert(data, false, 0);
                        // Advances the kardex subtask by the number of rows written, matching the
                        // per-record total set in Reprocesar.
                        Progreso.ActualizarSubTarea(4, data.Count, 0);
                    }
                }
                finally
                {
                    UpdateTasksCounter--;
                }
            });
            // Registered so Reprocesar can await it after the queue loop ends; the caller starts
            // it.
            WriteTasks.Add(task);
            return task;
        }

        /// <summary>
        /// Procesa los costos del concepto indicando al sistema si debe actualizar, insertar, o ninguna de las anteriores.
        /// </summary>
        /// <param name="mov"></param>
        /// <returns></returns>
        private async Task ProcesarEntrada(ReprocesarInventarioMovimiento mov)
        {
            // Applies one incoming movement: chooses its unit cost by TipoReproceso, merges it
            // into the warehouse balance with a weighted average, records the history row and
            // updates the master row.
            await Task.Factory.StartNew(() =>
            {
                //Buscar el saldo anterior correspondiente a la cantidad
                var Maestro = GetMaestroInv(mov);
                //grabar movimiento en el historico
                var nuevoHist = GetHistoricoFromMov(mov);
                //Calcular Costos
                decimal CostoPromedioPonderado;

                //En las devoluciones de venta buscar el costo de la remision
                if (mov.TipoReproceso == TipoReproceso.DevVentas)
                {
                    // For sales returns the cost is looked up from the base document of the note;
                    // a result of 0 keeps the movement's own cost.
                    var CostoReal = Inv.GetCostoUnitDevVentas(mov.StrIdDocumentoBaseNota,mov.NumIdConcepto, ConnectionHelper.DapperContextFromEfFactory(Credentials.Db));
                    if (CostoReal != (decimal)0) // acá se hace para controlar errores de carga de las tablas con problemas
                    {
                        mov.NumCostoUnitaro = CostoReal;
                    }
                }

                //En las entradas de produccion buscar los costos de la produccion.
                if (mov.TipoReproceso == TipoReproceso.Produccion)
                {
                    string idProd = mov.IdProduccion;
                    // Module 33 movements identify their production through IdProduccionComanda
                    // instead of IdProduccion.
                    if (mov.IntIdModulo == 33) idProd = mov.IdProduccionComanda;
                    var CostoProd = AcumuladoCostoMateriales.Where(x => x.IdProduccion == idProd).ToList();
                    // Unit cost of a production output is the accumulated material cost divided by
                    // the quantity produced: materials worth 500 for 20 units give 25 each.
                    if (CostoProd.Count() > 0) mov.NumCostoUnitaro = CostoProd.First().CostoMateriales / mov.NumCantidad;
                    else
                    {
                        // Without accumulated materials the current average of the item in that
                        // warehouse is used and error 5 is set on the history row.
                        mov.NumCostoUnitaro = Maestro.NumCostoPromedioUnitario;
                        SetError(nuevoHist, 5);
                    }
                }
                //En las entradas por descorche , el costo hay que calcular con base a la sublinea de Natural que es la que tiene los siguientes campos.

                /*
                 *  StrIdDocumento
		        	NumIdConcepto
		        	IntIdBodega
		        	IntIdBodegaPara
		        	NumIdTransaccion
                 */
                if (mov.TipoReproceso == TipoReproceso.Descorche)
                {
                    // Finds the exit that PrepararDocumentos linked to this entry, matching the
                    // referenced transaction id and the same origin.
                    var sublinea = Movimiento.Where(x => x.NumIdTransaccion == mov.TransReferenciaDesCorche && x.Origen == mov.Origen).FirstOrDefault();
                    // The value that left is spread over the quantity that came in: an exit of 1
                    // unit at 120 feeding an entry of 12 units gives a unit cost of 10.
                    mov.NumCostoUnitaro = (sublinea.NumCostoUnitaro * sublinea.NumCantidad) / mov.NumCantidad;
                }

                //Prepara para guardar el costo
                CostoPromedioPonderado = mov.NumCostoUnitaro;

                //Calcular saldo
                if (Maestro.NumCantidad == 0)
                {
                    // With no stock on hand the balance is just this entry, at its own cost.
                    nuevoHist.SaldoCantidad = mov.NumCantidad;
                    nuevoHist.SaldoValor = mov.NumCostoUnitaro * mov.NumCantidad;
                }
                else
                {
                    // PromedioPonderado fails when the stock on hand is negative; error 4 is then
                    // set and the incoming unit cost is used as the new average.
                    var Costeo = PromedioPonderado(Maestro.NumCostoPromedioUnitario, Maestro.NumCantidad, mov.NumCostoUnitaro, mov.NumCantidad);
                    if(Costeo.TieneInconsistencias) SetError(nuevoHist, 4);
                    CostoPromedioPonderado = (decimal)Costeo.ObjetoAnalizado;
                    nuevoHist.SaldoCantidad = Maestro.NumCantidad + mov.NumCantidad;
                    // Balance value is the new average times the new quantity: 10 units at 5 plus
                    // 5 units at 8 give 15 units at 6, value 90.
                    nuevoHist.SaldoValor = (decimal)CostoPromedioPonderado * nuevoHist.SaldoCantidad;
                }
                //Actualizar Movimiento historico y total.
                //con las producciones a veces se cambia, por eso debe actualizar siempre.
                mov.NumCostoUnitaro = CostoPromedioPonderado;
                // Only production and descorche entries get their recalculated cost written back
                // to the source table; other entries keep their stored cost.
                switch (mov.TipoReproceso)
                {
                    case TipoReproceso.Produccion:
                    case TipoReproceso.Descorche:
                        ProcesarItemUpdateMov(mov, CostoPromedioPonderado, true);
                        break;
                }

                //Mirar si los saldos son negativos , y en caso de serlo , marcar la bandera de inconsistencia para que el historico la coja
                if (nuevoHist.SaldoCantidad < 0) SetError(nuevoHist, 1);

                //en caso de reproceso total
                UpdateMaestroInv(nuevoHist, Maestro, CostoPromedioPonderado);

            });
        }

        /// <summary>
        /// Procesa los costos del concepto indicando al sistema si debe actualizar, insertar, o ninguna de las anteriores.
        /// </summary>
        /// <param name="mov"></param>
        /// <returns></returns>
        private async Task<decimal> ProcesarSalida(ReprocesarInventarioMovimiento mov)
        {
            // Applies one outgoing movement at the current average cost of its item and warehouse
            // and returns that cost, which ProcesarTraslado uses for the matching entry.
            var costoPromedio = await Task.Factory.StartNew(() =>
            {
                var Maestro = GetMaestroInv(mov);
                var nuevoHist = GetHistoricoFromMov(mov);
                // An exit never changes the average; it only lowers quantity and value.
                var costoPromedioPonderado = Maestro.NumCostoPromedioUnitario;

                // With no stock on hand the balance goes negative by the exit quantity and is
                // valued at the movement's own stored cost; error 1 is set below.
                if (Maestro.NumCantidad == 0)
                {
                    nuevoHist.SaldoCantidad = mov.NumCantidad * -1;
                    nuevoHist.SaldoValor = mov.NumCostoUnitaro * mov.NumCantidad * -1;
                }
                else
                {
                    // With 10 units at an average of 5, an exit of 4 leaves 6 units valued at 30.
                    nuevoHist.SaldoCantidad = Maestro.NumCantidad - mov.NumCantidad;
                    nuevoHist.SaldoValor = Maestro.NumCostoPromedioUnitario * nuevoHist.SaldoCantidad;
                }

                mov.NumCostoUnitaro = costoPromedioPonderado;

                //Marcar y retornar error como entero
                if (nuevoHist.SaldoCantidad < 0) SetError(nuevoHist, 1);

                //Si es salida para produccion priorizarla en el listado de costo de materiales para la produccion
                if (mov.TipoReproceso == TipoReproceso.Produccion)
                {
                    // Adds the value of the materials issued to this production so its output
                    // entries can be costed later in ProcesarEntrada.
                    AcumularCostoMateriales(mov.IdProduccion, (costoPromedioPonderado * mov.NumCantidad), mov.NumIdTransaccion);
                }
                //Actualizar Movimiento historico y total.
                ProcesarItemUpdateMov(mov, costoPromedioPonderado);

                // Writes the new balance back to the in-memory master row, which the next movement
                // of the same item and warehouse reads.
                UpdateMaestroInv(nuevoHist, Maestro, costoPromedioPonderado);

                return costoPromedioPonderado;

            });
            return costoPromedio;

        }

        /// <summary>
        /// Sums the material cost per production id, creating the entry on first use and keeping
        /// the latest transaction id added.
        /// </summary>
        private void AcumularCostoMateriales(string idProd, decimal costoMateriales, decimal ultimoIdTransaccion)
        {
            var NodoCosto = AcumuladoCostoMateriales.Where(x => x.IdProduccion == idProd).FirstOrDefault();
            if (NodoCosto == null)
            {
                NodoCosto = new ReprocInvCostoMateriales()
                {
                    IdProduccion = idProd,
                    CostoMateriales = costoMateriales,
                    UltimoIdTransaccionAcumulado = ultimoIdTransaccion
                };
                AcumuladoCostoMateriales.Add(NodoCosto);
            }
            else
            {
                NodoCosto.CostoMateriales += costoMateriales;
                NodoCosto.UltimoIdTransaccionAcumulado = ultimoIdTransaccion;
            }
        }

        /// <summary>
        /// A transfer is an exit from IntIdBodega followed by an entry into IntIdBodegaPara at the
        /// exit's average cost, producing two history rows.
        /// </summary>
        private async Task ProcesarTraslado(ReprocesarInventarioMovimiento mov)
        {
            decimal costoPromedio = await ProcesarSalida(mov);
            // Changes the movement itself so the entry finds the destination master row and
            // records the destination warehouse in its history row.
            mov.IntIdBodega = mov.IntIdBodegaPara;
            mov.NumCostoUnitaro = costoPromedio;
            await ProcesarEntrada(mov);
        }

        /// <summary>
        /// Records only the first error on a history row; later codes for the same row are ignored.
        /// </summary>
        private static void SetError(Merlin_Inv_HistoricoInventario nuevoHist, int code)
        {
            if (!nuevoHist.IdError.HasValue)
            {
                nuevoHist.IdError = (int)code;
                nuevoHist.ErrorStatus = true;
            }
        }

        /// <summary>
        /// Creates the history row for a movement, adds it to the current batch and returns it so
        /// the caller can fill in the balance.
        /// </summary>
        private Merlin_Inv_HistoricoInventario GetHistoricoFromMov(ReprocesarInventarioMovimiento mov)
        {
            Secuencia++; //Es nuclear , no quitar.
            var nuevoHist = new Merlin_Inv_HistoricoInventario()
            {
                Secuencia = Secuencia,
                Id = mov.IdProduccion,
                NumIdTransaccion = mov.NumIdTransaccion,
                Bodega = mov.IntIdBodega,
                CantidadMovimiento = mov.NumCantidad,
                SaldoCantidad = 0,
                SaldoValor = 0,
                OrigenMov = mov.Origen.Substring(0, 1),
                NumIdConcepto = mov.NumIdConcepto,
                StrIdDocumento = mov.StrIdDocumento,
                ErrorStatus = false,
                IdError = null,
                FechaMovimiento = mov.DatFechaDocumento,
                SaldoCantidadOpcional = 0,
            };
            // Added to the current batch at once, so it is written when that batch is queued even
            // though the caller fills in the balance after this call.
            HistoricoInv.Add(nuevoHist);
            return nuevoHist;
        }

        /// <summary>
        /// Determina si debe insertar o actualizar el registro en inventario maestro y retrorna el registro
        /// </summary>
        /// <returns></returns>
        private Merlin_INV_MaestroInventarios GetMaestroInv(ReprocesarInventarioMovimiento mov)
        {
            // Finds the master row for the movement's item and warehouse; a transfer's entry looks
            // up the destination warehouse because ProcesarTraslado changed IntIdBodega.
            var Maestro = MaestroInventarios
                .Where(x => x.NumIdConcepto == mov.NumIdConcepto && x.IntIdBodega == mov.IntIdBodega)
                .FirstOrDefault();
            if (Maestro == null)
            {
                NumId++; //Es nuclear , no quitar.
                Maestro = new Merlin_INV_MaestroInventarios()
                {
                    NumIdConcepto = mov.NumIdConcepto,
                    IntIdBodega = mov.IntIdBodega,
                    NumCantidad = decimal.Zero,
                    NumCantidadTransitoEntrante = decimal.Zero,
                    NumCantidadTransitoSaliente = decimal.Zero,
                    NumCantidadPedidos = decimal.Zero,
                    StrLote = null,
                    StrOrdenProduccion = null,
                    NumCostoPromedioUnitario = decimal.Zero,
                    NumCostoPromedioTotal = decimal.Zero,
                    NumUltimoCosto = decimal.Zero,
                    NumUltimoCostoTotal = decimal.Zero,
                    NumId = NumId,
                    ModoReproceso = (int)ModoReproceso.Insertar
                };
                // Added to the in-memory list so later movements of the same item and warehouse
                // reuse it; it is inserted at the end because of its Insertar mode.
                MaestroInventarios.Add(Maestro);
            }
            return Maestro;
        }

        /// <summary>
        /// Calcula el promedio ponderado de un movimiento
        /// </summary>
        /// <returns></returns>
        public EstadoProceso PromedioPonderado(decimal costoUnitIni, decimal cantIni, decimal costoUnitAdic, decimal cantAdic)
        {
            // A negative starting quantity cannot be averaged; the failure result carries the
            // incoming unit cost so the caller still has a value to use.
            if (cantIni < decimal.Zero)
            {
                var Fallo = new EstadoProceso(costoUnitAdic);
                Fallo.AddInconsistencia("",Recursos.Lenguaje.Errores.INVENTARIOS_NoSePudoPromediar);
                return Fallo;
            }
            else
            {
                var costoPromedioPonderado = default(decimal);
                // When the total quantity is zero or negative there is no division, to avoid
                // dividing by zero, and the summed value is returned as the result.
                var cantTotal = cantAdic + cantIni;
                // Example: 10 at 5 and 5 at 8 give (50 + 40) / 15 = 6.
                if (cantTotal > 0)
                    costoPromedioPonderado = ((costoUnitIni * cantIni) + (costoUnitAdic * cantAdic)) / (cantTotal);
                else
                    costoPromedioPonderado = (costoUnitIni * cantIni) + (costoUnitAdic * cantAdic);
                var Retorno = new EstadoProceso(costoPromedioPonderado);
                return Retorno;
            }
        }

        /// <summary>
        /// Copies the new balance from the history row into the master row; rows created in this
        /// run keep Insertar and loaded rows move from Ninguno to Actualizar.
        /// </summary>
        private void UpdateMaestroInv(Merlin_Inv_HistoricoInventario hist, Merlin_INV_MaestroInventarios maestro, decimal costoPromedio)
        {

            maestro.NumCostoPromedioUnitario = costoPromedio;
            maestro.NumCantidad = hist.SaldoCantidad;
            maestro.NumCostoPromedioTotal = hist.SaldoValor;
            if (maestro.ModoReproceso == (int)ModoReproceso.Ninguno) maestro.ModoReproceso = (int)ModoReproceso.Actualizar;
        }

        /// <summary>
        /// Builds the UPDATE that writes a recalculated unit and total cost back to the source
        /// movement table chosen by origin code; an unknown origin falls back to
        /// Merlin_Movimientos.
        /// </summary>
        public string GetUpdateTextClausule(string origen, decimal idTransaccion, decimal costoUnit, decimal costoTotal)
        {
            string tableName = typeof(Merlin_Movimientos).Name;
            switch (origen) //Origen
            {
                case "MV":
                    tableName = typeof(Merlin_Movimientos).Name;
                    break;
                case "MK":
                    tableName = typeof(Merlin_Movimientos_Kit_Componentes).Name;
                    break;
                case "PR":
                    tableName = typeof(Merlin_Movimientos_Produccion).Name;
                    break;
                case "RM":
                    tableName = typeof(Merlin_Movimientos_Novedades).Name;
                    break;
                case "RK":
                    tableName = typeof(Merlin_Movimientos_Kit_Componentes_Novedades).Name;
                    break;
                default:
                    break;
            }
            // Commas are replaced with dots so that decimals formatted with a comma separator
            // still form SQL numeric literals.
            string cliente = $" update {tableName} set NumCostoUnitaro = {costoUnit.ToString().Replace(",", ".")} , NumCostoTotal =  {costoTotal.ToString().Replace(",", ".")} where NumIdTransaccion = {idTransaccion} ";
            return cliente;
        }

        /// <summary>
        /// Set by the queue loop while it is taking an item, so it does not pick another before the
        /// current one is removed.
        /// </summary>
        public bool Queuing { get; set; }

        /// <summary>
        /// Returns an unstarted task that keeps draining UpdateQueue, oldest item first, starting
        /// one history insert or script update at a time while fewer than 5 writes are in progress;
        /// it ends when Reprocesando is false and the queue is empty.
        /// </summary>
        private Task HandleUpdateQueue()
        {
            return new Task(() =>
            {
                while (Reprocesando || UpdateQueue.Count() > 0)
                {
                    //Saclar un blogue para update
                    if (UpdateQueue.Count() > 0 && !Queuing)
                        if (UpdateTasksCounter < 5)
                        {
                            Queuing = true;
                            List<UpdateQueueItem> Working;
                            // Works on a snapshot taken under the lock so the producer can keep
                            // adding items meanwhile.
                            lock (QueueLock) Working = UpdateQueue.ToList();
                            if (Working.Count() > 0)
                            {
                                int nextId = 0;
                                // The smallest Id is the oldest item, which keeps history batches
                                // and scripts in the order they were queued.
                                try { nextId = Working.Select(s => s.Id).DefaultIfEmpty(0).Min(); }
                                catch { }
                                if (nextId > 0)
                                {
                                    var Task = Working.Where(x => x.Id == nextId).FirstOrDefault();
                                    if (Task != null)
                                    {
                                        var HistData = Task.HistData;
                                        var UMovTxt = Task.Script;
                                        // Removed under the lock before the write starts, so the
                                        // item is not picked again on the next pass.
                                        lock (QueueLock) UpdateQueue.Remove(Task);
                                        if (HistData != null)
                                        {
                                            // An item holds either a history batch or a script; a
                                            // batch is inserted, otherwise a non-empty script is
                                            // executed.
                                            SaveHist(HistData).Start();
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrEmpty(UMovTxt)) UpdateMov(UMovTxt).Start();
                                        }
                                    }
                                }
                            }
                            Queuing = false;
                        }
                }
            });
        }

        /// <summary>
        /// Last Id given to a queue item; reset to 0 by PrepareQueueHandler and incremented under
        /// QueueLock.
        /// </summary>
        public int QueueId { get; set; }

        /// <summary>
        /// Wraps one concatenated UPDATE script in an unstarted task on its own connection,
        /// counting it in UpdateTasksCounter until it finishes and advancing the cost subtask by
        /// one block.
        /// </summary>
        private Task UpdateMov(string script)
        {
            UpdateTasksCounter++;
            var task = new Task(() =>
            {
                try
                {
                    using (var context = Credentials.DapperConnectionFactory())
                    {
                        context.Execute(script, commandTimeout: 0);
                        context.Close();
                        Progreso.ActualizarSubTarea(3, 1, 0);
                    }
                }
                finally
                {
                    UpdateTasksCounter--;
                }
            });
            WriteTasks.Add(task);
            return task;
        }

        /// <summary>
        /// Appends the cost write-back for one movement to the pending script and queues the script
        /// each time it reaches 200 statements; Reprocesar queues whatever remains after the loop.
        /// </summary>
        public void ProcesarItemUpdateMov(ReprocesarInventarioMovimiento mov, decimal promedio, bool entradaProduccDescorche = false)
        {
            string SentenciaMover = string.Empty;
            UpdateMovItemsCounter++;
            // The total cost written back is quantity times the given average: 4 units at 5 give
            // 20.
            SentenciaUpdateMov += GetUpdateTextClausule(mov.Origen, mov.NumIdTransaccion, promedio, mov.NumCantidad * promedio);

            if (UpdateMovItemsCounter == 200)
            {
                UpdateMovItemsCounter = 0;
                SentenciaMover = SentenciaUpdateMov;
                SentenciaUpdateMov = string.Empty;
                //Insertar una orden para asincrona
                AddToupdateQueue(SentenciaMover);
            }

        }

    }
}
