/*
 * Entry point: creates the application, loads its XAML definition, then runs the message loop.
 */
using System;
using System.Windows;

namespace EvvaRex.Administrativo.Controls {
	public partial class App : Application {

		[STAThread]
		public static void Main() {
			App app = new App();
			app.InitializeComponent();            
			app.Run();
		}

	}
}
