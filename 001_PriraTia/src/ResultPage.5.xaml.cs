using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RestSharp;
using Xamarin.Essentials;
using System.Text.Json;
using static PriraTia.Swagger;
using static PriraTia.Swagger.definitionsFlight;

namespace PriraTia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResultPage : ContentPage
    {
    }
}
