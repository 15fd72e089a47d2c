/*
 * Code-behind for an inventory view of a billing concept, built on FeatureBaseControl with
 * ItemInfoGUIHelper; it does nothing beyond loading its XAML.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Controles.Shared;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    /// <summary>
    /// Lógica de interacción para ItemInfoInventario.xaml
    /// </summary>
    public partial class ItemInfoInventario : FeatureBaseControl<Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        /// <summary>
        /// InitializeComponent loads the XAML, so named elements exist only after it runs.
        /// </summary>
        public ItemInfoInventario()
        {
            InitializeComponent();
        }
    }
}
