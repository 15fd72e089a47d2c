/*
 * WPF user control that exposes an EngineGuiHelper through the GuiHelper dependency property and
 * holds a grid, DgrdDetalleCaja, that the user can refresh with a button.
 */
using EvvaRex.BussinessObjects.DocEngine;
using System;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Lógica de interacción para EngineCaja.xaml
    /// </summary>
    public partial class EngineCaja : UserControl
    {
        public EngineCaja()
        {
            // Loads the XAML and creates the named elements, such as DgrdDetalleCaja, that
            // Button_Click uses.
            InitializeComponent();
        }

        #region dependency properties

        /// <summary>
        /// define la propiedad de dependencia
        /// </summary>
        public static readonly DependencyProperty GuiHelperProperty =
                DependencyProperty.Register("GuiHelper", typeof(EngineGuiHelper), typeof(EngineCaja),
                new PropertyMetadata(null, OnGuiHelperChanged));
        /// <summary>
        /// XAML bindings set the value through GuiHelperProperty rather than this setter, so any
        /// logic placed here would not run for them.
        /// </summary>
        public EngineGuiHelper GuiHelper
        {
            get { return (EngineGuiHelper)GetValue(GuiHelperProperty); }
            set { SetValue(GuiHelperProperty, value); }
        }

        /// <summary>
        /// WPF calls this on every change of GuiHelper, with the control as d and the old and new
        /// values in e.
        /// </summary>
        private static void OnGuiHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selfObject = d as EngineCaja;
            if (selfObject == null) return;
        }
        #endregion

        /// <summary>
        /// actualiza la vista
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Rebuilds the grid's view from its items, so changes that raised no notification
                // become visible.
                DgrdDetalleCaja.Items.Refresh();
            }
            catch (Exception)
            {
            }
        }
    }
}
