using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// The lots editor of a document line (DocumentsDetail's EditorLotes); its DataContext is the lots capture.
    /// </summary>
    public partial class LotesInventarioControlView : UserControl
    {
        public LotesInventarioControlView()
        {
            InitializeComponent();
        }
    }
}
