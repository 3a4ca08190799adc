/*
 * Holds one named string constant, a key for stored values.
 */
namespace PriraTia
{
    public static class CacheKeys
    {
        public const string LAST_USER_ON_APP = "last_user_on_app";
    }
}
