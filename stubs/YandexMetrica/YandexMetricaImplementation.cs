// Stand-in for the AppMetrica Xamarin SDK's reporter: keeps each profile's counters and strings
// (by profile id) so they can be read back.
using System.Collections.Generic;

namespace YandexMetricaPCL
{
    public class YandexMetricaImplementation
    {
        public string ProfileID { get; private set; }
        public Dictionary<string, Dictionary<string, object>> Profiles { get; } = new Dictionary<string, Dictionary<string, object>>();

        public void SetUserProfileID(string id)
        {
            ProfileID = id ?? "";
        }

        public void ReportUserProfile(YandexMetricaUserProfile profile)
        {
            lock (Profiles)
            {
                if (!Profiles.TryGetValue(ProfileID ?? "", out var values))
                    Profiles[ProfileID ?? ""] = values = new Dictionary<string, object>();
                foreach (var update in profile.Updates)
                {
                    // Counters add to the stored sum and strings overwrite it; unlike the SDK,
                    // nothing is sent to AppMetrica.
                    if (update.Delta.HasValue)
                        values[update.Name] = (values.TryGetValue(update.Name, out var old) ? (double)old : 0) + update.Delta.Value;
                    else
                        values[update.Name] = update.Value;
                }
            }
        }
    }
}
