/*
 * Main window whose layout comes from the XAML loaded in its constructor.
 */
using System.Windows;

namespace EvvaRex.Administrativo.Controls {
	public partial class MainWindow : Window {
		public MainWindow() {

			InitializeComponent();
		}
	}
}
