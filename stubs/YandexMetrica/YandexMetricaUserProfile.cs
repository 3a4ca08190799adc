// Stand-in for the AppMetrica Xamarin SDK's user profile: the updates applied to it.
using System.Collections.Generic;

namespace YandexMetricaPCL
{
    public class YandexMetricaUserProfile
    {
        public List<UserProfileUpdate> Updates { get; } = new List<UserProfileUpdate>();

        public void Apply(UserProfileUpdate update)
        {
            Updates.Add(update);
        }
    }
}
