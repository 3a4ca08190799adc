// Stand-in for the AppMetrica Xamarin SDK's XamarinMetrics: keeps whether the app is in the
// foreground or background, so it can be read back.
namespace YandexMetrica
{
    public static class XamarinMetrics
    {
        public static bool IsSetUp { get; private set; }
        public static YmAppState State { get; private set; }

        public static void Setup()
        {
            IsSetUp = true;
        }

        public static void SetState(YmAppState state)
        {
            State = state;
        }
    }
}
