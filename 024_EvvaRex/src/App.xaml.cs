using System;
using System.Threading.Tasks;
using System.Windows;
using EvvaRex.BussinessObjects;
using EvvaRex.CrossPlatform.Wpf;
using EvvaRex.Recursos.Controles.Controls;

namespace EvvaRex
{
    /// <summary>
    /// The start of the desktop program: gives the business layer its WPF platform objects, asks for the user
    /// through the login control (Credentials.CheckCredentials) and, once logged in, opens the main window,
    /// whose task listener opens the menu tab.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            PlatformObjects.FileHelper = new WpfFileHelper();
            PlatformObjects.FileVersionProvider = new WpfFileVersionProvider();
            PlatformObjects.SoundPlayer = new WpfSoundPlayer();
            PlatformObjects.UIPlatform = new WpfUIPlatform();
            PlatformObjects.WebViewHandler = new WpfWebViewHandler();
            PlatformObjects.Settings = new WpfSettings();

            var login = new Window
            {
                Title = "EvvaRex",
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = ResizeMode.NoResize,
            };
            login.Content = new LoginViewControl
            {
                PostLoginAction = () =>
                {
                    // MainWindow.xaml, loaded through its compiled page (its x:Class, EvvaRex.MainWindow).
                    MainWindow = (Window)LoadComponent(new Uri("/EvvaRex;component/src/MainWindow.xaml", UriKind.Relative));
                    MainWindow.Show();
                    login.Close();
                    return Task.CompletedTask;
                },
                PostCancelAction = Shutdown,
            };
            login.Show();
        }
    }
}
