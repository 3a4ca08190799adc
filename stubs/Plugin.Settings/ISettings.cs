// Stand-in for Plugin.Settings' ISettings: the two string members the app calls.
namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue = null, string fileName = null);
        bool AddOrUpdateValue(string key, string value, string fileName = null);
    }
}
