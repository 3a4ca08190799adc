/*
 * A Button subtype that adds nothing; its constructor is empty.
 */
using Xamarin.Forms;

namespace PriraTia
{
    public class RightCornerButton : Button
    {
        public RightCornerButton()
        {
        }
    }
}
