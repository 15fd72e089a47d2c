/*
 * A Button subtype that only declares dependency properties for its XAML to bind to: a
 * DelegateCommand and its parameter, an image key, a color name and whether to show it, a caption
 * and a ProgresoTarea. There is no logic beyond loading the XAML.
 */
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using System;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Logica de interaccion para ToolBarButton.xaml
    /// </summary>
    public partial class ToolBarButton : Button
    {   
        /// <summary>
        /// Declared apart from Button.Command and typed as DelegateCommand; with no metadata it
        /// starts as null.
        /// </summary>
        public static readonly DependencyProperty ButtonCommandProperty = DependencyProperty.Register("ButtonCommand", typeof(DelegateCommand), typeof(ToolBarButton));
        public DelegateCommand ButtonCommand
        {
            get
            {
                return (DelegateCommand)GetValue(ButtonCommandProperty);
            }
            set
            {
                SetValue(ButtonCommandProperty, value);
            }
        }

        /// <summary>
        /// Argument for ButtonCommand, null unless set.
        /// </summary>
        public static readonly DependencyProperty ButtonCommandParameterProperty = DependencyProperty.Register("ButtonCommandParameter", typeof(Object), typeof(ToolBarButton));
        public object ButtonCommandParameter
        {
            get
            {
                return GetValue(ButtonCommandParameterProperty);
            }
            set
            {
                SetValue(ButtonCommandParameterProperty, value);
            }
        }

        /// <summary>
        /// A string, not an ImageSource object; by default it holds the PImages constant
        /// IMG_BalanzaPesoPesar.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(string), typeof(ToolBarButton), new PropertyMetadata(Imagenes.IMG_BalanzaPesoPesar));
        public string ImageSource
        {
            get
            {
                return (string)GetValue(ImageSourceProperty);
            }
            set
            {
                SetValue(ImageSourceProperty, value);
            }
        }

        
        /// <summary>
        /// Stored as a color name string rather than a Brush, "Black" by default.
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color" , typeof(string) , typeof(ToolBarButton) , new PropertyMetadata("Black"));
        public string Color
        {
            get
            {
                return (string)GetValue(ColorProperty);
            }
            set
            {
                SetValue(ColorProperty , value);
            }
        }

        
        /// <summary>
        /// Flag paired with Color, false by default.
        /// </summary>
        public static readonly DependencyProperty MostrarColorProperty = DependencyProperty.Register("MostrarColor" , typeof(bool) , typeof(ToolBarButton) , new PropertyMetadata(false));
        public bool MostrarColor
        {
            get
            {
                return (bool)GetValue(MostrarColorProperty);
            }
            set
            {
                SetValue(MostrarColorProperty , value);
            }
        }

		/// <summary>
		/// No default is registered, so the caption starts as null.
		/// </summary>
		public static readonly DependencyProperty ButtonTextProperty = DependencyProperty.Register("ButtonText", typeof(String), typeof(ToolBarButton));
		public string ButtonText
		{
			get { return (string)GetValue(ButtonTextProperty); }
			set { SetValue(ButtonTextProperty, value); }
		}

        
        /// <summary>
        /// Progress object bound by the XAML, null until set.
        /// </summary>
        public static readonly DependencyProperty CommandProgressProperty = DependencyProperty.Register("CommandProgress" , typeof(ProgresoTarea) , typeof(ToolBarButton));
        public ProgresoTarea CommandProgress
        {
            get
            {
                return (ProgresoTarea)GetValue(CommandProgressProperty);
            }
            set
            {
                SetValue(CommandProgressProperty , value);
            }
        }

		/// <summary>
		/// Only loads the XAML; all behavior comes from the properties above.
		/// </summary>
		public ToolBarButton()
        {
      
            InitializeComponent();
        }
    }
}
