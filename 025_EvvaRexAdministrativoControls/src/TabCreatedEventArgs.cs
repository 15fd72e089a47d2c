using System;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Arguments of TabCreatedHandler: the tab that the tabs handler has just added.
    /// </summary>
    public class TabCreatedEventArgs : EventArgs
    {
        public TabCreatedEventArgs(TabItem tab)
        {
            Tab = tab;
        }

        public TabItem Tab { get; }
    }
}
