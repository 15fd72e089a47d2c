namespace EvvaRex.BussinessObjects
{
    public static partial class Funcs
    {
        /// <summary>The current date and time of this machine.</summary>
        public static DateTime Now => DateTime.Now;

        /// <summary>A task that is already complete, for callbacks that have nothing to do.</summary>
        public static Task Empty => Task.CompletedTask;
    }
}
