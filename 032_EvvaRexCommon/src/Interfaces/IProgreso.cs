/*
 * Progress state for a task: percentage, description, execution time, busy flag and counters.
 * SubTareas holds nested IProgreso instances, so progress can form a tree.
 */
using System.Collections.ObjectModel;

namespace EvvaRex.Common.Interfaces
{
    public interface IProgreso
    {
        decimal Porcentaje { get; set; }
        string Descripcion { get; set; }
        System.TimeSpan TiempoDeEjecucion { get; set; }
        bool Ocupado { get; set; }
        int SubTaskId { get; set; }
        ObservableCollection<IProgreso> SubTareas { get; set; }
        bool AutoHandleBussy { get; set; }
        bool ModoContador { get; set; }
        bool MostrarTiempoRestante { get; set; }
        decimal NumeroTareasProcesadas { get; set; }
    }
}
