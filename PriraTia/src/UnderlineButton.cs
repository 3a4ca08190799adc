using Xamarin.Forms;

namespace PriraTia
{
    /// <summary>
    /// Button drawn as an underlined link by the platform renderer.
    /// </summary>
    public class UnderlineButton : Button { }
}
