/*
 * Contract for a runnable process with a name, a description and parameters. Run and Validate are
 * settable delegates returning Task, so their behavior comes from assignment and the caller awaits
 * them. Load, a validation state and a Refresh action complete it.
 */
using System;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Mantenimiento
{
    public interface IProceso
    {
        string Nombre { get; set; }

        string Descripcion { get; set; }

        AsyncObservableCollection<InfoParametro> Parametros { get; set; }

        void Load();

        Func<Task> Run { get; set; }

        Func<Task> Validate { get; set; }

        EstadoProceso EstadoValidar { get; set; }

        Action Refresh { get; set; }
    }
}
