using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Interaction logic for ImageToolsControl.xaml
    /// </summary>
    public partial class ImageToolsControl : UserControl
    {
        /// <summary>
        /// Recursos.Controles.Controls.ImageToolsControl
        /// </summary>
        public ImageToolsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The image property
        /// </summary>
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(Image), typeof(ImageToolsControl));

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public Image Image
        {
            get
            {
                // No default is registered, so this reads null until it is set. Nothing in this
                // control's XAML binds to it.
                return (Image)GetValue(ImageProperty);
            }
            set
            {
                SetValue(ImageProperty, value);
            }
        }

    }
}
