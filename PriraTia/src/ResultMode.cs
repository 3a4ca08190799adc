namespace PriraTia
{
    /// <summary>
    /// What a ResultPage lists; the values are DirectFlightPage's modes (3 only views).
    /// </summary>
    public enum ResultMode
    {
        Direct = 0,
        ToTransfer = 1,
        FromTransfer = 2,
        TransferResult = 3
    }
}
