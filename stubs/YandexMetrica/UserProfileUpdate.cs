// Stand-in for the AppMetrica Xamarin SDK's profile update: a counter step or a string value.
namespace YandexMetricaPCL
{
    public class UserProfileUpdate
    {
        public string Name { get; set; }
        public double? Delta { get; set; }
        public string Value { get; set; }
    }
}
