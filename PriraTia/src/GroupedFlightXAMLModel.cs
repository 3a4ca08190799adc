using System.Collections.ObjectModel;

namespace PriraTia
{
    /// <summary>
    /// The rows of one departure date, headed by GroupedDateName.
    /// </summary>
    public class GroupedFlightXAMLModel : ObservableCollection<FlightXAML>
    {
        public string GroupedDateName { get; set; }
    }
}
