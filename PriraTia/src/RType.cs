/*
 * Flight rating, where Red is 0, Yellow 1 and Green 2.
 */
namespace PriraTia
{
    public enum RType
    {
        Red,
        Yellow,
        Green
    }
}
