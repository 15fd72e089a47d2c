/*
 * Code-behind for a tab control whose Init sets the header from a localized label and whose
 * password handler reads its ActivationVM context.
 */
using EvvaRex.Recursos.Controles.Controls;
using EvvaRex.Recursos.Lenguaje;
using System.Threading.Tasks;
using System.Windows;

namespace EvvaRex
{
	public partial class ActivationControl : ItabControlBase
	{
		public ActivationControl()
		{
			InitializeComponent();
		}

		public override async Task Init(object[] Parms)
		{
			Header = Labels.GENERAL_Licencia;
		}

		private void MyPwd_PasswordChanged(object sender, RoutedEventArgs e)
		{
			// The as cast yields null when DataContext is not an ActivationVM.
			var Tool = DataContext as ActivationVM;
			if (Tool != null)
			{
			}
		}

	}
}
