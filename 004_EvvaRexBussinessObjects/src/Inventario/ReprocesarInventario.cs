/*
 * Rebuilds inventory history and stock balances by replaying stock movements read from six
 * database views, in date order. PrepareDataAsync loads and classifies the movements, deletes the
 * stored history and zeroes the master balances for the selected items. Reprocesar then walks the
 * ordered list and routes each movement to ProcesarEntrada, ProcesarSalida or ProcesarTraslado,
 * which update in-memory master rows and append history rows. Finished history batches and batched
 * cost UPDATE scripts go onto UpdateQueue, where a background loop hands them to writer tasks on
 * cloned connections. Master rows are inserted or updated at the end, and Reprocesar waits for the
 * loop and the writers before resetting the ReprocesoInvIniciado parameter.
 */
using Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Inventario
{
  public class ReprocesarInventario : BaseModel
  {
    /// <summary>
    /// Marks what each master row needs once the replay ends: Ninguno rows are skipped, Insertar
    /// rows were created during the replay and get inserted, and Actualizar rows already existed,
    /// were changed, and get updated.
    /// </summary>
    private enum ModoReproceso
    {
      Ninguno=0,
      Insertar=1,
      Actualizar=2
    }
    /// <summary>
    /// The values double as subtask ids for Progreso: CrearSubProcesos registers each one, and the
    /// processing steps report against them by casting to int.
    /// </summary>
    private enum SubProcesos
    {
      ObtenerDatos,
      ClasificarDocumentos,
      ProcesarRegistros,
      ActualizarCostos,
      ActualizarKardex
    }
    /// <summary>
    /// Chooses whether GetItemsClause starts the item filter with "and", to extend an existing
    /// where, or with "where", for a statement that has none.
    /// </summary>
    private enum ItemsClauseMode
    {
      And, Where
    }

    /// <summary>
    /// Number of processed movements after which the current history rows are queued for saving.
    /// With 2000 and 4500 movements, batches for 2000, 2000 and a final 500 movements are queued.
    /// </summary>
    public int PasosParaGuardar { get; set; } = 2000;
    public int TipoMovimientoDescorcheEntra { get; set; } 
    public int TipoMovimientoDescorcheSale { get; set; } 
    private DapperContext DapperCx { get; set; }
    public List<ReprocesarInventarioMovimiento> Movimiento { get; set; }
    /// <summary>
    /// Optional item (NumIdConcepto) filter. When it is null or empty every item is reprocessed;
    /// otherwise each query, delete and reset is limited to these ids.
    /// </summary>
    public List<decimal> Items { get; set; }
    /// <summary>
    /// Current batch of history rows. AddToupdateQueue hands this list to the queue and replaces it
    /// with a new one, so the replay never adds to a list that has already been queued.
    /// </summary>
    public List<Merlin_Inv_HistoricoInventario> HistoricoInv { get; set; }
    /// <summary>
    /// In-memory balances per item and warehouse, kept for the whole replay and written back at the
    /// end according to each row's ModoReproceso.
    /// </summary>
    public List<Merlin_INV_MaestroInventarios> MaestroInventarios { get; set; }
    /// <summary>
    /// Highest master NumId known so far. GetMaestroInv increments it for each new master row, so
    /// new rows get consecutive ids.
    /// </summary>
    public decimal NumId { get; set; }
    private ProgresoTarea _Progreso;
    public ProgresoTarea Progreso
    {
      get { return _Progreso; }
      set { SetProperty(ref _Progreso, value); }
    }
    /// <summary>
    /// Number of writer tasks created but not yet finished. HandleUpdateQueue starts no new writer
    /// while this is 5 or more.
    /// </summary>
    public int UpdateTasksCounter { get; set; }
    /// <summary>
    /// Cost UPDATE statements appended to SentenciaUpdateMov since the last flush; it goes back to
    /// 0 at 200.
    /// </summary>
    public int UpdateMovItemsCounter { get; set; } = 0;
    /// <summary>
    /// Material cost accumulated per production id from outgoing production lines. Production
    /// entries divide this total by their quantity to get their unit cost.
    /// </summary>
    public List<ReprocInvCostoMateriales> AcumuladoCostoMateriales { get; set; }
    public List<UpdateQueueItem> UpdateQueue { get; set; }
    /// <summary>
    /// True while the replay can still add items. HandleUpdateQueue keeps looping while this is set
    /// or the queue still has items.
    /// </summary>
    public bool Reprocesando { get; set; }
    public string SentenciaUpdateMov { get; set; } = string.Empty;
    /// <summary>
    /// Last used history sequence. It starts at the stored maximum plus one, and
    /// GetHistoricoFromMov increments it before each row, so a stored maximum of 100 gives the
    /// first new row 102.
    /// </summary>
    public decimal Secuencia { get; set; }

    /// <summary>
    /// Progreso is created here so it exists before CrearSubProcesos, which only creates one when
    /// it is missing. The context is the base from which every worker connection is cloned.
    /// </summary>
    public ReprocesarInventario(DapperContext context)
    {
      Progreso = new ProgresoTarea();
      DapperCx = context;
    }

    /// <summary>
    /// Loads everything the replay needs and resets the stored state; it must run before the
    /// movement loop. Movimiento is filled before the classification task starts, because that task
    /// reads and reorders the list.
    /// </summary>
    public async Task PrepareDataAsync()
    {
      // The descorche movement types are picked by direction: "I" gives the entering type and "O"
      // the leaving one.
      TipoMovimientoDescorcheEntra = InventariosRepository.GetTipoMovDescorche(DapperCx).Where(x => x.StrSentido == "I").FirstOrDefault().IntIdMovimientoInv;
      TipoMovimientoDescorcheSale = InventariosRepository.GetTipoMovDescorche(DapperCx).Where(x => x.StrSentido == "O").FirstOrDefault().IntIdMovimientoInv;
      // Column list shared by all six views. The main movements view also supplies
      // IdProduccionComanda and IntIdModulo, while the other views fill them with null and 0 so
      // the union all branches line up.
      string camposM = "DatFechaDocumento,StrIdDocumento,BitAfectaInventario,NumIdConcepto,BitControlInventario,NumCantidad,IntIdMovimientoInv,StrSentido,IntIdBodega,IntIdBodegaPara,NumIdTransaccion,IdProduccion,Origen,NumCostoUnitaro,IntOrden,TransReferenciaDesCorche,StrIdDocumentoBaseNota";
      string camposC = camposM + ",null as IdProduccionComanda , 0 as IntIdModulo ";
      camposM = camposM + ",IdProduccionComanda , IntIdModulo ";
      // The same item filter is appended to each branch, because the outer select has no where
      // clause of its own.
      string items = GetItemsClause(ItemsClauseMode.And);
      // Rows come ordered by date, document and IntOrden, which is the replay order.
      // PrepararDocumentos later changes IntOrden for descorche documents and sorts the list
      // again.
      string getMovCommand = @"
select 
 * from ( 
 select " + camposM + @" from Merlin_vw_Inv_Reprocesar_Movimientos where BitAfectaInventario = 1  and BitControlInventario = 1 " + items + @" 
 union all 
 select " + camposC + @" from Merlin_vw_Inv_Reprocesar_Movimientos_Kits where BitAfectaInventario = 1 and BitControlInventario = 1 " + items + @" 
 union all 
 select " + camposC + @" from Merlin_vw_Inv_Reprocesar_Produccion where BitAfectaInventario = 1  and BitControlInventario = 1 " + items + @" 
 union all 
 select " + camposC + @" from Merlin_vw_Inv_Reprocesar_Remisiones where BitAfectaInventario = 1  and BitControlInventario = 1 " + items + @" 
 union all 
 select " + camposC + @" from Merlin_vw_Inv_Reprocesar_Pedidos where BitAfectaInventario = 1  and BitControlInventario = 1 " + items + @" 
 union all 
 select " + camposC + @" from Merlin_vw_Inv_Reprocesar_Remisiones_Kits where BitAfectaInventario = 1  and BitControlInventario = 1 " + items + @" 
) as data 
order by DatFechaDocumento , StrIdDocumento , IntOrden 
";


      #region Paralells
      // Document classification, the history delete and the master reset run at the same time.
      // They use their own cloned contexts, so each statement runs on its own connection.
      using (DapperContext context = DapperCx.Clone())
      {
        //Paralell async
        Movimiento = (await context.Cx.QueryAsync<ReprocesarInventarioMovimiento>(getMovCommand, commandTimeout: 0)).ToList();
        Progreso.ActualizarSubTarea((int)SubProcesos.ObtenerDatos, 10, 0, ProgresoTarea.ModoActualizarSubtarea.ActualizarProcesado);
        // This only creates the task; it is started below, alongside the two database resets.
        var tDoc = PrepararDocumentos();
        // Removes the stored history for the filtered items, or for all items when there is no
        // filter, because the replay writes it again from scratch.
        string deleteHist = " delete from Merlin_Inv_HistoricoInventario " + GetItemsClause(ItemsClauseMode.Where) + " ";
        Task tDelete = new Task(() =>
        {
          using (DapperContext deleteContext = context.Clone())
          {
            deleteContext.Cx.Execute(deleteHist, commandTimeout: 0);
          }
        });
        tDelete.Start();
        tDoc.Start();
        // Zeroes quantity and costs in the stored master rows instead of deleting them. Existing
        // rows keep their NumId and are later updated rather than inserted.
        string deleteMaeI = " update Merlin_INV_MaestroInventarios set NumCantidad = 0, NumCostoPromedioUnitario = 0, NumCostoPromedioTotal = 0 " + GetItemsClause(ItemsClauseMode.Where) + " ";
        Task tDeleteMaeI = new Task(() =>
        {
          using (DapperContext deleteContext = context.Clone())
          {
            deleteContext.Cx.Execute(deleteMaeI, commandTimeout: 0);
          }
        });
        tDeleteMaeI.Start();
        // Task.WaitAll blocks, so it is wrapped in Task.Run to keep this method awaitable.
        await Task.Run(() =>
        {
          // All three tasks must finish before the master rows are read back, because the master
          // reset has to be done first.
          Task.WaitAll(tDelete, tDoc, tDeleteMaeI);
        });
      }

      // Master rows are read after the reset. They are reset to zero below so the replay starts
      // from an empty balance.
      MaestroInventarios = DapperCx.Query<Merlin_INV_MaestroInventarios>(@"select * from Merlin_INV_MaestroInventarios " + GetItemsClause(ItemsClauseMode.Where) + " ").ToList();
      // Setting Ninguno means a row whose item never moves during the replay keeps the zeros
      // written by the reset and is not written again.
      foreach (Merlin_INV_MaestroInventarios maestroInv in MaestroInventarios)
      {
        maestroInv.NumCantidad = 0;
        maestroInv.NumCostoPromedioUnitario = 0;
        maestroInv.NumCostoPromedioTotal = 0;
        maestroInv.ModoReproceso = (int)ModoReproceso.Ninguno;
      }

      using (DapperContext dpCx = DapperCx.Clone())
      {
        HistoricoInv = new List<Merlin_Inv_HistoricoInventario>();
        // New master rows get ids above the current stored maximum.
        NumId = await (dpCx).SelectMax<Merlin_INV_MaestroInventarios>(s => s.NumId).FirstOrDefaultAsync<decimal>();
        AcumuladoCostoMateriales = new List<ReprocInvCostoMateriales>();
        UpdateTasksCounter = 0;
        int last = await (dpCx).SelectMax<Merlin_Inv_HistoricoInventario>(s=>s.Secuencia).FirstOrDefaultAsync<int>();
        Secuencia = last + 1;
      }
      #endregion
    }

    /// <summary>
    /// Returns an unstarted task that tags each movement with its TipoReproceso and fixes descorche
    /// ordering; the caller starts it. Tags are applied in sequence and later rules overwrite
    /// earlier ones, so a module 44 line inside a production document ends up as Produccion.
    /// </summary>
    private Task PrepararDocumentos()
    {
      Task task = new Task(() =>
      {
        Movimiento.Where(x => x.IntIdModulo == 44).ToList().ForEach(M => { M.TipoReproceso = TipoReproceso.DevVentas; });
        // Every line of a document that has any "PR" row becomes Produccion, including its
        // outgoing material lines. ProcesarSalida relies on this to accumulate material cost.
        List<string> merDocs = Movimiento.Where(x => x.Origen == "PR").GroupBy(g => new { g.StrIdDocumento, g.Origen }).Select(s => s.Key.StrIdDocumento).Distinct().ToList();
        foreach (string doc in merDocs)
        {
          Movimiento.Where(x => x.StrIdDocumento == doc).ToList().ForEach(f => f.TipoReproceso = TipoReproceso.Produccion);
        }//Produccion
        List<int> movsDescorche = new List<int> { TipoMovimientoDescorcheEntra, TipoMovimientoDescorcheSale };
        List<string> descDocs = Movimiento.Where(x => movsDescorche.Contains(x.IntIdMovimientoInv.Value)).Select(s => s.StrIdDocumento).Distinct().ToList();
        foreach (string doc in descDocs)
        {
          List<ReprocesarInventarioMovimiento> MovPorDoc = Movimiento.Where(x => x.StrIdDocumento == doc).ToList();
          foreach (ReprocesarInventarioMovimiento mov in MovPorDoc)
          {
            mov.TipoReproceso = TipoReproceso.Descorche;
            mov.IntOrden = mov.StrSentido == "O" ? 0 : 1;
            if (mov.StrSentido == "I")
            {
              decimal transRef = Movimiento.Where(x => x.StrIdDocumento == mov.StrIdDocumento && x.NumIdTransaccion < mov.NumIdTransaccion).Select(s => s.NumIdTransaccion).DefaultIfEmpty(0).Max();
              if (transRef == 0)
                EstadoValidar.AddInconsistencia("EvvaRex - Histórico de Inventarios", $"{mov.StrIdDocumento}.{mov.NumIdConcepto}: {Errors.INVENTARIOS_ReprocesarInventarioItemDescorcheSinTransRef.Descripcion}");
              else mov.TransReferenciaDesCorche = transRef;
            }
          }
        }
        //Reordenar 
        Movimiento = Movimiento.OrderBy(o => o.DatFechaDocumento).ThenBy(o => o.StrIdDocumento).ThenBy(o => o.IntOrden).ToList();

        Progreso.ActualizarSubTarea((int)SubProcesos.ClasificarDocumentos, 10, 0, ProgresoTarea.ModoActualizarSubtarea.ActualizarProcesado);

      });
      return task;
    }

    /// <summary>
    /// Builds the "NumIdConcepto in (...)" filter from Items. It returns an empty string when Items
    /// is null or empty, so callers can append it unconditionally.
    /// </summary>
    private string GetItemsClause(ItemsClauseMode mode)
    {
      string ItemsClause = string.Empty;
      if (Items != null)
      {
        if (Items.Count > 0)
        {
          switch (mode)
          {
            case ItemsClauseMode.And:
              ItemsClause = " and NumIdConcepto in ( " + ListHelper.NumberListToString<decimal>(Items) + ") ";
              break;
            case ItemsClauseMode.Where:
              ItemsClause = " where NumIdConcepto in ( " + ListHelper.NumberListToString<decimal>(Items) + ") ";
              break;
            default:
              break;
          }
        }
      }
      return ItemsClause;
    }

    /// <summary>
    /// Registers the five subtasks with Progreso before data loading, because PrepareDataAsync and
    /// PrepararDocumentos report against their ids.
    /// </summary>
    private void CrearSubProcesos()
    {
      if (Progreso == null)
        Progreso = new ProgresoTarea();
      Progreso.RealTimeMode = true;
      Progreso.AutoHandleBussy = false;
      Progreso.AddSubTask(SubProcesos.ObtenerDatos.ToString(), (int)SubProcesos.ObtenerDatos, 10);
      Progreso.AddSubTask(SubProcesos.ClasificarDocumentos.ToString(), (int)SubProcesos.ClasificarDocumentos, 10);
      Progreso.AddSubTask(SubProcesos.ProcesarRegistros.ToString(), (int)SubProcesos.ProcesarRegistros, 10);
      Progreso.AddSubTask(SubProcesos.ActualizarCostos.ToString(), (int)SubProcesos.ActualizarCostos, 10);
      Progreso.AddSubTask(SubProcesos.ActualizarKardex.ToString(), (int)SubProcesos.ActualizarKardex, 10);
    }

    /// <summary>
    /// Runs the whole reprocess and returns the collected inconsistencies; exceptions are recorded,
    /// not thrown. The queue loop is started first, so batches queued during the replay are written
    /// while it continues.
    /// </summary>
    public async Task<EstadoProceso> Reprocesar()
    {
      #region Arrancar lanzador de actualización del hist y movimientos
      Task updateTask = HandleUpdateQueue();
      PrepareQueueHandler(updateTask);
      #endregion
      try
      {
        // Raises ReprocesoInvIniciado for the length of the run. It is lowered at the end, after
        // the writers finish, also when an exception was caught.
        DapperCx.Execute("update Merlin_parametrosEmpresa_Flex set BitValue = 1 where StrNombreParametro = 'ReprocesoInvIniciado'");
        CrearSubProcesos();
        Progreso.Ocupado = true;
        await PrepareDataAsync();
        // Any inconsistency from data preparation, such as a descorche entry without a source
        // line, skips the replay entirely.
        if (!EstadoValidar.TieneInconsistencias)
        {
          #region PrepareProgress

          int registrosProcesar = 0;
          // Progress totals. Transfers count twice because each is both an exit and an entry, and
          // cost updates are counted in batches of 200 to match ProcesarItemUpdateMov. For
          // example, 300 "O", 100 "I" and 50 "T" give 500 kardex rows and ceil(400/200) = 2 cost
          // batches.
          var counter = Movimiento.GroupBy(g => g.StrSentido).Select(s => new { StrSentido = s.Key, CantidadRegistros = s.Count() }).ToList();
          decimal registrosCosto = 0;
          foreach (var item in counter)
          {
            if (item.StrSentido == "O") registrosCosto += item.CantidadRegistros;
            if (item.StrSentido == "T")
            {
              registrosProcesar = registrosProcesar + (item.CantidadRegistros * 2);
              registrosCosto += (item.CantidadRegistros * 2);
            }
            else registrosProcesar = registrosProcesar + item.CantidadRegistros;
          }
          Progreso.ActualizarSubTarea((int)SubProcesos.ActualizarKardex, 0, registrosProcesar);
          Progreso.ActualizarSubTarea((int)SubProcesos.ActualizarCostos, 0, Math.Ceiling(registrosCosto / (decimal)200));
          Progreso.ActualizarSubTarea((int)SubProcesos.ProcesarRegistros, 0, Movimiento.Count);
          Progreso.IniciarProgreso(Movimiento.Count + 1);
          #endregion

          int Pasos = 0;
          // Movements must be handled strictly in order, because each one reads and updates the
          // running balance of its item and warehouse. Each awaited step finishes before the next
          // one starts.
          foreach (ReprocesarInventarioMovimiento mov in Movimiento)
          {
            Pasos++;
            Progreso.ActualizarSubTarea((int)SubProcesos.ProcesarRegistros, 1);
            Progreso.NumeroTareasProcesadas++;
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
            }
            // Pasos counts movements, not history rows. A batch that holds transfers therefore has
            // more rows than PasosParaGuardar, since each transfer adds two.
            if (Pasos == PasosParaGuardar)
            {
              AddToupdateQueue(HistoricoInv);
              Pasos = 0;
            }
          }
          // Flushes the last partial history batch and the remaining cost statements, which are
          // below the 200-statement threshold.
          if (Pasos > 0) AddToupdateQueue(HistoricoInv);
          if (UpdateMovItemsCounter > 0) AddToupdateQueue(SentenciaUpdateMov);
          // Master rows are written only after the replay, with their final balances. Rows that
          // were never touched keep Ninguno and are skipped.
          List<Merlin_INV_MaestroInventarios> insLst = MaestroInventarios.Where(x => x.ModoReproceso == (int)ModoReproceso.Insertar).ToList();
          List<Merlin_INV_MaestroInventarios> updLst = MaestroInventarios.Where(x => x.ModoReproceso == (int)ModoReproceso.Actualizar).ToList();
          foreach (Merlin_INV_MaestroInventarios item in insLst)
          {
            await DapperCx.InsertAsync(item);
          }
          foreach (Merlin_INV_MaestroInventarios item in updLst)
          {
            await DapperCx.UpdateAsync(item, commandTimeout: 0);
          }
        }
      }
      catch (Exception ex)
      {
        // A failure in preparation or replay ends that work, but the waiting and the flag reset
        // below still run.
        EstadoValidar.AddInconsistencia(
                                "",
                                "",
                                 ex
                                );
      }
      // Clearing the flag lets the queue loop end once the queue is empty. WaitAll then waits for
      // that loop, and afterwards for the insert or update tasks it started.
      Reprocesando = false;
      //Esperar a que actualice
      await Task.Run(() => { Task.WaitAll(updateTask); });
      try
      {
        // If any writer fails, Task.WaitAll throws an AggregateException, which is recorded as a
        // single inconsistency.
        await Task.Run(() => { Task.WaitAll(WriterTasks.ToArray()); });
      }
      catch (Exception ex)
      {
        EstadoValidar.AddInconsistencia("", "", ex);
      }
      Thread.Sleep(2000);
      Progreso.NumeroTareasProcesadas++;
      DapperCx.Execute("update Merlin_parametrosEmpresa_Flex set BitValue = 0 where StrNombreParametro = 'ReprocesoInvIniciado'");
      Progreso.NumeroTareasAProcesar = Progreso.NumeroTareasAProcesar;
      return EstadoValidar;
    }

    #region Update Query
    /// <summary>
    /// Resets the queue state and starts the loop task. Reprocesando is set before Start so the
    /// loop does not see an empty queue with a false flag and end at once.
    /// </summary>
    private void PrepareQueueHandler(Task updateTask)
    {
      Reprocesando = true;
      QueueId = 0;
      WriterTasks = new List<Task>();
      UpdateQueue = new List<UpdateQueueItem>();
      updateTask.Start();
    }

    private void AddToupdateQueue(string script) => AddToupdateQueue(script, null);
    /// <summary>
    /// Queues the current history batch and starts a fresh list, so later rows go into the next
    /// batch.
    /// </summary>
    private void AddToupdateQueue(List<Merlin_Inv_HistoricoInventario> hist)
    {
      AddToupdateQueue(null, hist);
      HistoricoInv = new List<Merlin_Inv_HistoricoInventario>();
    }
    /// <summary>
    /// Ids grow by one under the lock, which gives each item a unique position. HandleUpdateQueue
    /// takes the smallest id, so items are dispatched in the order they were queued.
    /// </summary>
    private void AddToupdateQueue(string script, List<Merlin_Inv_HistoricoInventario> hist)
    {
      lock (UpdateQueue)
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
    /// Returns an unstarted insert task for one history batch. The counter is raised when the task
    /// is created and lowered when it finishes, also on failure; this is the count
    /// HandleUpdateQueue checks against its limit of 5.
    /// </summary>
    private Task SaveHist(List<Merlin_Inv_HistoricoInventario> data)
    {
      UpdateTasksCounter++;
      Task task = new Task(() =>
      {
        using (DapperContext cx = DapperCx.Clone())
        {
          try
          {
            cx.Insert(data, commandTimeout: 0);
            Progreso.ActualizarSubTarea((int)SubProcesos.ActualizarKardex, data.Count);
          }
          finally
          {
            UpdateTasksCounter--;
          }
        }
      });
      return task;
    }

    #endregion

    /// <summary>
    /// Applies an incoming movement to its item and warehouse balance. It picks the unit cost by
    /// movement type, averages it with the current balance, and records the new balance in a
    /// history row and the master row.
    /// </summary>
    private async Task ProcesarEntrada(ReprocesarInventarioMovimiento mov)
    {
      await Task.Factory.StartNew(() =>
      {
        Merlin_INV_MaestroInventarios maestroInv = GetMaestroInv(mov);
        Merlin_Inv_HistoricoInventario nuevoHist = GetHistoricoFromMov(mov);
        if(mov.TipoReproceso == TipoReproceso.DevVentas)
        {
          // A return takes its unit cost from the base document when a nonzero cost is found;
          // otherwise the movement keeps its own cost.
          decimal pCosto = InvFuncs.GetCostoUnitDevVentas(mov.StrIdDocumentoBaseNota, mov.NumIdConcepto, DapperCx);
          if(pCosto != 0) mov.NumCostoUnitaro = pCosto;
        }
        if (mov.TipoReproceso == TipoReproceso.Produccion)
        {
          #region Seleccionar promedio costos para materiales
          //El costo de los materiales en este caso en la bd estará en el id de documento comanda, pero, tx_inv_his (historico de inventario) guarda el documento descorche...
          string idProd = mov.IdProduccion;
          // For module 33 the material cost is looked up by the comanda production id instead of
          // IdProduccion.
          if (mov.IntIdModulo == 33)
            idProd = mov.IdProduccionComanda;

          List<ReprocInvCostoMateriales> lst = AcumuladoCostoMateriales.Where(x => x.IdProduccion == idProd).ToList();
          // Unit cost is the accumulated material cost divided by the produced quantity; materials
          // worth 500 for 20 units give 25. Without accumulated materials, the current average is
          // used and error 5 is set.
          if (lst.Count() > 0)
            mov.NumCostoUnitaro = (lst.First().CostoMateriales / mov.NumCantidad);
          else
          {
            mov.NumCostoUnitaro = maestroInv.NumCostoPromedioUnitario;
            SetError(nuevoHist, 5); //No se encontró costos en materiales
          }
          #endregion
        }
        if (mov.TipoReproceso == TipoReproceso.Descorche)
        {
          // The entry spreads the total value of its referenced outgoing line over its own
          // quantity. For example, 1 unit out at 60 and 6 units in gives 10 per unit.
          ReprocesarInventarioMovimiento movOrigen = Movimiento.Where(x => x.NumIdTransaccion == mov.TransReferenciaDesCorche && x.Origen == mov.Origen).FirstOrDefault();
          mov.NumCostoUnitaro = (movOrigen.NumCostoUnitaro * movOrigen.NumCantidad) / mov.NumCantidad;
        }
        decimal costoPromedio = mov.NumCostoUnitaro;
        // With no quantity on hand, the entry sets the balance directly from its own cost;
        // otherwise a weighted average is taken.
        if (maestroInv.NumCantidad == 0)
        {
          nuevoHist.SaldoCantidad = mov.NumCantidad;
          nuevoHist.SaldoValor = mov.NumCostoUnitaro * mov.NumCantidad;
        }
        else
        {
          // PromedioPonderado returns the entry's own cost when the current quantity is negative.
          var calcPromedioPonderado = PromedioPonderado(maestroInv.NumCostoPromedioUnitario, maestroInv.NumCantidad, mov.NumCostoUnitaro, mov.NumCantidad);
          if (calcPromedioPonderado.TieneInconsistencias && nuevoHist.SaldoCantidad != 0)
            SetError(nuevoHist, 4);//Costo promedio negativo
          costoPromedio = (decimal)calcPromedioPonderado.ObjetoAnalizado;
          // New balance: 10 units at 5 plus 30 at 7 average to (50 + 210) / 40 = 6.5, giving 40
          // units worth 260.
          nuevoHist.SaldoCantidad = maestroInv.NumCantidad + mov.NumCantidad;
          nuevoHist.SaldoValor = costoPromedio * nuevoHist.SaldoCantidad;
        }
        mov.NumCostoUnitaro = costoPromedio;
        // Only production and descorche entries get their computed cost written back to the source
        // movement tables.
        if (mov.TipoReproceso == TipoReproceso.Produccion || mov.TipoReproceso == TipoReproceso.Descorche)
          ProcesarItemUpdateMov(mov, costoPromedio, true);
        if (nuevoHist.SaldoCantidad < 0)
          SetError(nuevoHist, 1); //Cantidad final negativa
        UpdateMaestroInv(nuevoHist, maestroInv, costoPromedio);
      });
    }

    /// <summary>
    /// Applies an outgoing movement at the current average cost and returns that cost, so transfers
    /// can carry it to their entry. The average itself does not change, only quantity and value.
    /// </summary>
    private async Task<decimal> ProcesarSalida(ReprocesarInventarioMovimiento mov)
    {
      decimal costoPromedio = await Task.Factory.StartNew(() =>
      {
        Merlin_INV_MaestroInventarios maestroInv = GetMaestroInv(mov);
        Merlin_Inv_HistoricoInventario nuevoHist = GetHistoricoFromMov(mov);
        decimal costoSalida = maestroInv.NumCostoPromedioUnitario;
        // With no quantity on hand, the balance goes negative by the movement's quantity and is
        // valued at the movement's own unit cost. The cost assigned to the movement is still the
        // master average.
        if (maestroInv.NumCantidad == 0)
        {
          nuevoHist.SaldoCantidad = mov.NumCantidad * (-1);
          nuevoHist.SaldoValor = mov.NumCostoUnitaro * mov.NumCantidad * (-1);
        }
        else
        {
          nuevoHist.SaldoCantidad = maestroInv.NumCantidad - mov.NumCantidad;
          nuevoHist.SaldoValor = maestroInv.NumCostoPromedioUnitario * nuevoHist.SaldoCantidad;
        }
        mov.NumCostoUnitaro = costoSalida;
        if (nuevoHist.SaldoCantidad < 0)
          SetError(nuevoHist, 1); //Cantidad final negativa
        //Para materiales
        if (mov.TipoReproceso == TipoReproceso.Produccion)
        {
          // Outgoing lines of production documents add their value to that production's material
          // total, which its entry lines later divide by their quantity.
          AcumularCostoMateriales(mov.IdProduccion, costoSalida * mov.NumCantidad, mov.NumIdTransaccion);
        }
        ProcesarItemUpdateMov(mov, costoSalida);
        UpdateMaestroInv(nuevoHist, maestroInv, costoSalida);
        return costoSalida;
      });
      return costoPromedio;
    }

    /// <summary>
    /// Keeps one running total per production id, adding each new value and remembering the last
    /// transaction id added.
    /// </summary>
    private void AcumularCostoMateriales(string idProd, decimal costoMateriales, decimal ultimoIdTransaccion)
    {
      ReprocInvCostoMateriales matOrden = AcumuladoCostoMateriales.Where(x => x.IdProduccion == idProd).FirstOrDefault();
      if (matOrden == null)
      {
        matOrden = new ReprocInvCostoMateriales()
        {
          IdProduccion = idProd,
          CostoMateriales = costoMateriales,
          UltimoIdTransaccionAcumulado = ultimoIdTransaccion
        };
        AcumuladoCostoMateriales.Add(matOrden);
      }
      else
      {
        matOrden.CostoMateriales += costoMateriales;
        matOrden.UltimoIdTransaccionAcumulado = ultimoIdTransaccion;
      }
    }

    /// <summary>
    /// Replays a transfer as an exit from the source warehouse, then an entry into IntIdBodegaPara
    /// at the exit cost. The same movement object is reused, so afterwards its IntIdBodega points
    /// at the destination.
    /// </summary>
    private async Task ProcesarTraslado(ReprocesarInventarioMovimiento mov)
    {
      #region Entrada de traslado
      decimal costoPromedio = await ProcesarSalida(mov);
      mov.IntIdBodega = mov.IntIdBodegaPara;
      mov.NumCostoUnitaro = costoPromedio;
      await ProcesarEntrada(mov);
      #endregion
    }

    /// <summary>
    /// Keeps the first error code set on a history row; later codes are ignored.
    /// </summary>
    private static void SetError(Merlin_Inv_HistoricoInventario nuevoHist, int code)
    {
      if (nuevoHist.IdError == null)
      {
        nuevoHist.IdError = code;
        nuevoHist.ErrorStatus = true;
      }
    }

    /// <summary>
    /// Creates the history row for a movement and adds it to the current batch; the caller fills
    /// the balance fields. OrigenMov keeps only the first character of Origen.
    /// </summary>
    private Merlin_Inv_HistoricoInventario GetHistoricoFromMov(ReprocesarInventarioMovimiento mov)
    {
      Secuencia++;
      Merlin_Inv_HistoricoInventario nuevoHist = new Merlin_Inv_HistoricoInventario()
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
        SaldoCantidadOpcional = 0
      };
      HistoricoInv.Add(nuevoHist);
      return nuevoHist;
    }

    /// <summary>
    /// Finds the balance for the movement's item and warehouse. When none exists, it creates a
    /// zeroed row marked Insertar with the next NumId, so every movement has a row to update.
    /// </summary>
    private Merlin_INV_MaestroInventarios GetMaestroInv(ReprocesarInventarioMovimiento mov)
    {
      Merlin_INV_MaestroInventarios maestroInv = MaestroInventarios.Where(x => x.NumIdConcepto == mov.NumIdConcepto && x.IntIdBodega == mov.IntIdBodega).FirstOrDefault();
      if (maestroInv == null)
      {
        NumId++;
        maestroInv = new Merlin_INV_MaestroInventarios()
        {
          NumIdConcepto = mov.NumIdConcepto,
          IntIdBodega = mov.IntIdBodega,
          NumCantidad = 0,
          NumCantidadTransitoEntrante = 0,
          NumCantidadTransitoSaliente = 0,
          NumCantidadPedidos = 0,
          StrLote = null,
          StrOrdenProduccion = null,
          NumCostoPromedioUnitario = 0,
          NumCostoPromedioTotal = 0,
          NumUltimoCosto = 0,
          NumUltimoCostoTotal = 0,
          NumId = NumId,
          ModoReproceso = (int)ModoReproceso.Insertar
        };
        MaestroInventarios.Add(maestroInv);
      }
      return maestroInv;
    }

    /// <summary>
    /// Weighted average cost of an existing and an added quantity. A negative starting quantity
    /// returns the added cost with an inconsistency, and a total of zero or less returns the summed
    /// value undivided. For example, 10 at 4 plus 10 at 6 gives 5.
    /// </summary>
    public EstadoProceso PromedioPonderado(decimal costoUnitIni, decimal cantIni, decimal costoUnitAdic, decimal cantAdic)
    {
      if (cantIni < 0)
      {
        EstadoProceso noCalc = new EstadoProceso(costoUnitAdic);
        noCalc.AddInconsistencia("", Errors.INVENTARIOS_NoSePudoPromediar.Descripcion);
        return noCalc;
      }
      else
      {
        decimal costoPromedio = 0;
        decimal cantTotal = cantAdic + cantIni;
        if (cantTotal > 0)
          costoPromedio = ((costoUnitIni * cantIni) + (costoUnitAdic * cantAdic)) / cantTotal;
        else
          costoPromedio = (costoUnitIni * cantIni) + (costoUnitAdic * cantAdic);

        EstadoProceso value = new EstadoProceso(costoPromedio);
        return value;
      }
    }

    /// <summary>
    /// Copies the new balance into the master row and promotes untouched rows to Actualizar; rows
    /// already marked Insertar stay Insertar.
    /// </summary>
    private void UpdateMaestroInv(Merlin_Inv_HistoricoInventario hist, Merlin_INV_MaestroInventarios maestro, decimal costoPromedio)
    {
      maestro.NumCostoPromedioUnitario = costoPromedio;
      maestro.NumCantidad = hist.SaldoCantidad;
      maestro.NumCostoPromedioTotal = hist.SaldoValor;
      if (maestro.ModoReproceso == (int)ModoReproceso.Ninguno) maestro.ModoReproceso = (int)ModoReproceso.Actualizar;
    }

    /// <summary>
    /// Builds one UPDATE of unit and total cost for a transaction, in the table chosen by origen;
    /// an unknown origin falls back to Merlin_Movimientos. Commas are replaced with dots so a
    /// culture that writes decimals with a comma still gives a valid SQL number.
    /// </summary>
    public string GetUpdateTextClausule(string origen, decimal idTransaccion, decimal costoUnit, decimal costoTotal)
    {
      string tName = typeof(Merlin_Movimientos).Name;
      switch (origen)
      {
        case "MV":
          tName = typeof(Merlin_Movimientos).Name;
          break;
        case "MK":
          tName = typeof(Merlin_Movimientos_Kit_Componentes).Name;
          break;
        case "PR":
          tName = typeof(Merlin_Movimientos_Produccion).Name;
          break;
        case "RM":
          tName = typeof(Merlin_Movimientos_Novedades).Name;
          break;
        case "PD":
          tName = typeof(Merlin_Movimientos_Pedidos).Name;
          break;
        case "RK":
          tName = typeof(Merlin_Movimientos_Kit_Componentes_Novedades).Name;
          break;
      }
      string sentence = $" update {tName} set NumCostoUnitaro = {costoUnit.ToString().Replace(",", ".")} , NumCostoTotal =  {costoTotal.ToString().Replace(",", ".")} where NumIdTransaccion = {idTransaccion} ";
      return sentence;
    }

    #region Update handler
    public bool Queuing { get; set; }
    /// <summary>
    /// Returns an unstarted loop that polls the queue until Reprocesando is false and the queue is
    /// empty. Each pass takes the lowest-id item, removes it, and starts a history insert or a
    /// script writer, waiting while 5 writers are running.
    /// </summary>
    private Task HandleUpdateQueue()
    {
      Task task = new Task(() =>
      {
        while (Reprocesando || UpdateQueue.Count() > 0)
        {
          if (UpdateQueue.Count() > 0 && !Queuing)
          {
            if (UpdateTasksCounter < 5)
            {
              Queuing = true;
              List<UpdateQueueItem> lst = new List<UpdateQueueItem>();
              lock (UpdateQueue)
              {
                // A copy is taken under the lock, so the search below does not run while the
                // replay is adding items.
                lst = UpdateQueue.ToList();
              }
              if (lst.Count() > 0)
              {
                int nextId = 0;
                try
                {
                  nextId = lst.Select(s => s.Id).DefaultIfEmpty().Min();
                }
                catch { }
                if (nextId > 0)
                {
                  UpdateQueueItem updQueItem = (lst.Where(x => x.Id == nextId).FirstOrDefault());
                  if (updQueItem != null)
                  {
                    List<Merlin_Inv_HistoricoInventario> hist = updQueItem.HistData;
                    string script = updQueItem.Script;
                    lock (UpdateQueue)
                    {
                      UpdateQueue.Remove(updQueItem);
                    }
                    // An item carries either history data or a script. History data takes
                    // precedence, and an empty script is dropped.
                    if (hist != null)
                      StartWriter(SaveHist(hist));
                    else
                    {
                      if (!string.IsNullOrEmpty(script))
                        StartWriter(UpdateMov(script));
                    }
                  }
                }
              }
              Queuing = false;
            }
          }
        }
      });
      return task;
    }
    public int QueueId { get; set; }
    private List<Task> WriterTasks = new List<Task>();

    /// <summary>
    /// Writers are tracked so Reprocesar can wait for all of them after the loop ends.
    /// </summary>
    private void StartWriter(Task writer)
    {
      WriterTasks.Add(writer);
      writer.Start();
    }

    /// <summary>
    /// Same counting pattern as SaveHist, for one batch of cost UPDATE statements executed in a
    /// single call.
    /// </summary>
    private Task UpdateMov(string script)
    {
      UpdateTasksCounter++;
      Task task = new Task(() =>
      {
        using (DapperContext cx = DapperCx.Clone())
        {
          try
          {
            cx.Execute(script);
            Progreso.ActualizarSubTarea((int)SubProcesos.ActualizarCostos, 1);
          }
          finally
          {
            UpdateTasksCounter--;
          }
        }
      });
      return task;
    }


    #endregion

    #region Buffered update

    /// <summary>
    /// Appends the cost update for a movement to the pending script. Once the script holds 200
    /// statements it is queued and a new one is started; whatever remains is queued by Reprocesar
    /// after the loop.
    /// </summary>
    public void ProcesarItemUpdateMov(ReprocesarInventarioMovimiento mov, decimal promedio, bool entradaProduccDescorche = false)
    {
      string UpdateUnitCost = string.Empty;
      UpdateMovItemsCounter++;
      //Asignar costo unitario a movimientos en modulo diario
      SentenciaUpdateMov += GetUpdateTextClausule(mov.Origen, mov.NumIdTransaccion, promedio, (mov.NumCantidad * promedio));
      if (UpdateMovItemsCounter == 200)
      {
        UpdateMovItemsCounter = 0;
        UpdateUnitCost = SentenciaUpdateMov;
        SentenciaUpdateMov = string.Empty;
        AddToupdateQueue(UpdateUnitCost);
      }
    }
    #endregion
  }
}
