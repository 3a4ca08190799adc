namespace PriraTia
{
    /// <summary>
    /// Fresh data of one flight, or an Alert when the server has none.
    /// </summary>
    public class FlightInfo
    {
        public Flight Flight { get; set; }
        public string Alert { get; set; }
    }
}
