/*
 * Only loads its XAML-defined content; the control declares no properties or behaviour of its own.
 */
using EvvaRex.Recursos.Controles.Shared;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Interaction logic for EngineTags.xaml
    /// </summary>
    public partial class EngineTags : UserControl
    {
        public EngineTags()
        {
            InitializeComponent();
        }
    }
}
