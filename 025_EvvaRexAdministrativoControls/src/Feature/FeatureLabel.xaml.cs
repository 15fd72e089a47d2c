/*
 * Defines a WPF user control that exposes three dependency properties for binding: an asset
 * string, a label text and a background colour. Each CLR property wrapper reads and writes only
 * through GetValue and SetValue, so WPF bindings, styles and registered defaults all apply.
 */
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using System.Windows.Controls;


using EvvaRex.Common;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;

using System.Windows;
using EvvaRex.Common.Extensions;
using EvvaRex.Recursos.Controles;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.BussinessObjects.Engine;

namespace EvvaRex.Administrativo.Controls.Feature
{
    /// <summary>
    /// Lógica de interacción para FeatureLabel.xaml
    /// </summary>
    public partial class FeatureLabel : UserControl
    {

        /// <summary>
        /// Asset defaults to the help image constant from the aliased image class and registers
        /// OnAssetChanged, which WPF calls whenever the value changes.
        /// </summary>
        public static readonly DependencyProperty AssetProperty =
        DependencyProperty.Register("Asset", typeof(string), typeof(FeatureLabel), new PropertyMetadata(Imagenes.IMG_Ayuda, new PropertyChangedCallback(OnAssetChanged)));
        /// <summary>
        /// Label falls back to six dashes when no value is set.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
        DependencyProperty.Register("Label", typeof(string), typeof(FeatureLabel), new PropertyMetadata("------"));
        /// <summary>
        /// Defaults to default(System.Drawing.Color), the empty Color value.
        /// </summary>
        public static readonly DependencyProperty LabelBackGroundColorProperty =
        DependencyProperty.Register("LabelBackGroundColor", typeof(System.Drawing.Color), typeof(FeatureLabel), new PropertyMetadata(default(System.Drawing.Color)));
        public FeatureLabel()
        {
            // Loads the control's XAML markup, which must happen before any named element is used.
            InitializeComponent();
        }
        public string Asset
        {
            get => (string)GetValue(AssetProperty);
            // XAML bindings set the dependency property directly and skip this setter, so any
            // extra logic belongs in the change callback.
            set => SetValue(AssetProperty, value);
        }
        private static void OnAssetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }
        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }
        public System.Drawing.Color LabelBackGroundColor
        {
            get => (System.Drawing.Color)GetValue(LabelBackGroundColorProperty);
            set => SetValue(LabelBackGroundColorProperty, value);
        }
    }
}
