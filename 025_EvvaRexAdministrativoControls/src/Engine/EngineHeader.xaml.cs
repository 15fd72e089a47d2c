/*
 * Header control that exposes one bindable GuiHelper value, so a parent can pass an
 * EngineGuiHelper into the control's XAML through the WPF property system.
 */
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.Recursos.Controles.Shared;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Interaction logic for EngineHeader.xaml
    /// </summary>
    public partial class EngineHeader : UserControl
    {
        public static readonly DependencyProperty GuiHelperProperty = DependencyProperty.Register("GuiHelper", typeof(EngineGuiHelper), typeof(EngineHeader), new PropertyMetadata(null));
        public EngineGuiHelper GuiHelper
        {
            get { return (EngineGuiHelper)GetValue(GuiHelperProperty); }
            set { SetValue(GuiHelperProperty, value); }
        }

        public EngineHeader()
        {
            // Builds the XAML-defined content; any binding to GuiHelper in that content picks up
            // the value whenever the property changes.
            InitializeComponent();
        }
    }
}
