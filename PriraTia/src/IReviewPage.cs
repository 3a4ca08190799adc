namespace PriraTia
{
    /// <summary>
    /// Implemented by the platform: opens the store page of the package for an update.
    /// </summary>
    public interface IReviewPage
    {
        void ReviewStart(string package);
    }
}
