// Stand-in for the AppMetrica Xamarin SDK's profile attributes: a named counter or string.
namespace YandexMetricaPCL
{
    public class YandexMetricaAttribute
    {
        public string Name { get; private set; }

        public static YandexMetricaAttribute CustomCounter(string name)
        {
            return new YandexMetricaAttribute { Name = name };
        }

        public static YandexMetricaAttribute CustomString(string name)
        {
            return new YandexMetricaAttribute { Name = name };
        }

        public UserProfileUpdate WithDelta(double delta)
        {
            return new UserProfileUpdate { Name = Name, Delta = delta };
        }

        public UserProfileUpdate WithValue(string value)
        {
            return new UserProfileUpdate { Name = Name, Value = value };
        }
    }
}
