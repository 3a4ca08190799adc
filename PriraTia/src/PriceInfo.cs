namespace PriraTia
{
    /// <summary>
    /// Lowest commercial fare of a list of flights and the link where it is sold.
    /// </summary>
    public class PriceInfo
    {
        public double Amount { get; set; }
        public string Currency { get; set; }
        public string Link { get; set; }
    }
}
