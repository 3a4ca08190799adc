namespace PriraTia
{
    /// <summary>
    /// A past search as the history list shows it.
    /// </summary>
    public class HistoryElement : SearchParam
    {
        public string StringDate { get { return SearchDate.ToString("dd MMM yyyy", App.cultureDate); } set { } }
    }
}
