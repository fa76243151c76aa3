#pragma warning disable 1591

namespace LORDAVIO.Client.Android.UIHelper
{
	/// <summary>
	///  Helper class that simplifies R resources access for the UIHelper project.
	/// </summary>
	public class Resource : _Microsoft.Android.Resource.Designer.Resource
	{
	}
}
#pragma warning restore 1591
