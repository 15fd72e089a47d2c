/*
 * Contract for an image-editing surface holding an image, a text, a list of paint tools, the
 * selected tool and a list of Graphics changes.
 */
using System.Collections.Generic;
using System.Drawing;

namespace EvvaRex.Recursos.Controles.Shared
{
    public interface IImageTools
    {
        Image Image { get; set; }
        string Text { get; set; }
        PaintTool SelectedTool { get; set; }
        List<Graphics> Changes { get; set; }
        List<PaintTool> Tools { get; set; }
    }
}
