// Stand-in for Plugin.Settings' platform store: one "key=value" line a setting (both escaped) in
// <LocalApplicationData>/<fileName or "settings">.txt, read and written on every call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
    public class FileSettings : ISettings
    {
        static readonly object Sync = new object();

        public string GetValueOrDefault(string key, string defaultValue = null, string fileName = null)
        {
            lock (Sync)
                return Read(fileName).TryGetValue(key, out var value) ? value : defaultValue;
        }

        public bool AddOrUpdateValue(string key, string value, string fileName = null)
        {
            lock (Sync)
            {
                var values = Read(fileName);
                values[key] = value;
                var path = PathOf(fileName);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // A key set to null is dropped from the file, so later reads give the caller's
                // default.
                File.WriteAllLines(path, values.Where(v => v.Value != null)
                    .Select(v => Uri.EscapeDataString(v.Key) + "=" + Uri.EscapeDataString(v.Value)));
                return true;
            }
        }

        static Dictionary<string, string> Read(string fileName)
        {
            var path = PathOf(fileName);
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            return File.ReadAllLines(path).Select(l => l.Split('='))
                .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]));
        }

        static string PathOf(string fileName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), (fileName ?? "settings") + ".txt");
        }
    }
}
