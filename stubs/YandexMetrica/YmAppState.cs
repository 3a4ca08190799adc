// Stand-in for the AppMetrica Xamarin SDK's app states.
namespace YandexMetrica
{
    public enum YmAppState
    {
        Foreground,
        Background
    }
}
