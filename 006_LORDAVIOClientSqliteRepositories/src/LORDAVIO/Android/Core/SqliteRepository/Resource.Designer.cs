#pragma warning disable 1591

namespace LORDAVIO.Android.Core.SqliteRepository {
	public class Resource : global::_Microsoft.Android.Resource.Designer.Resource {
		
		public Resource() {
		}
	}
}
#pragma warning restore 1591
