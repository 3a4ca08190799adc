// Part of the phone stand-in: one thing on the screen a command can act on (a button, a tappable
// view, a field, a list row, a carousel).
using Xamarin.Forms;

namespace Host
{
    public class ScreenItem
    {
        public string Kind;     // "button", "tap", "field", "row", "carousel"
        public Element Element; // the view, or for a row its ListView
        public string Name;     // x:Name, when it has one
        public string Text;     // what the screen shows of it
        public int Group;       // for a row: group index (0 when not grouped)
        public int Index;       // for a row: index in its group
        public object Item;     // for a row: its item
    }
}
