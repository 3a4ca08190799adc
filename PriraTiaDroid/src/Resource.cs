/*
 * Before Resource is first used, its static constructor has the Android runtime update resource ID
 * values.
 */
#pragma warning disable 1591

namespace PriraTia.Droid
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.1.111")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
	}
}
