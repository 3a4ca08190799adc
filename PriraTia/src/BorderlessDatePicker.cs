using Xamarin.Forms;

namespace PriraTia
{
    /// <summary>
    /// Separate DatePicker subtype so a platform renderer can drop the border.
    /// </summary>
    public class BorderlessDatePicker : DatePicker { }
}
