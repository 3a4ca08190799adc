/*
 * Builds the group header row for ResultPage's grouped list. Each header is a black, medium-size
 * label bound to its group's GroupedDateName, wrapped in a ViewCell, and the template creates a
 * new cell for every group shown.
 */
using PriraTia.Services;
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace PriraTia
{
    public partial class ResultPage : ContentPage
    {
        private static DataTemplate CreateGroupHeaderTemplate()
        {
            return new DataTemplate(() =>
            {
                Label headerLabel = new Label
                {
                    TextColor = Color.Black,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    Margin = new Thickness(20, 10, 0, 10)
                };
                headerLabel.SetBinding(Label.TextProperty, "GroupedDateName");
                return new ViewCell { View = headerLabel };
            });
        }
    }
}
