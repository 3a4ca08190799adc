/*
 * Carries one flight as Json.NET fills it from server answers in ApiService, and as favourites
 * keep it inside FlightWithPax. SomeFunctions treats two flights as the same when
 * MarketingCarrier, FlightNumber and DepartureDateTime agree to the minute.
 */
using System;

namespace PriraTia
{
    /// <summary>
    /// One flight as the server sends it. Duration is in minutes; NumSeatsForBookingClass holds a
    /// class letter and a seat count per entry, such as "Y9".
    /// </summary>
    public class Flight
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
        /// <summary>
        /// Null when the answer carries no distance, which keeps a missing distance apart from a
        /// zero one.
        /// </summary>
        public int? OriginDistance { get; set; }
        public int? DestinationDistance { get; set; }
        /// <summary>
        /// Part of the flight key, formatted yyyy-MM-dd HH:mm, so two departures that differ only
        /// in seconds get the same key.
        /// </summary>
        public DateTime DepartureDateTime { get; set; }
        public DateTime ArrivalDateTime { get; set; }
        public int Duration { get; set; }
        public RType Rating { get; set; }
        public string AllPlaces { get; set; }
        public string[] NumSeatsForBookingClass { get; set; }
        public int? CntSAPassenger { get; set; }
        public double C { get; set; }
        public double Forecast { get; set; }
        public string Accuracy { get; set; }
    }
}
