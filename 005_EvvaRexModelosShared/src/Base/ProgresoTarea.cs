/*
 * Tracks a task's progress as processed and total step counts and turns them into Porcentaje,
 * raising ProgressChanged with the name of the field that moved. Every OnProgressChanged call
 * first refreshes elapsed time and, when MostrarTiempoRestante is set, the estimated time left.
 * IniciarProgreso sets the counts and FechaInicial, so elapsed time is measured from it;
 * ActualizarProgreso, CalcularProgreso and UpdateProgressCounter then move the counts, and
 * FinalizarProgreso ends the task. A task can hold subtasks in SubTareas, each adding one step to
 * the parent total and advanced through ActualizarProgreso(subTarea) or ActualizarSubTarea.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.Shared.Base
{
    public class ProgresoTarea : BaseModel, IProgreso
    {
        public ProgresoTarea()
        {
            Porcentaje = 0;
            Ocupado = false;
            // The task listens to its own PropertyChanged so that a change of Ocupado also reaches
            // ProgressChanged listeners.
            PropertyChanged += ProgresoTarea_PropertyChanged;
        }

        /// <summary>
        /// A task already started: tareasAProcesar steps, shown as "titulo: descripcion".
        /// </summary>
        public ProgresoTarea(string titulo, string descripcion, decimal tareasAProcesar) : this()
        {
            // this() runs first, so the handler is already attached when IniciarProgreso changes
            // Ocupado.
            IniciarProgreso(tareasAProcesar, 0, $"{titulo}: {descripcion}");
        }

        /// <summary>
        /// When false, CalcularPorcentaje never clears Ocupado at 0 or 100 percent; subtasks from
        /// AddSubTask are created with it false.
        /// </summary>
        public bool AutoHandleBussy { get; set; } = true;
        private void ProgresoTarea_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Ocupado))
            {
                OnProgressChanged(Porcentaje, nameof(Ocupado));
            }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public bool RealTimeMode { get; set; }

        private decimal _Porcentaje;
        public decimal Porcentaje
        {
            get { return _Porcentaje; }
            set
            {
                // ProgressChanged is raised only when SetProperty returns true.
                if (SetProperty(ref _Porcentaje, value, nameof(Porcentaje)))
                {
                    OnProgressChanged(value, nameof(Porcentaje));
                }
            }
        }

        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { SetProperty(ref _Descripcion, value); }
        }

        private TimeSpan _TiempoDeEjecucion;
        public TimeSpan TiempoDeEjecucion
        {
            get { return _TiempoDeEjecucion; }
            set { SetProperty(ref _TiempoDeEjecucion, value); }
        }

        private TimeSpan _TiempoRestanteEstimado;
        public TimeSpan TiempoRestanteEstimado
        {
            get { return _TiempoRestanteEstimado; }
            set { SetProperty(ref _TiempoRestanteEstimado, value); }
        }

        private ObservableCollection<IProgreso> _SubTareas;
        public ObservableCollection<IProgreso> SubTareas
        {
            get { return _SubTareas; }
            set { SetProperty(ref _SubTareas, value); }
        }

        /// <summary>
        /// Counts subtasks created by AddSubTask to give each its id: 1, 2, 3 and so on.
        /// </summary>
        private int TaskCounter { get; set; }
        private bool _ModoContador;
        public bool ModoContador
        {
            get { return _ModoContador; }
            set { SetProperty(ref _ModoContador, value); }
        }
        private bool _MostrarTiempoRestante;
        public bool MostrarTiempoRestante
        {
            get { return _MostrarTiempoRestante; }
            set { SetProperty(ref _MostrarTiempoRestante, value); }
        }

        private decimal _NumeroTareasAProcesar;
        public decimal NumeroTareasAProcesar
        {
            get { return _NumeroTareasAProcesar; }
            set { SetProperty(ref _NumeroTareasAProcesar, value); }
        }

        private decimal _NumeroTareasProcesadas;
        public decimal NumeroTareasProcesadas
        {
            get { return _NumeroTareasProcesadas; }
            set { SetProperty(ref _NumeroTareasProcesadas, value); }
        }

        private DateTime _FechaInicial;
        public DateTime FechaInicial
        {
            get { return _FechaInicial; }
            set { SetProperty(ref _FechaInicial, value); }
        }

        private int _SubTaskId;
        public int SubTaskId
        {
            get { return _SubTaskId; }
            set { SetProperty(ref _SubTaskId, value); }
        }

        private TimeSpan _UltimoTiempoEjecucion;
        public TimeSpan UltimoTiempoEjecucion
        {
            get { return _UltimoTiempoEjecucion; }
            set { SetProperty(ref _UltimoTiempoEjecucion, value); }
        }

        protected virtual void OnProgressChanged(decimal progress, string fieldName)
        {
            // CalcularTiempo builds the update and it runs at once, so listeners see times
            // measured up to this call.
            CalcularTiempo().Invoke();
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(progress, fieldName));
        }

        public void IniciarProgreso(decimal tareasAProcesar)
        {
            IniciarProgreso(tareasAProcesar, 0, "");
        }

        public void IniciarProgreso(decimal tareasAProcesar, string descripcion)
        {
            IniciarProgreso(tareasAProcesar, 0, descripcion);
        }

        public void IniciarProgreso(string descripcion)
        {
            // Without counts, the bar starts at 5 of 10, that is 50 percent.
            IniciarProgreso(10, 5, descripcion);
        }

        public void IniciarProgreso(decimal tareasAProcesar, decimal tareasProcesadas = 0, string descripcion = "")
        {
            // When nothing is processed yet both counts gain one, so the bar starts above zero: 4
            // steps become 1 of 5, 20 percent. With a processed count, e.g. 3 of 10, the counts
            // are kept as given.
            NumeroTareasAProcesar = tareasAProcesar + (tareasProcesadas == 0 ? 1 : 0);
            NumeroTareasProcesadas = tareasProcesadas + (tareasProcesadas == 0 ? 1 : 0);

            CalcularPorcentaje();
            // Set after CalcularPorcentaje, so the task is busy even when the start lands on 0 or
            // 100 percent and CalcularPorcentaje cleared Ocupado.
            Ocupado = true;
            FechaInicial = DateTime.Now;
            Descripcion = descripcion ?? "";
            OnProgressChanged(Porcentaje, nameof(NumeroTareasAProcesar));
            if (tareasProcesadas > 0)
            {
                OnProgressChanged(Porcentaje, nameof(NumeroTareasProcesadas));
            }
        }

        public void FinalizarProgreso()
        {
            // Porcentaje is not recomputed here, so the event carries the value from the last
            // CalcularPorcentaje.
            NumeroTareasProcesadas = NumeroTareasAProcesar;
            Ocupado = false;
            OnProgressChanged(Porcentaje, nameof(Ocupado));
        }

        public decimal ActualizarProgreso(string caption)
        {
            return ActualizarProgreso(0, caption);
        }

        public decimal ActualizarProgreso(decimal tareasProcesadas = 0, string caption = null)
        {
            // In counter mode the total pulls ten steps further ahead of the processed count on
            // every call: 10 of 20 plus 5 gives 15 of 35, about 42.9 percent, so the bar keeps
            // below 100.
            if (ModoContador)
            {
                NumeroTareasAProcesar += tareasProcesadas + 10m;
                NumeroTareasProcesadas += tareasProcesadas;
            }
            else
            {
                // A zero or negative count advances one step: 1 of 5 becomes 2 of 5, 40 percent.
                if (tareasProcesadas > 0)
                    NumeroTareasProcesadas += tareasProcesadas;
                else
                    NumeroTareasProcesadas += 1;
            }

            CalcularPorcentaje();

            // A Descripcion event is raised only when a caption is given and differs from the
            // current one; the NumeroTareasProcesadas event follows every time.
            if (caption != null && caption != Descripcion)
            {
                Descripcion = caption;
                OnProgressChanged(Porcentaje, nameof(Descripcion));
            }
            OnProgressChanged(Porcentaje, nameof(NumeroTareasProcesadas));
            return Porcentaje;
        }

        /// <summary>Adds steps to the total once their number is known (e.g. the pages of a long job).</summary>
        public void IncrementarTotal(decimal tareas)
        {
            NumeroTareasAProcesar += tareas;
            CalcularPorcentaje();
            OnProgressChanged(Porcentaje, nameof(NumeroTareasAProcesar));
        }

        public decimal IncrementarProgreso(decimal tareasProcesadas) => ActualizarProgreso(tareasProcesadas);

        public ProgresoTarea AddSubTask(string taskName, int taskId, int steps)
        {
            // Replaces the counter-based id with taskId; ActualizarSubTarea takes the first
            // subtask with a matching id, so an earlier subtask shadows a later one with the same
            // id.
            var sub = AddSubTask(taskName, steps);
            sub.SubTaskId = taskId;
            return sub;
        }

        public ProgresoTarea AddSubTask(string taskName, int steps)
        {
            if (SubTareas == null)
                SubTareas = new AsyncObservableCollection<IProgreso>();
            TaskCounter++;
            var subTaskId = TaskCounter;
            var task = new ProgresoTarea() { SubTaskId = subTaskId, AutoHandleBussy = false };
            SubTareas.Add(task);
            task.Descripcion = taskName;
            // Each subtask adds one step to the parent total, which ActualizarProgreso(subTarea)
            // counts when the subtask completes; the parent's Porcentaje is not recomputed here.
            NumeroTareasAProcesar += 1;
            // The subtask starts at 1 of steps + 1 because of IniciarProgreso's shift: 4 steps
            // give 20 percent.
            task.IniciarProgreso(steps, 0, taskName);
            return task;
        }

        /// <summary>
        /// ActualizarProcesado has the same value as Igualar.
        /// </summary>
        public enum ModoActualizarSubtarea { Sumar,Igualar, ActualizarProcesado = Igualar }
        public void ActualizarSubTarea(int id, decimal stepsRuned, decimal totalSteps = 0, ModoActualizarSubtarea modoActualizar = ModoActualizarSubtarea.Sumar)
        {
            // Needs SubTareas to exist, which AddSubTask ensures; an unknown id changes no
            // subtask, but the parent is still re-averaged.
            if (SubTareas.Count > 0)
            {
                // A matching entry that is not a ProgresoTarea makes this cast throw.
                var sub = (ProgresoTarea)SubTareas.Where(x => x.SubTaskId== id).FirstOrDefault();

                if (sub!=null)
                {
                    if (totalSteps > 0)
                        sub.NumeroTareasAProcesar = totalSteps;

                    if (modoActualizar == ModoActualizarSubtarea.Sumar)
                        sub.NumeroTareasProcesadas += stepsRuned;
                    else
                        sub.NumeroTareasProcesadas = stepsRuned;
                }

                // The parent takes the plain mean of every subtask's Porcentaje, so 40 and 80 give
                // 60 whatever their step counts.
                Porcentaje = SubTareas.Average(x =>x.Porcentaje);
            }
        }

        /// <summary>
        /// Counts one parent step when this update completes the subtask. With no count, that is
        /// when the subtask sits one short of its total; otherwise, when the count brings it to its
        /// total. Returns the parent Porcentaje as it stands.
        /// </summary>
        public decimal ActualizarProgreso(ProgresoTarea subTarea, decimal tareasProcesadas = 0, string caption = null)
        {
            // With SubTareas null nothing happens, not even the subtask's own update.
            if (SubTareas != null)
            {
                if (tareasProcesadas == 0)
                {
                    // The check uses the subtask's counts before its own update below: at 4 of 5 a
                    // plain step completes it and the parent gains one.
                    if (subTarea.NumeroTareasProcesadas == subTarea.NumeroTareasAProcesar - 1)
                        NumeroTareasProcesadas += 1;
                }
                else
                {
                    if (subTarea.NumeroTareasProcesadas + tareasProcesadas == subTarea.NumeroTareasAProcesar)
                        NumeroTareasProcesadas += 1;
                }
                subTarea.ActualizarProgreso(tareasProcesadas, caption);
            }

            return Porcentaje;
        }

        private Action CalcularTiempo()
        {
            return (() =>
            {
                var ahora = DateTime.Now;
                // Elapsed time is measured from FechaInicial; UltimoTiempoEjecucion gets the same
                // value as TiempoDeEjecucion.
                TiempoDeEjecucion = ahora - FechaInicial;
                UltimoTiempoEjecucion = ahora - FechaInicial;
                if (MostrarTiempoRestante)
                    EstimarTiempoRestante();
            });

        }

        private void EstimarTiempoRestante()
        {
            // The value is in TimeSpan ticks, and 10,000,000 ticks make one second, so with
            // nothing processed the estimate is one second.
            var tiempoMillisegundos = 10000000L;

            var numTareasProcesadas = NumeroTareasProcesadas;

            if (numTareasProcesadas > 0)
            {
                var tiempoEjecucionSegundos = (decimal)TiempoDeEjecucion.TotalSeconds;
                var numTareasRestantes = NumeroTareasAProcesar - numTareasProcesadas;

                // Seconds per processed step times steps left, truncated and plus one second: 30 s
                // over 3 of 10 gives 10 × 7 = 70, so 71 s.
                decimal tiempoMillissegundosDecimal = (tiempoEjecucionSegundos / numTareasProcesadas) * numTareasRestantes;
                tiempoMillisegundos = (((long)tiempoMillissegundosDecimal) + 1) * 10000000L;
            }

            TiempoRestanteEstimado = new TimeSpan(tiempoMillisegundos);
        }

        private void CalcularPorcentaje()
        {
            // A zero total gives 0 percent instead of dividing by zero.
            if (NumeroTareasAProcesar == 0)
                Porcentaje = 0;
            else
            {
                Porcentaje = (NumeroTareasProcesadas / NumeroTareasAProcesar) * 100;
            }

            // At or beyond 0 or 100 the task stops being busy only if AutoHandleBussy is set;
            // anything in between always marks it busy.
            if ((Porcentaje <= 0 | Porcentaje >= 100) )
            {
                if (AutoHandleBussy)
                    Ocupado = false;
            }
            else
                Ocupado = true;
        }

        /// <summary>
        /// Shows a message on the progress bar without moving it.
        /// </summary>
        public void MostrarMensajeBarraProgreso(string mensaje)
        {
            // A null message is shown as empty text.
            Descripcion = mensaje ?? "";
            OnProgressChanged(Porcentaje, nameof(Descripcion));
        }

        public void DesactivarMensajeBarraProgreso() => MostrarMensajeBarraProgreso("");

        /// <summary>
        /// Takes the progress display away: the task is no longer busy.
        /// </summary>
        public void DesactivarFormProgreso() => Ocupado = false;

        /// <summary>
        /// Sets both counters at once: procesadas of total.
        /// </summary>
        public void CalcularProgreso(decimal procesadas, decimal total)
        {
            // A zero total gives 0 percent through CalcularPorcentaje.
            NumeroTareasAProcesar = total;
            NumeroTareasProcesadas = procesadas;
            CalcularPorcentaje();
            OnProgressChanged(Porcentaje, nameof(NumeroTareasProcesadas));
        }

        /// <summary>
        /// IncreaseValue and ClearStatus are other names for IncrementarTotal and
        /// DesactivarMensajeBarraProgreso.
        /// </summary>
        public void IncreaseValue(decimal tareas) => IncrementarTotal(tareas);

        public void ClearStatus() => DesactivarMensajeBarraProgreso();

        /// <summary>
        /// With Steps above zero, UpdateProgressCounter moves the bar only every Steps items.
        /// </summary>
        public int Steps { get; set; }

        public void UpdateProgressCounter(decimal procesadas)
        {
            // With Steps 50, 100 moves the bar and 120 returns with nothing changed; the decimal
            // remainder also skips values such as 100.5.
            if (Steps > 0 && procesadas % Steps != 0) return;
            NumeroTareasProcesadas = procesadas;
            CalcularPorcentaje();
            OnProgressChanged(Porcentaje, nameof(NumeroTareasProcesadas));
        }
    }
}
