namespace PriraTia
{
    /// <summary>
    /// Implemented by the platform: reports a string to the analytics user profile.
    /// </summary>
    public interface IYandexMetrikaLib
    {
        void ReportUserProfileCustomString(string name, string value);
    }
}
