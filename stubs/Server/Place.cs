// Stand-in for the backend's location records: a city (no Code) or one of its airports.
namespace Server
{
    public sealed class Place
    {
        public int Id;
        public string Name, NameEn, Code, Country;
        public int CityId, Utc;
        public int? Km;

        /// <summary>The record as the app's Location reads it.</summary>
        public object AsLocation()
        {
            return new { Id, Name, Name_en = NameEn, Code, Name_country = Country };
        }
    }
}
