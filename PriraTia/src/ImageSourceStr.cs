/*
 * Pairs a string key with an image source.
 */
using Xamarin.Forms;

namespace PriraTia
{
    public class ImageSourceStr
    {
        public string key { get; set; }
        public ImageSource source { get; set; }
    }
}
