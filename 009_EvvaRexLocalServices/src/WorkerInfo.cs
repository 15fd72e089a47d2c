using System;

namespace EvvaRex.LocalServices;

/// <summary>
/// A worker task that WorkersFuncs has taken from Merlin_Tasks ("WorkerName;key,parm,..."), held until it runs.
/// </summary>
public class WorkerInfo
{
    /// <summary>Merlin_Tasks.TaskId: the row deleted once the worker is done.</summary>
    public decimal Id { get; set; }

    /// <summary>Merlin_Tasks.UniqueId.</summary>
    public string TaskId { get; set; }

    public string TaskName { get; set; }

    public string TaskInfo { get; set; }

    public string[] TaskParms { get; set; }

    public string Key { get; set; }

    public DateTime ProgramDate { get; set; }

    public string CustomerId { get; set; }
}
