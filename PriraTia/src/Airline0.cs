using Xamarin.Forms;

namespace PriraTia
{
    public class Airline0
    {
        public string Code { get; set; }
        public string Airline { get; set; }
        public ImageSource ImagePath
        {
            // Resource name is built from Code, e.g. code "SU" gives "PriraTia.logo._SU.png".
            get { return ImageSource.FromResource("PriraTia.logo._" + Code + ".png");
        }
            set { }
        }
    }
}
