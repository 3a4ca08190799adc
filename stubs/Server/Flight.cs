// Stand-in for the backend's flight answer: the members of the app's PriraTia.Flight, by the same
// names (Rating: 0 red, 1 yellow, 2 green).
using System;

namespace Server
{
    public sealed class Flight
    {
        public string MarketingCarrier { get; set; }
        public string MarketingName { get; set; }
        public string OperatingCarrier { get; set; }
        public string OperatingName { get; set; }
        public string FlightNumber { get; set; }
        public string EquipmentName { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string DepartureName { get; set; }
        public string ArrivalName { get; set; }
        public string DepartureCityName { get; set; }
        public string ArrivalCityName { get; set; }
        public string DepartureTerminal { get; set; }
        public string ArrivalTerminal { get; set; }
        public int? OriginDistance { get; set; }
        public int? DestinationDistance { get; set; }
        public DateTime DepartureDateTime { get; set; }
        public DateTime ArrivalDateTime { get; set; }
        public int Duration { get; set; }
        public int Rating { get; set; }
        public string AllPlaces { get; set; }
        public string[] NumSeatsForBookingClass { get; set; }
        public int? CntSAPassenger { get; set; }
        public double C { get; set; }
        public double Forecast { get; set; }
        public string Accuracy { get; set; }
    }
}
