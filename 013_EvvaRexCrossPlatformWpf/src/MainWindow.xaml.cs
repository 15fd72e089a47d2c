/*
 * Code-behind for the main WPF window; it adds no behavior beyond loading its markup.
 */
using EvvaRex.BussinessObjects.Dialogs;
using EvvaRex.Common.Proccess;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.CrossPlatform;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.CrossPlatform.Wpf
{
    public partial class MainWindow : System.Windows.Window
    {
        
        public MainWindow()
        {
            // Builds the XAML-defined content and named elements, so it must run before any of
            // them is used.
            InitializeComponent();
        }
    }
}
