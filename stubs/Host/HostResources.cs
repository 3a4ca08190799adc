// Stand-in for the Android system resources: none (the app uses no Device.Styles).
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class HostResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
