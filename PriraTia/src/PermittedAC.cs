/*
 * Entry of the JSON array that ApiService.GetPermittedAC reads from permitted.
 */
namespace PriraTia
{
    public class PermittedAC
    {
        public string Permit { get; set; }
    }
}
