using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;

namespace EvvaRex.Administrativo.Controls
{
    public partial class InkControl : UserControl
    {

        /// <summary>
        /// Presenter that becomes the whole content of this control.
        /// </summary>
        public System.Windows.Controls.InkPresenter MyInkPresenter { get; set; }
        public InkControl()
        {
            InitializeComponent();
            // Replacing Content discards the Grid and InkCanvas loaded from XAML just above, so only do it when a presenter exists.
            if (MyInkPresenter != null)
                this.Content = MyInkPresenter;
        }

        private void InkCanvas_StylusDown(object sender, System.Windows.Input.StylusDownEventArgs e)
        {

        }

        private void InkCanvas_StylusDown_1(object sender, System.Windows.Input.StylusDownEventArgs e)
        {

        }
    }
}
