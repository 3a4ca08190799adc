/*
 * Hosts a Xamarin.Forms app on Android. SplashActivity is the launcher and only starts
 * MainActivity. MainActivity stores itself in a static Instance, initializes Forms, gives App the
 * screen size, device ID and culture code, registers ReviewPage for IReviewPage, and then loads
 * App. The assembly attributes make every Forms Entry and Button use the renderers below.
 * YandexMetrikaLib takes MainActivity.Instance as its context, so it needs MainActivity.OnCreate
 * to have run first.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.InputMethodServices;
using Android.Views;
using Android.Widget;
using Com.Yandex.Metrica.Profile;
using AndroidX.AppCompat.App;
using PriraTia;
using PriraTia.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Essentials;
using Com.Yandex.Metrica;


[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Entry), typeof(StaffEntryRenderer))]
[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Button), typeof(UnderlineButtonRenderer))]
namespace PriraTia.Droid
{
    public class YandexMetrikaLib : IYandexMetrikaLib
    {
        public YandexMetrikaLib() { }
        /// <summary>
        /// Builds a user profile that holds one custom string attribute (name set to value) and
        /// sets a fixed profile ID. It then sends the profile through a reporter obtained with
        /// MainActivity.Instance as context, which is null until MainActivity has been created.
        /// </summary>
        public void ReportUserProfileCustomString(string name, string value)
        {
            UserProfileUpdate upd = Com.Yandex.Metrica.Profile.Attribute.CustomString(name).WithValue(value);
            var userProfile = UserProfile.NewBuilder().Apply(upd).Build();
            Com.Yandex.Metrica.YandexMetrica.SetUserProfileID("123654");
            Com.Yandex.Metrica.YandexMetrica.GetReporter(MainActivity.Instance, "YOUR_APPMETRICA_API_KEY").ReportUserProfile(userProfile);

        }
    }
    public static class LinkerPreserve
    {
        /// <summary>
        /// Holds a typeof reference to the SecureStorage implementation; the first use of this
        /// class throws with that type's full name.
        /// </summary>
        static LinkerPreserve() {
            throw new Exception(typeof(Plugin.SecureStorage.SecureStorageImplementation).FullName);
        }
    }
    public class PreserveAttribute : System.Attribute
    {
        public PreserveAttribute() { }
    }

    [Obsolete]
    public class UnderlineButtonRenderer : ButtonRenderer
    {
        public static void Init() { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);

            // Turns off Android's default all-caps button text. The OR with the underline flag
            // keeps any paint flags already set.
            Control.SetAllCaps(false);
            Control.PaintFlags = Control.PaintFlags | PaintFlags.UnderlineText;
        }
    }

    [Obsolete]
    public class StaffEntryRenderer : Xamarin.Forms.Platform.Android.EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);
            // Skipped when no native control exists, since every call below dereferences Control.
            if (Control != null)
            {
                // A plain white drawable replaces the platform's default background and its
                // underline.
                GradientDrawable gd = new GradientDrawable();
                gd.SetColor(Android.Graphics.Color.White);
                Control.SetBackgroundDrawable(gd);
                Control.SetRawInputType(Android.Text.InputTypes.TextFlagMultiLine);
                // Hint text is drawn in light grey, RGB 187,187,187.
                Control.SetHintTextColor(Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.Rgb(187, 187, 187)));
            }
        }

    }

    [Activity(Label = "PriraTia Lite", MainLauncher = false, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.Density, ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true)]
    public class ReviewActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }

    [Activity(Label = "PriraTia Lite", MainLauncher = true, Icon = "@drawable/app_icon", Theme = "@style/SplashTheme", NoHistory = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.Density, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // NoHistory drops the splash from the back stack, so Back from MainActivity does not
            // return here.
            StartActivity(typeof(MainActivity));
        }
    }

    [Activity(Label = "PriraTia Lite", Icon = "@drawable/app_icon", Theme = "@style/MainTheme", MainLauncher = false, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.Density, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        // YandexMetrikaLib and ReviewPage start from this activity.
        public static MainActivity Instance { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Set before base.OnCreate, so code that runs during startup can already reach this
            // activity.
            Instance = this;
            base.OnCreate(savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // Values only the platform knows; the shared pages read them from App.
            App.ScreenWidth = Resources.DisplayMetrics.WidthPixels;
            App.ScreenHeight = Resources.DisplayMetrics.HeightPixels;
            // Android's per-device secure ID, read through this activity's ContentResolver.
            App.DeviceID = Android.Provider.Settings.Secure.GetString(ContentResolver, Android.Provider.Settings.Secure.AndroidId);
            // "lang_COUNTRY": the pages split it on '_'.
            App.CultureCode = Java.Util.Locale.Default.Language + "_" + Java.Util.Locale.Default.Country;
            // Registered before LoadApplication, so App and its pages can already resolve
            // IReviewPage when they are built.
            DependencyService.Register<IReviewPage, ReviewPage>();
            LoadApplication(new App());
        }
    }
}
