/*
 * Subclasses the Xamarin.Forms Entry with no added members or behavior.
 */
using Xamarin.Forms;

namespace PriraTia
{
    public class StaffEntry : Entry { }
}
