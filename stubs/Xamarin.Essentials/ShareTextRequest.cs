// Stand-in for Xamarin.Essentials' ShareTextRequest: the text, title and link to share.
namespace Xamarin.Essentials
{
    public class ShareTextRequest
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Uri { get; set; }
    }
}
