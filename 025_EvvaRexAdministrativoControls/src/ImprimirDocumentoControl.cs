/*
 * Windows Forms user control that only runs its designer InitializeComponent setup.
 */
using System.Windows.Forms;

namespace EvvaRex.Administrativo.Controls
{
    public partial class ImprimirDocumentoControl : UserControl
    {
        public ImprimirDocumentoControl()
        {
            InitializeComponent();


        }
    }
}
