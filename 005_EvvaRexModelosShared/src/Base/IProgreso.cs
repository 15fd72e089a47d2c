/*
 * Describes an object that reports the progress of long work. It carries a decimal percentage with
 * counters of processed and pending tasks, a description, elapsed and estimated remaining time,
 * and a busy flag. It has a ProgressChanged event and methods to start, advance and finish a run
 * and to show or hide progress messages.
 */
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Base
{
    public interface IProgreso
    {
        decimal Porcentaje { get; set; }
        string Descripcion { get; set; }
        TimeSpan TiempoDeEjecucion { get; set; }
        TimeSpan TiempoRestanteEstimado { get; set; }
        bool Ocupado { get; set; }
        int SubTaskId { get; set; }
        /// <summary>
        /// Subtasks are IProgreso too, so progress can nest to any depth.
        /// </summary>
        ObservableCollection<IProgreso> SubTareas { get; set; }

        bool AutoHandleBussy { get; set; }

        bool ModoContador { get; set; }

        bool MostrarTiempoRestante { get; set; }

        decimal NumeroTareasProcesadas { get; set; }

        decimal NumeroTareasAProcesar { get; set; }

        void IniciarProgreso(decimal count, string description);

        void FinalizarProgreso();

        DateTime FechaInicial { get; set; }

        decimal ActualizarProgreso(string description);

        void MostrarMensajeBarraProgreso(string mensaje);

        void DesactivarMensajeBarraProgreso();

        void DesactivarFormProgreso();

        event EventHandler<ProgressChangedEventArgs> ProgressChanged;
    }
}
