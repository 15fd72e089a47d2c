/*
 * Gives a row-detail control two bindable inputs, a movement detail and an EngineGuiHelper, both
 * stored as dependency properties so a parent can pass them in; nothing in this code reads or
 * combines them.
 */
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Controles.Shared;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Interaction logic for EngineRowDetail.xaml
    /// </summary>
    public partial class EngineRowDetail : UserControl
    {
        /// <summary>
        /// Typed as the IDetalleMovimiento interface, so any implementation can be bound; null
        /// until assigned.
        /// </summary>
        public static readonly DependencyProperty DetalleProperty = DependencyProperty.Register("Detalle", typeof(IDetalleMovimiento), typeof(EngineRowDetail), new PropertyMetadata(null));
        public IDetalleMovimiento Detalle
        {
            get { return (IDetalleMovimiento)GetValue(DetalleProperty); }
            set { SetValue(DetalleProperty, value); }
        }
        /// <summary>
        /// Independent of Detalle: either can be set in any order without affecting the other.
        /// </summary>
        public static readonly DependencyProperty GuiHelperProperty = DependencyProperty.Register("GuiHelper", typeof(EngineGuiHelper), typeof(EngineRowDetail), new PropertyMetadata(null));
        public EngineGuiHelper GuiHelper
        {
            get { return (EngineGuiHelper)GetValue(GuiHelperProperty); }
            set { SetValue(GuiHelperProperty, value); }
        }
        public EngineRowDetail()
        {
            InitializeComponent();
        }
    }
}
