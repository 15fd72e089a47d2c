/*
 * Event data that carries the new decimal progress value to progress-changed handlers.
 */
using System;

namespace EvvaRex.Modelos.Transaccional {
    public class ProgresoChangedEventArgs
        : EventArgs {

        public ProgresoChangedEventArgs(decimal e) {
            NewProgress = e;
        }

        public decimal NewProgress { get; set; }

    }
}
