using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// The item tool tip of a document screen (DocumentsViewerControl's CtrItemToolTip); CallerGuid names that screen.
    /// </summary>
    public class ToolTipItemVM : BaseModel
    {
        private string _CallerGuid;

        public string CallerGuid { get => _CallerGuid; set => SetProperty(ref _CallerGuid, value); }
    }
}
