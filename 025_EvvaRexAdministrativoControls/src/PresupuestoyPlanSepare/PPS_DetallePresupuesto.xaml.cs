/*
 * Hosts the budget detail view; its code only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.PresupuestoyPlanSepare
{
	public partial class PPS_DetallePresupuesto : UserControl
	{
		public PPS_DetallePresupuesto()
		{
			InitializeComponent();
		}
	}
}
