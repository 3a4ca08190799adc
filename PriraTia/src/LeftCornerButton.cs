/*
 * Adds two bindable properties to a standard button: a boolean On, which defaults to false, and a
 * short Side. Both accessors go through GetValue and SetValue, so XAML, styles and bindings can
 * set them and property-change notification is raised.
 */
using Xamarin.Forms;

namespace PriraTia
{
    public class LeftCornerButton : Button
    {
        public static BindableProperty OnProperty =
            BindableProperty.Create(
                propertyName: "On",
                returnType: typeof(bool),
                declaringType: typeof(LeftCornerButton),
                defaultValue: default(bool));
        public bool On
        {
            get { return (bool)GetValue(OnProperty); }
            set { SetValue(OnProperty, value); }
        }

        public static BindableProperty SideProperty =
            BindableProperty.Create(
                propertyName: "Side",
                returnType: typeof(short),
                declaringType: typeof(LeftCornerButton),
                defaultValue: null);
        public short Side
        {
            get { return (short)GetValue(SideProperty); }
            set { SetValue(SideProperty, value); }
        }
    }
}
