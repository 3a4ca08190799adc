/*
 * Fetches airline and location JSON through App.ApiServ and caches each as a file, ac.json or
 * loc.json, in the local application data folder, then reads those files back on demand. When no
 * cached file exists, location reads fall back to an embedded resource, while airline reads return
 * an empty string. The app token is stored and reloaded through Plugin.Settings under "app_token"
 * and mirrored into App.Token. Deleting the cached files makes the next read use the fallback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace PriraTia
{
    public class LoadService
    {
        public LoadService()
        {
        }

        public async Task LoadAirlines()
        {
            var json = await App.ApiServ.LoadAirlines();
            // Appends the received length to App.TestMesage; a 1234-character response adds "
            // json[1234]".
            App.TestMesage = App.TestMesage + " json["+ json.Length.ToString()+"]";

            string filePath = GetFilePath("ac.json");
            // File.CreateText truncates any existing cache, so each load fully replaces the
            // previous contents.
            using (StreamWriter writer = File.CreateText(filePath))
            {
                await writer.WriteAsync(json);
            }


        }

        public async Task LoadLocations()
        {
            var json = await App.ApiServ.LoadLocations();

            string filePath = GetFilePath("loc.json");
            using (StreamWriter writer = File.CreateText(filePath))
            {
                await writer.WriteAsync(json);
            }

        }

        public void DelLocationsFile()
        {
            string filePath = GetFilePath("loc.json");
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        public string ReadLocations()
        {
            string json = "";
            string filePath = GetFilePath("loc.json");
            if (File.Exists(filePath))
            {
                using (StreamReader rd = File.OpenText(filePath))
                {
                    json = rd.ReadToEnd();
                }
            }
            else
            {
                //читаем первоначальный файл из ресурсов
                var calAssembly = typeof(FlightsPage).GetTypeInfo().Assembly;
                // The resource is looked up by namespace-qualified name in the assembly that
                // contains FlightsPage, which is the shipped starting data.
                Stream stream = calAssembly.GetManifestResourceStream("PriraTia.locations.json");
                using (StreamReader rd = new StreamReader(stream))
                {
                    json = rd.ReadToEnd();
                }
            }

            return json;
        }

        public string ReadAirlines()
        {
            string json = "";
            string filePath = GetFilePath("ac.json");
            // With no cached file the caller gets an empty string, not null.
            if ( File.Exists(filePath)) {
                using (StreamReader rd = File.OpenText(filePath))
                {
                    json = rd.ReadToEnd();
                }
            }
            return json;
        }

        public void SaveToken(string token)
        {
            Plugin.Settings.CrossSettings.Current.AddOrUpdateValue("app_token", token);
            App.Token = token;
        }
        public string LoadToken()
        {            
            string token = null;
            try
            {
                // Any exception while reading settings is swallowed and leaves token null;
                // App.Token is then overwritten with that null.
                token = Plugin.Settings.CrossSettings.Current.GetValueOrDefault("app_token", null);
            }
            catch { }
            App.Token = token;
            return token;
        }

        public void DelResource()
        {
            string filePath = GetFilePath("ac.json");
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            filePath = GetFilePath("loc.json");
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Both cache files resolve to the same LocalApplicationData folder, so all save, read and
        /// delete methods agree on paths.
        /// </summary>
        string GetFilePath(string filename)
        {
            return Path.Combine(GetSharePath(), filename);
        }
        string GetSharePath()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
        }

    }
}
