// Stand-in for Xamarin.Essentials' Share: the served package throws off a phone. It only hands the
// request to whatever the host set in Handler (the host shows it); with no host it does nothing.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Share
    {
        public static Func<ShareTextRequest, Task> Handler { get; set; }

        public static Task RequestAsync(ShareTextRequest request)
        {
            return Handler != null ? Handler(request) : Task.CompletedTask;
        }
    }
}
