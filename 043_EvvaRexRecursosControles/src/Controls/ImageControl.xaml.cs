using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Interaction logic for ImageControl.xaml
    /// </summary>
    public partial class ImageControl : UserControl
    {
        /// <summary>
        /// The image source property
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(string), typeof(ImageControl), new PropertyMetadata(Imagenes.IMG_BalanzaPesoPesar));

        /// <summary>
        /// Recursos.Controles.Controls.ImageControl
        /// </summary>
        public ImageControl()
        {
            // InitializeComponent builds the Image declared in XAML, whose Source is bound to
            // ImageSource through the element name ThisImageControl.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the image source.
        /// </summary>
        /// <value>
        /// The image source.
        /// </value>
        public string ImageSource
        {
            get
            {
                // The value is a string that the binding turns into an image source. When nothing
                // is assigned, it reads Imagenes.IMG_BalanzaPesoPesar.
                return (string)GetValue(ImageSourceProperty);
            }
            set
            {
                SetValue(ImageSourceProperty, value);
            }
        }
    }
}
