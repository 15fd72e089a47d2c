/*
 * Holds the display settings of a label control as dependency properties: an image given as an
 * asset key string (Asset) or as an ImageSource (AssetSource), a UseAssetSourceInsteadAsset flag,
 * the label text and subtitle, and background and foreground brushes. Because they are dependency
 * properties, each can be set in XAML, styled or data-bound, and each CLR wrapper only forwards to
 * GetValue and SetValue.
 */
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace EvvaRex.BussinessObjects.Dialogs
{
    /// <summary>
    /// Lógica de interacción para FeatureLabel.xaml
    /// </summary>
    public partial class FeatureLabel : UserControl
    {
        /// <summary>
        /// Defaults to null, so no image source is held until one is assigned.
        /// </summary>
        public static readonly DependencyProperty AssetSourceProperty =
            DependencyProperty.Register(nameof(AssetSource), typeof(ImageSource), typeof(FeatureLabel),
                new PropertyMetadata(null, OnAssetSourceChanged));

        /// <summary>
        /// Without an assigned key, Asset starts as the IMG_Ayuda entry of the PImages alias.
        /// </summary>
        public static readonly DependencyProperty AssetProperty =
            DependencyProperty.Register(nameof(Asset), typeof(string), typeof(FeatureLabel),
                new PropertyMetadata(Imagenes.IMG_Ayuda, OnAssetChanged));

        /// <summary>
        /// A label that is never set holds a placeholder of dashes rather than null or an empty
        /// string.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register(nameof(Label), typeof(string), typeof(FeatureLabel),
                new PropertyMetadata("------"));

        /// <summary>
        /// The default brush is looked up in the application resources once, when the static fields
        /// are initialised, so Application.Current must already exist and hold the key
        /// PN_ColorFondoEncabezadoOscuro; FindResource throws when a key is missing. That single
        /// brush object is the default shared by every FeatureLabel instance.
        /// </summary>
        public static readonly DependencyProperty LabelBackGroundColorProperty =
            DependencyProperty.Register(nameof(LabelBackGroundColor), typeof(SolidColorBrush), typeof(FeatureLabel),
                new PropertyMetadata((SolidColorBrush)Application.Current.FindResource("PN_ColorFondoEncabezadoOscuro")));

        /// <summary>
        /// Same one-time lookup as the background, with key PN_ColorFuenteClaro; an instance that
        /// sets its own brush stops using the shared default.
        /// </summary>
        public static readonly DependencyProperty LabelForeGroundColorProperty =
            DependencyProperty.Register(nameof(LabelForeGroundColor), typeof(SolidColorBrush), typeof(FeatureLabel),
                new PropertyMetadata((SolidColorBrush)Application.Current.FindResource("PN_ColorFuenteClaro"),
                    OnLabelForeGroundColorChanged));

        public static readonly DependencyProperty UseAssetSourceInsteadAssetProperty =
            DependencyProperty.Register(nameof(UseAssetSourceInsteadAsset), typeof(bool), typeof(FeatureLabel),
                new PropertyMetadata(false, OnUseAssetSourceInsteadAssetChanged));

        /// <summary>
        /// SubTitle defaults to null, unlike Label, which starts with placeholder text.
        /// </summary>
        public static readonly DependencyProperty SubTitleProperty =
            DependencyProperty.Register(nameof(SubTitle), typeof(string), typeof(FeatureLabel),
                new PropertyMetadata(null, OnSubTitleChanged));

        public FeatureLabel()
        {
            this.InitializeComponent();
        }

        public ImageSource AssetSource
        {
            get => (ImageSource)GetValue(AssetSourceProperty);
            set => SetValue(AssetSourceProperty, value);
        }

        private static void OnAssetSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FeatureLabel ctrl)
            {
            }
        }

        public string Asset
        {
            get
            {
                return (string)GetValue(AssetProperty);
            }
            set
            {
                SetValue(AssetProperty, value);
            }
        }

        private static void OnAssetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FeatureLabel ctrl)
            {
            }
        }

        public string Label
        {
            get
            {
                return (string)GetValue(LabelProperty);
            }
            set
            {
                SetValue(LabelProperty, value);
            }
        }

        /// <summary>
        /// Bindings, styles and direct SetValue calls bypass these accessors, so any logic tied to
        /// a value change belongs in a property-changed callback, not here.
        /// </summary>
        public SolidColorBrush LabelBackGroundColor
        {
            get
            {
                return (SolidColorBrush)GetValue(LabelBackGroundColorProperty);
            }
            set
            {
                SetValue(LabelBackGroundColorProperty, value);
            }
        }

        public SolidColorBrush LabelForeGroundColor
        {
            get => (SolidColorBrush)GetValue(LabelForeGroundColorProperty);
            set => SetValue(LabelForeGroundColorProperty, value);
        }

        private static void OnLabelForeGroundColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FeatureLabel ctrl)
            {
            }
        }

        public bool UseAssetSourceInsteadAsset
        {
            get => (bool)GetValue(UseAssetSourceInsteadAssetProperty);
            set => SetValue(UseAssetSourceInsteadAssetProperty, value);
        }

        private static void OnUseAssetSourceInsteadAssetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FeatureLabel ctrl)
            {
            }
        }

        public string SubTitle
        {
            get => (string)GetValue(SubTitleProperty);
            set => SetValue(SubTitleProperty, value);
        }

        private static void OnSubTitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FeatureLabel ctrl)
            {
            }
        }
    }
}
