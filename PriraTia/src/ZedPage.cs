using Xamarin.Forms;

namespace PriraTia
{
    /// <summary>
    /// Shows the carrier's staff-travel page for the url in a WebView.
    /// </summary>
    public class ZedPage : ContentPage
    {
        public ZedPage(string url)
        {
            Content = new WebView { Source = url };
        }
    }
}
