// Stand-in for Xamarin.Forms.Platform.Android's platform services, with no screen: the UI
// thread and timers are the UiLoop's, font sizes Android's, a native size a plain 100 x 20,
// and an opened link is printed.
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class HostPlatformServices : IPlatformServices
    {
        readonly UiLoop loop;

        public HostPlatformServices(UiLoop loop) => this.loop = loop;

        public bool IsInvokeRequired => !loop.OnUiThread;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => loop.Enqueue(action);

        public void StartTimer(TimeSpan interval, Func<bool> callback) => loop.StartTimer(interval, callback);

        public Ticker CreateTicker() => new HostTicker();

        public Assembly[] GetAssemblies() => new[] { typeof(PriraTia.App).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()).Distinct().ToArray();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        // Android's sizes (sp) for Default, Micro, Small, Medium, Large, Body, Header, Title, Subtitle, Caption.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
            new[] { 14, 10, 14, 17, 22, 16, 96, 24, 16, 12 }[(int)size];

        public Color GetNamedColor(string name) => Color.Default;

        public void OpenUriAction(Uri uri) => HostRunner.Log("[link] " + uri);

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void QuitApplication() => HostRunner.Log("[app] quit");

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));
    }
}
