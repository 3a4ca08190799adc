// Stand-in for the AppMetrica Xamarin SDK's YandexMetrica entry point.
namespace YandexMetricaPCL
{
    public static class YandexMetrica
    {
        public static YandexMetricaImplementation Implementation { get; } = new YandexMetricaImplementation();
    }
}
