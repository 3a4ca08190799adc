// Stand-in for the Android animation ticker: signals on a 16 ms Device.StartTimer.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class HostTicker : Ticker
    {
        bool on;

        protected override void EnableTimer()
        {
            on = true;
            Device.StartTimer(TimeSpan.FromMilliseconds(16), () =>
            {
                if (on)
                    SendSignals();
                return on;
            });
        }

        protected override void DisableTimer() => on = false;
    }
}
