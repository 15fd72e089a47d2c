/*
 * Two EventArgs subclasses, each passing one value to handlers: a clean flag, or the selected item
 * as an untyped object.
 */
using System;

namespace EvvaRex.Modelos.Transaccional
{
    public class MustCleanChangedEventArgs : EventArgs
    {
        public MustCleanChangedEventArgs(bool mustClean)
        {
            MustClean = mustClean;
        }
        public bool MustClean { get; set; }
    }
    public class SelectedItemChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The argument is stored as given, with no null check.
        /// </summary>
        public SelectedItemChangedEventArgs(Object e)
        {
            SelectedItem = e;
        }
        public Object SelectedItem { get; set; }
    }
}
