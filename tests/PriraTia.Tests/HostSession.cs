using System;
using System.IO;
using System.Linq;
using Host;
using Xamarin.Forms;

namespace PriraTia.Tests
{
    // The app on the host stand-in with its own empty data folder (settings and list caches).
    public sealed class HostSession : IDisposable
    {
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "priratia-" + Guid.NewGuid().ToString("N"));
        public readonly HostRunner Host = new HostRunner();

        public HostSession()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
        }

        public string Start() => Host.Start();

        public string Run(params string[] commands)
        {
            string screen = "";
            foreach (string command in commands)
                screen = Host.Run(command);
            return screen;
        }

        // A named view of the page on top of the screen.
        public T View<T>(string name) where T : Element
        {
            return Host.OnUi(() => PageTracker.Chain(Host.App).Last().FindByName<T>(name));
        }

        public int Events(string type)
        {
            return Host.Server.Events.Count(e => e.Contains("\"event_type\":\"" + type + "\""));
        }

        public void Dispose()
        {
            Host.Dispose();
            Directory.Delete(DataFolder, true);
        }
    }
}
