/*
 * Same shape as DocAnuladoInfo but derives from BaseModel; its auto-properties skip SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Pos
{
    public class LoadedDocInfo : BaseModel
    {
        public string IdDocumento { get; set; }

        public string Detail { get; set; }
    }
}
