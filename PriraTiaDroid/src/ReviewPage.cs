using Android.Content;

namespace PriraTia.Droid
{
    public class ReviewPage : IReviewPage
    {
        // Opens the package's store page in the Play Store app, or on the web when no app takes it.
        public void ReviewStart(string package)
        {
            try
            {
                Open("market://details?id=" + package);
            }
            catch (ActivityNotFoundException)
            {
                Open("https://play.google.com/store/apps/details?id=" + package);
            }
        }

        static void Open(string url)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
            intent.AddFlags(ActivityFlags.NewTask);
            MainActivity.Instance.StartActivity(intent);
        }
    }
}
