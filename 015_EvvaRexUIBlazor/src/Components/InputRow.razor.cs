/*
 * Declares only the InputRowPosition enumeration, whose Top and Bottom values give two placements
 * for an input row.
 */
using Radzen.Blazor;
using Radzen;
using EvvaRex.Modelos.Shared.Base;
using Radzen.Blazor.Rendering;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base;
using Radzen;

namespace EvvaRex.UI.Blazor.Components
{
    public enum InputRowPosition
    {
        Top,
        Bottom
    }

}
