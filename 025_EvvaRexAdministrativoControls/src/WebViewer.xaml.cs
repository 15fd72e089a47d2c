/*
 * Shows a web page inside a tab, using a WebView2 control named Chat. Init takes the tab header
 * and the address from Parms, stores the address in Url and starts WebView2 setup without awaiting
 * it. Once the WebView2 core is ready, the page is loaded, and any string message it posts is sent
 * straight back to it.
 */
using Microsoft.Web.WebView2.Core;
using EvvaRex.Recursos.Controles.Controls;
using System.Threading.Tasks;
using System.Windows;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Lógica de interacción para WebViewer.xaml
    /// </summary>
    public partial class WebViewer : ItabControlBase
    {
        public static readonly DependencyProperty UrlProperty = DependencyProperty.Register(
            "Url", typeof(string), typeof(WebViewer), new PropertyMetadata(null));

        public WebViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parms must hold at least two entries: Parms[0] becomes the Header and Parms[1] becomes
        /// the Url. The returned task completes before the page has loaded.
        /// </summary>
        public override async Task Init(object[] Parms)
        {
            this.Header = Parms[0].ToString();
            Url = Parms[1].ToString();
            this.InitilizeChatAsync();
        }

        private async void InitilizeChatAsync()
        {
            // CoreWebView2 exists only after this await completes, so the handler and navigation
            // must come after it. Passing null uses the default WebView2 environment.
            await Chat.EnsureCoreWebView2Async(null);
            Chat.CoreWebView2.WebMessageReceived += MessageReceived;
            Chat.CoreWebView2.Navigate(Url);
        }

        /// <summary>
        /// There is no change callback, so assigning Url after Init does not navigate again.
        /// </summary>
        public string Url
        {
            get => (string)GetValue(UrlProperty);
            set => SetValue(UrlProperty, value);
        }

        /// <summary>
        /// Sends the page's message text back to the page unchanged.
        /// </summary>
        private void MessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            string json = e.TryGetWebMessageAsString();
            Chat.CoreWebView2.PostWebMessageAsString(json);
        }
    }
}
