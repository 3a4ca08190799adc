/*
 * Frame with a bindable float Elevation that defaults to 4. Because it is read and written through
 * the bindable property system, XAML, styles and bindings can set it.
 */
using Xamarin.Forms;

namespace PriraTia
{
    public class MaterialFrame : Frame
    {
        public static BindableProperty ElevationProperty =
            BindableProperty.Create(
                propertyName: "Elevation",
                returnType: typeof(float),
                declaringType: typeof(MaterialFrame),
                defaultValue: 4f);

        public float Elevation
        {
            get { return (float)GetValue(ElevationProperty); }
            set { SetValue(ElevationProperty, value); }
        }
    }
}
