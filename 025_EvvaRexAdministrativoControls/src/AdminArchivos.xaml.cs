/*
 * Code-behind for a user control; its constructor only builds the XAML-defined content, and it
 * holds no state or logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Helpers;
using EvvaRex.Administrativo.BO.ViewModel;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Interaction logic for adminarchivos.xaml
    /// </summary>
    public partial class AdminArchivos : UserControl
    {
        public AdminArchivos()
        {
            InitializeComponent();

        }
       
    }
    
}
