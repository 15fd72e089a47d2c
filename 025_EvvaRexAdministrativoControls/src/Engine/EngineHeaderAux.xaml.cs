/*
 * Auxiliary header control with the same single bindable GuiHelper property as EngineHeader,
 * registered separately against this type so the two controls keep independent values.
 */
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.Recursos.Controles.Shared;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Interaction logic for EngineHeaderAux.xaml
    /// </summary>
    public partial class EngineHeaderAux : UserControl
    {
        /// <summary>
        /// The null default means the getter returns null until a binding or caller assigns a
        /// helper.
        /// </summary>
        public static readonly DependencyProperty GuiHelperProperty = DependencyProperty.Register("GuiHelper", typeof(EngineGuiHelper), typeof(EngineHeaderAux), new PropertyMetadata(null));
        public EngineGuiHelper GuiHelper
        {
            get { return (EngineGuiHelper)GetValue(GuiHelperProperty); }
            set { SetValue(GuiHelperProperty, value); }
        }

        public EngineHeaderAux()
        {
            InitializeComponent();
        }
    }
}
