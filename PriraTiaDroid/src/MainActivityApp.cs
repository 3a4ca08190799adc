using Android.App;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms;

namespace PriraTia.Droid
{
    [Activity(Label = "PriraTia Lite", Icon = "@drawable/app_icon", Theme = "@style/MainTheme", MainLauncher = false, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.Density, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        // YandexMetrikaLib and ReviewPage start from this activity.
        public static MainActivity Instance { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Instance = this;
            base.OnCreate(savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // Values only the platform knows; the shared pages read them from App.
            App.ScreenWidth = Resources.DisplayMetrics.WidthPixels;
            App.ScreenHeight = Resources.DisplayMetrics.HeightPixels;
            App.DeviceID = Android.Provider.Settings.Secure.GetString(ContentResolver, Android.Provider.Settings.Secure.AndroidId);
            // "lang_COUNTRY": the pages split it on '_'.
            App.CultureCode = Java.Util.Locale.Default.Language + "_" + Java.Util.Locale.Default.Country;
            DependencyService.Register<IReviewPage, ReviewPage>();
            LoadApplication(new App());
        }
    }
}
