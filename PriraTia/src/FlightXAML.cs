/*
 * Holds one list row with every value already turned into display text, colour or size, so the
 * templates only bind. DepartureDT keeps the real departure time beside its text, so AutomationId
 * can rebuild the flight key and SomeFunctions.GetFlightFromXAMLList can find the Flight the row
 * came from.
 */
using System;
using Xamarin.Forms;

namespace PriraTia
{
    /// <summary>
    /// One row of a flight list, as the row templates bind it.
    /// </summary>
    public class FlightXAML
    {
        public ImageSource AircompanyLogo { get; set; }
        public string MarketingName { get; set; }
        public string MarketingCarrier { get; set; }
        public string FlightNumber { get; set; }
        public int Pax { get; set; }
        public string DepartureDateTime { get; set; }
        /// <summary>
        /// Set it together with MarketingCarrier and FlightNumber; left at its default, the key
        /// ends in 0001-01-01 00:00 and matches no real flight.
        /// </summary>
        public DateTime DepartureDT { get; set; }
        public string Origin { get; set; }
        public string OriginName { get; set; }
        public string OriginDistance { get; set; }
        public string Duration { get; set; }
        public string NextDay { get; set; }
        public string ArrivalDateTime { get; set; }
        public string Destination { get; set; }
        public string DestinationName { get; set; }
        public string DestinationDistance { get; set; }
        public string Seats { get; set; }
        public string FavSource { get; set; }
        public string TransText { get; set; }
        public Color MarkColor { get; set; }
        public Color MarkColor2 { get; set; }
        public Color GridColor { get; set; }
        public double HeightRow0 { get; set; }
        public bool GroupNameVisible { get; set; }
        /// <summary>
        /// "carrier|number|yyyy-MM-dd HH:mm": the key the swipes pass to find the flight again.
        /// </summary>
        public string AutomationId { get { return SomeFunctions.GetFlightKey(MarketingCarrier, FlightNumber, DepartureDT); } set { } }
    }
}
