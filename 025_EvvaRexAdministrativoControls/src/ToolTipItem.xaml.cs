/*
 * Forwards the CallerGuid dependency property to the ToolTipItemVM held in the DataContext, so
 * bindings on the control reach the view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace EvvaRex.Administrativo.Controls {
	/// <summary>
	/// Lógica de interacción para ToolTipItem.xaml
	/// </summary>
	public partial class ToolTipItem : UserControl {
		public static readonly DependencyProperty CallerGuidProperty = DependencyProperty.Register(name: "CallerGuid"
			, propertyType: typeof(string), ownerType: typeof(ToolTipItem)
			, typeMetadata: new PropertyMetadata(defaultValue: null, propertyChangedCallback: OnCallerGuidChanged));

		public ToolTipItem() {
			InitializeComponent();
		}

		public string CallerGuid {
			get => (string)GetValue(CallerGuidProperty);
			set => SetValue(CallerGuidProperty, value);
		}

		/// <summary>
		/// Runs only when the value changes and copies it once; a DataContext set afterwards, or
		/// one of another type, never receives it.
		/// </summary>
		private static void OnCallerGuidChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if (d is ToolTipItem vToolTip) {
				if (vToolTip.DataContext is ToolTipItemVM vToolTipItemVM) {
					vToolTipItemVM.CallerGuid = vToolTip.CallerGuid;
				}
			}
		}
	}
}
