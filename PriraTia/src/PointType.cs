/*
 * Two-value enum marking a point as origin or destination.
 */
namespace PriraTia
{
    public enum PointType
    {
        Origin,
        Destination
    }
}
