using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace EvvaRex.Infraestructure
{
    /// <summary>
    /// A DispatcherTimer that runs an asynchronous TickTask on each tick; when IsReentrant is false a tick
    /// that comes while the previous TickTask is still running is skipped.
    /// </summary>
    public class SmartDispatcherTimer : DispatcherTimer
    {
        bool running;

        public SmartDispatcherTimer()
        {
            Tick += async (s, e) => await RunTickAsync();
        }

        public bool IsReentrant { get; set; } = true;

        public Func<Task> TickTask { get; set; }

        public async Task RunTickAsync()
        {
            if (TickTask == null || (!IsReentrant && running)) return;
            running = true;
            try
            {
                await TickTask();
            }
            finally
            {
                running = false;
            }
        }
    }
}
