// Stand-in for the Android device info: a portrait phone screen of the given pixels at density 3.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class HostDeviceInfo : DeviceInfo
    {
        public HostDeviceInfo(int width, int height)
        {
            PixelScreenSize = new Size(width, height);
            ScaledScreenSize = new Size(width / ScalingFactor, height / ScalingFactor);
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize { get; }

        public override Size ScaledScreenSize { get; }

        public override double ScalingFactor => 3;
    }
}
