using System;

namespace PriraTia
{
    public class HistoryElement
    {
        public string OriginId { get; set; }
        public string DestinationId { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string OriginName { get; set; }
        public string DestinationName { get; set; }
        public DateTime SearchDate { get; set; }
        public int Pax { get; set; }
        public string StringDate { get { return SearchDate.ToString("dd MMM yyyy", App.cultureDate); } set { } }
    }
}
