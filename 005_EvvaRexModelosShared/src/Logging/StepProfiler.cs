using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Serilog;

namespace EvvaRex.Modelos.Shared.Logging
{
    /// <summary>
    /// Mide el tiempo de los pasos (anidados) de un proceso. Cada paso se identifica con un id; al
    /// completarlo su duracion se escribe en el log (Debug) y WriteStepProfilingReport escribe el
    /// arbol de pasos terminados y los descarta.
    /// </summary>
    public static class StepProfiler
    {
        class StepInfo
        {
            public string Id, ParentId, Name;
            public ILogger Logger;
            public Stopwatch Watch = Stopwatch.StartNew();
        }

        static readonly ConcurrentDictionary<string, StepInfo> Steps = new ConcurrentDictionary<string, StepInfo>();
        // Paso abierto del flujo actual: los ChildStep sin padre explicito cuelgan de el.
        static readonly AsyncLocal<string> Current = new AsyncLocal<string>();

        static string Start(ILogger logger, string parentId, string name)
        {
            var step = new StepInfo { Id = Guid.NewGuid().ToString("N"), ParentId = parentId, Name = name, Logger = logger };
            Steps[step.Id] = step;
            Current.Value = step.Id;
            return step.Id;
        }

        /// <summary>Inicia un paso raiz.</summary>
        public static string Step(ILogger logger, string name) => Start(logger, null, name);

        /// <summary>Inicia un paso hijo del paso abierto del flujo actual, o uno raiz con AsNewParent/Thread.</summary>
        public static string ChildStep(this ILogger logger, string name, ChildMode mode = ChildMode.AsChild)
            => Start(logger, mode == ChildMode.AsNewParent ? null : Current.Value, name);

        /// <summary>Inicia un paso hijo del paso indicado (raiz si no hay padre).</summary>
        public static ProfilerStep ChildStep(this ILogger logger, string parentId, string name, ChildMode mode = ChildMode.AsChild)
            => new ProfilerStep(Start(logger, parentId, name));

        /// <summary>Inicia un paso hijo de parentId; sin padre no mide nada y devuelve null.</summary>
        public static string GetChild(string parentId, string name)
            => parentId != null && Steps.TryGetValue(parentId, out var parent) ? Start(parent.Logger, parentId, name) : null;

        /// <summary>Termina el paso y escribe su duracion; un id nulo o ya terminado no hace nada.</summary>
        public static void CompleteStep(this string stepId)
        {
            if (stepId == null || !Steps.TryGetValue(stepId, out var step) || !step.Watch.IsRunning) return;
            step.Watch.Stop();
            step.Logger?.Debug("{Step}: {Elapsed} ms", step.Name, step.Watch.ElapsedMilliseconds);
            if (Current.Value == stepId) Current.Value = step.ParentId;
        }

        /// <summary>
        /// Escribe el arbol de los pasos raiz ya terminados, con la duracion de cada paso, y los descarta.
        /// </summary>
        public static void WriteStepProfilingReport(ILogger logger, string title)
        {
            var done = Steps.Values.Where(s => s.ParentId == null && !s.Watch.IsRunning).ToList();
            foreach (var root in done)
                Write(logger, title, root, 0);
        }

        static void Write(ILogger logger, string title, StepInfo step, int depth)
        {
            logger?.Information("{Title} {Indent}{Step}: {Elapsed} ms{Running}", title, new string(' ', depth * 2), step.Name,
                step.Watch.ElapsedMilliseconds, step.Watch.IsRunning ? " (sin terminar)" : "");
            Steps.TryRemove(step.Id, out _);
            foreach (var child in Steps.Values.Where(s => s.ParentId == step.Id).ToList())
                Write(logger, title, child, depth + 1);
        }
    }

    /// <summary>Paso iniciado con un padre explicito.</summary>
    public class ProfilerStep
    {
        public ProfilerStep(string id) { Id = id; }
        public string Id { get; }
        public void CompleteStep() => StepProfiler.CompleteStep(Id);
    }
}
