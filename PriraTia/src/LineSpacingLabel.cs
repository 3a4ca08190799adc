/*
 * Extends Label with a plain LineSpacing number; as an ordinary auto-property it is not bindable
 * and raises no change notification.
 */
using Xamarin.Forms;

namespace PriraTia
{
    public class LineSpacingLabel : Label
    {
        public double LineSpacing { get; set; }
    }
}
