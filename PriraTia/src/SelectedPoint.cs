/*
 * Holds a chosen point's id, name, code, country name and PointType, with no logic.
 */
namespace PriraTia
{
    public class SelectedPoint
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public PointType PType { get; set; }
        public string CountryName { get; set; }
    }
}
