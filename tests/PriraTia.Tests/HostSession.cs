using System;
using System.IO;
using Host;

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

        public void Dispose()
        {
            Host.Dispose();
            Directory.Delete(DataFolder, true);
        }
    }
}
