/*
 * Event arguments carrying one Mostrar flag, set at construction and still writable afterwards
 * through its public setter.
 */
using System;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class MostrarColumnaMonedaTransChangedEventArgs : EventArgs
    {
        public MostrarColumnaMonedaTransChangedEventArgs(bool mostrar)
        {
            Mostrar = mostrar;
        }

        public bool Mostrar { get; set; }
    }
}
