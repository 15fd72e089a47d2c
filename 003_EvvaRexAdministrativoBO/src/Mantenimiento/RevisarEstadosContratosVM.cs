/*
 * Rebuilds the state flags, dates and addresses of one party's contracts by replaying their
 * service events in date order, then writes the results to Merlin_Contratos. ProgramarCambios
 * returns an unstarted task that loads the contracts' current info and all their events. It then
 * creates one unstarted task per contract and runs them through RunTasks in batches of four,
 * waiting on each batch. Each contract task resets the contract with InicializarEstadoContrato,
 * applies its events with AplicarEstado and updates the chosen columns through its own cloned
 * context.
 */
using Dapper;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.ServiciosPublicosBO;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Administrativo.BO.Mantenimiento
{
  public class RevisarEstadosContratosVM: EvvaRexViewModelBase
  {
    public RevisarEstadosContratosVM()
    {
      Init(Cx.Default());
    }

    public RevisarEstadosContratosVM(DapperContext context)
    {
      Init(context);
    }

    private void Init(DapperContext context)
    {
      Context = context;
      // Loaded once here; AplicarEstado looks up the contract's type in this list with First,
      // which throws if the type is absent.
      TiposDeContratos = EspFuncs.GetTipoAsociado(Context);
      DelegateCommands();
      PropertyChanged += RevisarEstadosContratosVM_PropertyChanged;
    }

    public async Task Init(string[] parms)
    {

    }

    /// <summary>
    /// Any property change re-queries the command's CanExecute.
    /// </summary>
    private void RevisarEstadosContratosVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      RefreshCommands();
    }

    public List<Merlin_TipoAsociado> TiposDeContratos { get; set; }

    private DapperContext Context { get; set; }

    private ObservableCollection<ContratosInfoEstado> _ContratosOriginales;
    public ObservableCollection<ContratosInfoEstado> ContratosOriginales
    {
      get { return _ContratosOriginales; }
      set { SetProperty(ref _ContratosOriginales, value); }
    }

    public List<Merlin_Contratos> ContratosCambios { get; set; }

    public Boolean Procesando { get; set; }

    public List<InfoEventoESP> Eventos { get; set; }

    #region "Revisar Estados Command"

    private void DelegateCommands()
    {
      RevisarEstadosCommand = new DelegateCommandBase(ExecuteRevisarEstados, CanExecuteRevisarEstados);
    }

    private void RefreshCommands()
    {
      RevisarEstadosCommand.RaiseCanExecuteChanged();
    }

    public DelegateCommandBase RevisarEstadosCommand { get; set; }

    public Boolean CanExecuteRevisarEstados(object p)
    {
      return true;
    }

    public void ExecuteRevisarEstados(object p)
    {
      throw new NotImplementedException("RevisarEstadosCommand");
    }

    #endregion

    /// <summary>
    /// The task is built with new Task, so nothing runs until the caller starts it.
    /// </summary>
    public Task ProgramarCambios(decimal idTercero)
    {
      Task processTask = new Task(() =>
      {
        // Obtener información de estado actual de contratos y contratos con sus eventos - Una carga de tabla y ordenamiento
        ContratosOriginales = new ObservableCollection<ContratosInfoEstado>(ESPRepository.GetInfoContratoRevisarEstadosAsync(idTercero, Context));
        Eventos = ESPRepository.GetEventosAsync(idTercero, Context);
        // Only contracts that have at least one event are processed; each id appears once.
        List<decimal> lstContratos = Eventos.Select(s => s.NumIdContrato).Distinct().ToList();
        List<Task> tasks = new List<Task>();
        foreach( decimal idContrato in lstContratos)
        {
          Task task = ProcesarUnContrato(idContrato);
          tasks.Add(task);
          // Example: ten contracts give batches of 4 and 4 here and a final batch of 2 at the next
          // step; RunTasks returns an empty list, so the count starts over.
          if (tasks.Count == 4)
            tasks = RunTasks(tasks);
        } // Fin recorriendo todos los contratos
        // Runs the leftover batch; with an empty list WaitAll returns at once.
        tasks = RunTasks(tasks);
      }); // Fin proceso en un task
      return processTask;
    } // Fin metodo ProgramarCambios

    private List<Task> RunTasks(List<Task> tasks)
    {
      foreach(Task task in tasks)
      {
        // Start throws if a task was already started, so every task passed here must be fresh.
        task.Start();
      } // Fin recorriendo todos los eventos de los contratos
      // Blocks until the whole batch ends; a failure in any task surfaces here as an
      // AggregateException.
      Task.WaitAll(tasks.ToArray());
      tasks = new List<Task>();
      return tasks;
    }

    private Task ProcesarUnContrato(decimal idContrato)
    {
      Task processTask = new Task(() =>
      {
        // Ordering by date, then service id, makes later events overwrite the state set by earlier
        // ones.
        List<InfoEventoESP> eventosOrdenados = Eventos.Where(x => x.NumIdContrato == idContrato).OrderBy(o => o.DatFechaEfectuado).ThenBy(o => o.NumIdServicio).ToList();
        ContratosInfoEstado infoContrato = ContratosOriginales.Where(x => x.NumIdContrato == idContrato).FirstOrDefault();
        // A contract with events but no loaded info is skipped and not written.
        if (infoContrato is null)
          return;
        InicializarEstadoContrato(infoContrato);
        foreach (InfoEventoESP evento in eventosOrdenados)
        {
          if(infoContrato is not null)
          {
            AplicarEstado(infoContrato, evento);
          }
        } // Fin recorriendo todos los eventos del contrato
        // Each concurrently running task uses and disposes its own clone of the context.
        using (DapperContext cln = Cx.Clone(Context))
        {
          // Only the listed members are written, mapped to the Merlin_Contratos type.
          cln.Update<ContratosInfoEstado>(infoContrato, infoContrato.GetMemberNames(g => new { 
            g.BitEstadoContrato, 
            g.BitEstadoInstalacion, 
            g.BitEstadoSuspendido, 
            g.BitEstadoTerminado, 
            g.FechaRetiro, 
            g.DatFechaInstalacion, 
            g.StrDireccion,
            g.StrDireccionFacturacion})
            ,null, typeof(Merlin_Contratos));
        } // Fin usando clon
      });
      return processTask;
    }

    private void AplicarEstado(ContratosInfoEstado infoContrato, InfoEventoESP evento)
    {
      // Events with no effective date change nothing.
      if (evento.DatFechaEfectuado.HasValue)
      {
        if (evento.BitConexion && !evento.BitReconexion)
        {
          Merlin_TipoAsociado tipoAsociado = TiposDeContratos.Where(x => x.IntTipoAsociado == infoContrato.IntTipoAsociado).First();
          if(tipoAsociado.MesesGratis>0)
          {
          
          }
        }
        if (evento.BitConexion)
        {
          // A connection takes its installation and contract state from the event's service state,
          // clears terminated and suspended, and records the installation date.
          infoContrato.BitEstadoInstalacion = evento.BitEstadoServicio;
          infoContrato.BitEstadoContrato = evento.BitEstadoServicio;
          infoContrato.BitEstadoTerminado = false;
          infoContrato.BitEstadoSuspendido = false;
          infoContrato.DatFechaInstalacion = evento.DatFechaEfectuado;
        }
        if (evento.BitDesconexion)
        {
          // A disconnection at the customer's request ends the contract; any other disconnection
          // only suspends it.
          if (evento.BitBajoSolicitud)
            infoContrato.BitEstadoContrato = false;
          else
            infoContrato.BitEstadoSuspendido = true;
        }
        // The checks are independent, so one event with several flags applies them all in this
        // order; with reconnection and termination both set, the contract ends suspended, inactive
        // and terminated.
        if (evento.BitReconexion)
        {
          infoContrato.BitEstadoSuspendido = false;
          infoContrato.BitEstadoContrato = true;
        }
        if (evento.BitEsTerminado)
        {
          infoContrato.BitEstadoSuspendido = true;
          infoContrato.BitEstadoContrato = false;
          infoContrato.BitEstadoTerminado = true;
          infoContrato.FechaRetiro = evento.DatFechaEfectuado;
          infoContrato.TerceroInactivo = true;
        }
        if (evento.BitCambioDireccion)
        {
          // Both addresses are replaced by the event's values, even when those are null.
          infoContrato.StrDireccion = evento.StrNuevaDireccionServicio;
          infoContrato.StrDireccionFacturacion = evento.StrNuevaDireccionFacturacion;
        }
      }
    }

    private void InicializarEstadoContrato(ContratosInfoEstado infoContrato)
    {
      // BitEstadoInstalacion is not reset here, so it keeps its loaded value until a connection
      // event sets it.
      infoContrato.BitEstadoSuspendido = false;
      infoContrato.BitEstadoContrato = false;
      infoContrato.BitEstadoTerminado = false;
      infoContrato.FechaRetiro = null;
      infoContrato.DatFechaInstalacion = null;
      infoContrato.TerceroInactivo = false;
    }

  } // Fin clase RevisarEstadosContratosVM
}
