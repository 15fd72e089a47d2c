/*
 * Code-behind for a child control of a billing concept's technical-sheet materials, built on
 * MaestroFeaturedChildren with ItemInfoGUIHelper and exposing a bindable MaterialesGuiHelper.
 */
using EvvaRex.Administrativo.BO.Items;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Controles.Shared;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public partial class ItemInfoFichaTecnicaMaterialesControl : MaestroFeaturedChildren<Merlin_ConceptosFacturacion, Merlin_Produccion_FT_Materiales,ItemInfoGUIHelper>
    {
        /// <summary>
        /// Registered with a null default, so MaterialesGuiHelper stays null until a binding or
        /// caller sets it, and every change runs OnMaterialesGuiHelperChanged.
        /// </summary>
        public static readonly DependencyProperty MaterialesGuiHelperProperty = DependencyProperty.Register(nameof(MaterialesGuiHelper), typeof(ItemInfoMaterialesGuiHelper), typeof(ItemInfoFichaTecnicaMaterialesControl), new PropertyMetadata(null, OnMaterialesGuiHelperChanged));

        public ItemInfoFichaTecnicaMaterialesControl()
        {
            InitializeComponent();
        }

        public ItemInfoMaterialesGuiHelper MaterialesGuiHelper
        {
            // The wrapper only forwards to GetValue and SetValue, and WPF bindings set the
            // dependency property directly without calling it, so side effects belong in the
            // change callback.
            get { return (ItemInfoMaterialesGuiHelper)GetValue(MaterialesGuiHelperProperty); }
            set { SetValue(MaterialesGuiHelperProperty, value); }
        }
        private static void OnMaterialesGuiHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d as ItemInfoFichaTecnicaMaterialesControl;
            if (self == null) return;
        }

    }
}
