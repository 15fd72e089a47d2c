using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Security;

namespace EvvaRex.Modelos.Shared.Validation
{
    /// <summary>
    /// Outcome of running a validation task on the server: the id of the task it scheduled and the
    /// authorization tickets of the document it was run for.
    /// </summary>
    public class ValidationTaskRunResult
    {
        public List<AuthorizeRequest> Tickets { get; set; }
        public int? ScheduledTaskId { get; set; }
    }
}
