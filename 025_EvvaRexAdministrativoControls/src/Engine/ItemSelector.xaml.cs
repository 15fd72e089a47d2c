/*
 * Item selector control that carries two bindable values: the engine GuiHelper and the movement
 * detail line it works on. Both are dependency properties so they can be bound from XAML. Only
 * GuiHelper has a change callback. Detalle is stored without reacting to changes.
 */
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Transaccional;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Lógica de interacción para ItemSelector.xaml
    /// </summary>
    public partial class ItemSelector : UserControl
    {
        /// <summary>
        /// OnGuiHelperChanged runs only when the stored value actually changes, not on every
        /// assignment of an equal value.
        /// </summary>
        public static readonly DependencyProperty GuiHelperProperty = DependencyProperty.Register("GuiHelper", typeof(EngineGuiHelper), typeof(ItemSelector), new PropertyMetadata(null, OnGuiHelperChanged));
        public static readonly DependencyProperty DetalleProperty = DependencyProperty.Register("Detalle", typeof(IDetalleMovimiento), typeof(ItemSelector), new PropertyMetadata(null));

        public ItemSelector()
        {
            InitializeComponent();
        }

        public EngineGuiHelper GuiHelper
        {
            get { return (EngineGuiHelper)GetValue(GuiHelperProperty); }
            set { SetValue(GuiHelperProperty, value); }
        }

        /// <summary>
        /// Casts the sender back to ItemSelector and returns early when no Detalle has been
        /// assigned yet. Nothing else happens on either path.
        /// </summary>
        static void OnGuiHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var s = d as ItemSelector;
            if (s != null)
            {
                if (s.Detalle == null)
                    return;
            }
        }

        public IDetalleMovimiento Detalle
        {
            get { return (IDetalleMovimiento)GetValue(DetalleProperty); }
            set { SetValue(DetalleProperty, value); }
        }
    }


}
