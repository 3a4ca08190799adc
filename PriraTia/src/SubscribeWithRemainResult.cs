namespace PriraTia
{
    /// <summary>
    /// Answer to a subscription: an Alert on refusal, else the minutes to the first push and the
    /// subscriptions left.
    /// </summary>
    public class SubscribeWithRemainResult
    {
        public string Alert { get; set; }
        public int Before_push { get; set; }
        public int Remain { get; set; }
    }
}
