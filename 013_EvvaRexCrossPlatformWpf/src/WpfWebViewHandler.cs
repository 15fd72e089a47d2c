/*
 * Reports the installed WebView2 runtime version, or an empty string when the runtime is missing
 * or the query fails.
 */
using EvvaRex.Modelos.Shared.CrossPlatform;
using System;

namespace EvvaRex.CrossPlatform.Wpf
{
    public class WpfWebViewHandler : IWebViewHandler
    {
        public string GetWebView2Version()
        {
            try
            {
                return Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString();
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
