namespace EvvaRex.Modelos.Shared.Logging
{/// <summary>
/// Indica como obtener un LogContext
/// NewParent puede servir para una tarea a ejecutar que se va a procesar en el tiempo
/// si ya se ha operado un logcontext entonces quiere decir que ya está iniciado y que ahora se empezará
/// a usar uno nuevo, y se limpia.
/// </summary>
    public enum ChildMode
    {
       /// <summary>
       /// AsChild is zero and is the default mode.
       /// </summary>
       AsChild,
       AsNewParent,
       // Names the engine gives the two modes: a step inside the current flow, and the root of work
       // that goes on in the background.
       Inline = AsChild,
       Thread = AsNewParent
    }
}
