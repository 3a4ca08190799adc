// Stand-in for the Plugin.Settings package (not served): CrossSettings.Current hands out settings
// kept in a file under the app's data folder, so they survive a restart.
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();
    }
}
