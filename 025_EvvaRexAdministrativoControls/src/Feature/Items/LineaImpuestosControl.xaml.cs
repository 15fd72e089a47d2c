/*
 * Code-behind for a control built on MaestroFeaturedChildren, with a
 * Merlin_ConceptosFacturacion_Lineas parent and Merlin_ConceptosFacturacion_ImpuestosxLinea
 * children. It loads its XAML and declares its own GuiHelper dependency property of type
 * ItemLineaGuiHelper, which a binding or caller can set.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Interaction logic for LineaImpuestosControl.xaml
    /// </summary>
    public partial class LineaImpuestosControl : MaestroFeaturedChildren<Merlin_ConceptosFacturacion_Lineas, Merlin_ConceptosFacturacion_ImpuestosxLinea, ItemLineaGuiHelper>
    {
        public LineaImpuestosControl()
        {
            InitializeComponent();
        }

        #region Parent

        /// <summary>
        /// This property is registered with LineaImpuestosControl as owner and a null default, so
        /// GuiHelper reads null until it is set.
        /// </summary>
        public static readonly DependencyProperty GuiHelperProperty = DependencyProperty.Register(nameof(GuiHelper), typeof(ItemLineaGuiHelper), typeof(LineaImpuestosControl), new PropertyMetadata(null, OnGuiHelperChanged));

        public ItemLineaGuiHelper GuiHelper
        {
            get
            {
                return (ItemLineaGuiHelper)GetValue(GuiHelperProperty);
            }
            set
            {
                SetValue(GuiHelperProperty, value);
            }
        }
        /// <summary>
        /// The callback does nothing, so setting GuiHelper here only stores the value.
        /// </summary>
        private static void OnGuiHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            
        }


        #endregion
    }
}
