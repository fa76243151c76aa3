/*
 * Exposes the generated Android resource designer class under this namespace.
 */
namespace LORDAVIO.Android.Core
{
    public class Resource : global::_Microsoft.Android.Resource.Designer.Resource
    {
        public Resource() : base()
        {

        }
    }
}
