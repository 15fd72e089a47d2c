/*
 * Exposes a BackGroundSource image as a dependency property, so a placeholder control can get its
 * background picture through data binding, a style or direct assignment; it holds no other state
 * or logic.
 */
using EvvaRex.Administrativo.BO;
using EvvaRex.BussinessObjects.DocEngine;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using EvvaRex.Recursos.Controles.Shared;
using Microsoft.Web.WebView2.Wpf;
using EvvaRex.Recursos.Controles;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Interaction logic for EnginePlaceHolder.xaml
    /// </summary>
    public partial class EnginePlaceHolder : UserControl
    {
        /// <summary>
        /// Null by default, which leaves the control with no image until one is supplied.
        /// </summary>
        public static readonly DependencyProperty BackGroundSourceProperty = DependencyProperty.Register("BackGroundSource", typeof(ImageSource), typeof(EnginePlaceHolder), new PropertyMetadata(null));
        public ImageSource BackGroundSource
        {
            get { return (ImageSource)GetValue(BackGroundSourceProperty); }
            set { SetValue(BackGroundSourceProperty, value); }
        }
        public EnginePlaceHolder()
        {
            InitializeComponent();
        }
    }
}
