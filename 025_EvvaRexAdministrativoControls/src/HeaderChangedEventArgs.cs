/*
 * Event data that carries a header object, the PropiedadQueCambia value that changed, and a
 * decimal id for that property.
 */
using System;

namespace EvvaRex.Administrativo.Controls
{
    public class HeaderChangedEventArgs : EventArgs
    {
        public HeaderChangedEventArgs(object e, PropiedadQueCambia pName, decimal PropId)
        {
            Header = e;
            Property = pName;
            PropertyId = PropId;
        }

        public object Header { get; set; }
        public PropiedadQueCambia Property { get; set; }
        public decimal PropertyId { get; set; }
    }
}
