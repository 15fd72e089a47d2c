/*
 * A Freezable that exposes one EngineGuiHelper through the Data dependency property. Being a
 * Freezable, it can be declared in XAML resources and bound from there.
 */
using System.Windows;

namespace EvvaRex.Administrativo.Controls.Engine
{
    public class GuiHelperProxy : Freezable
    {
        /// <summary>
        /// Freezable calls this to create new instances, for example when cloning; it returns an
        /// empty proxy.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new GuiHelperProxy();
        }

        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(BussinessObjects.DocEngine.EngineGuiHelper), typeof(GuiHelperProxy), new UIPropertyMetadata(null));

        public EvvaRex.BussinessObjects.DocEngine.EngineGuiHelper Data
        {
            get { return (BussinessObjects.DocEngine.EngineGuiHelper)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
	}
}
