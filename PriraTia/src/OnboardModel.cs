/*
 * Holds the content and layout of one slide as plain values, so a single item template can place
 * the title, image and description differently on each slide. Title and Description are
 * FormattedString, so spans within one text can differ in style.
 */
using Xamarin.Forms;

namespace PriraTia
{
    /// <summary>
    /// One onboarding slide as the carousel template binds it.
    /// </summary>
    public class OnboardModel
    {
        public int Index { get; set; }
        public string Name { get; set; }
        public FormattedString Title { get; set; }
        public double TitleFontSize { get; set; }
        public Thickness TitleMargin { get; set; }
        public LayoutOptions TitleVerticalOption { get; set; }
        public string ImagePath { get; set; }
        public Thickness ImageMargin { get; set; }
        public LayoutOptions ImageLayoutOption { get; set; }
        public FormattedString Description { get; set; }
        public Thickness DescMargin { get; set; }
        public double DescFontSize { get; set; }
    }
}
