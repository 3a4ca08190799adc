// Stand-in for the Android head's store page (PriraTia.Droid.ReviewPage): says which app page
// the store would open.
using PriraTia;

namespace Host
{
    public class HostReviewPage : IReviewPage
    {
        public void ReviewStart(string package) => HostRunner.Log("[store] opened page for " + package);
    }
}
