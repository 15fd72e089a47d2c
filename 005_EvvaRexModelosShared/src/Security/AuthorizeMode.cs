/*
 * Authorization modes; only Silent and Assisted carry Description text, and NoThrow is an alias
 * with Silent's value 0.
 */
using System.ComponentModel;

namespace EvvaRex.Modelos.Shared.Security
{
    public enum AuthorizeMode
    {
        [Description("Avoids supervision request")]
        Silent,
        [Description("Supervision request mandatory")]
        Assisted,
        // members the document engine (EngineFuncs) uses
        RaiseException,
        AsUser = 3,
        Normal = 4,
        Or = 5,
        Simple = 6,
        Standard = 7,
        NoThrow = Silent,
        Block = 8,
        NotifyError = 9,
    }
}
