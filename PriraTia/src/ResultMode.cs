namespace PriraTia
{
    /// <summary>
    /// What a ResultPage lists, and the mode a DirectFlightPage shows its flight in (TransferResult
    /// only views).
    /// </summary>
    public enum ResultMode
    {
        Direct = 0,
        ToTransfer = 1,
        FromTransfer = 2,
        TransferResult = 3
    }
}
