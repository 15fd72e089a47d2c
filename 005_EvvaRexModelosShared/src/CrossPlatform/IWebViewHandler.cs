/*
 * Returns the WebView2 version as a string.
 */
namespace EvvaRex.Modelos.Shared.CrossPlatform
{
    public interface IWebViewHandler
    {
        string GetWebView2Version();
    }
}
