/*
 * Stopover entry of the TransferPoints and ResultTransferPoints lists in ExtendedResult.
 */
namespace PriraTia
{
    public class TransferPoint
    {
        public string Name { get; set; }
        public string Origin { get; set; }
        public string CountryName { get; set; }
    }
}
