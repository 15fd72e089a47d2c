/*
 * Hosts the label-capture window: after the XAML is loaded, it passes the supplied capture info to
 * its view model. The Ok and Cancel buttons set DialogResult to true or false and close, so a
 * caller using ShowDialog reads the outcome.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.BussinessObjects.Dialogs
{
    /// <summary>
    /// Lógica de interacción para CapturarEtiquetaDialog.xaml
    /// </summary>
    public partial class CapturarEtiquetaDialog : Window
    {
        public CapturarEtiquetaDialog(ICapturarEtiquetaInfo capturarEtiquetaInfo)
        {
            InitializeComponent();
            // The view model comes from the DataContext set by the XAML, so this must run after
            // InitializeComponent. If the DataContext is not a CapturarEtiquetaVM, the capture
            // info is silently not stored.
            CapturarEtiquetaVM vm = this.DataContext as CapturarEtiquetaVM;
            if (vm != null)
            {
                vm.CapturaInfo = capturarEtiquetaInfo;
            }
        }


        private void Button_Click_Ok(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void Button_Click_Cancel(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }

}
