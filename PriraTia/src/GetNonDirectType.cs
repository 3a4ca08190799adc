namespace PriraTia
{
    /// <summary>
    /// Whether the extended search also looks for transfer flights.
    /// </summary>
    public enum GetNonDirectType
    {
        Off,
        Auto
    }
}
