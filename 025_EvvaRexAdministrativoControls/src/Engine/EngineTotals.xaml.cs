/*
 * Hosts the engine's totals view and exposes one bindable GuiHelper property for its markup. The
 * code-behind only loads the XAML and stores the helper.
 */
using EvvaRex.BussinessObjects.DocEngine;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Lógica de interacción para EngineTotals.xaml
    /// </summary>
    public partial class EngineTotals : UserControl
    {
        /// <summary>
        /// Registered with a null default and no change callback, so assigning it only stores the
        /// value for bindings.
        /// </summary>
        public static readonly DependencyProperty GuiHelperProperty = 
            DependencyProperty.Register("GuiHelper", typeof(EngineGuiHelper), typeof(EngineTotals), new PropertyMetadata(null));

        public EngineTotals()
        {
            InitializeComponent();
        }

        public EngineGuiHelper GuiHelper
        {
            get { return (EngineGuiHelper)GetValue(GuiHelperProperty); }
            set { SetValue(GuiHelperProperty, value); }
        }
    }


}
