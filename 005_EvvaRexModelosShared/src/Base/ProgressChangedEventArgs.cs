/*
 * Carries a progress value and the name of the property that changed. The one-argument constructor
 * names Porcentaje, and Progress cannot change after construction.
 */
using System;

namespace EvvaRex.Modelos.Shared.Base
{
    public class ProgressChangedEventArgs : EventArgs
    {
        public ProgressChangedEventArgs(decimal progress)
        {
            Progress = progress;
            PropertyName = "Porcentaje";
        }

        public ProgressChangedEventArgs(decimal progress, string propertyName)
        {
            Progress = progress;
            PropertyName = propertyName;
        }

        public decimal Progress { get; }
        public string PropertyName { get; set; }
    }
}
