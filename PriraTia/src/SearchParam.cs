using System;

namespace PriraTia
{
    /// <summary>
    /// The search form's values: point ids for the request, codes (empty for a city) and names
    /// for titles.
    /// </summary>
    public class SearchParam
    {
        public string OriginId { get; set; }
        public string DestinationId { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string OriginName { get; set; }
        public string DestinationName { get; set; }
        public string OriginCountry { get; set; }
        public string DestinationCountry { get; set; }
        public DateTime SearchDate { get; set; }
        public int Pax { get; set; }
    }
}
