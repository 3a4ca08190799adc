/*
 * Xamarin.Forms frame that sets its inherited padding to zero on construction.
 */
using Xamarin.Forms;

namespace PriraTia
{
    public class ExtendedFrame : Frame
    {
        public int BorderThickness { get; set; }
        public new Thickness Padding { get; set; } = 0;
        /// <summary>
        /// The initializer runs first, so the base padding receives zero.
        /// </summary>
        public ExtendedFrame() => base.Padding = Padding;
    }
}
