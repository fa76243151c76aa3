/*
 * Gives the generated Android resource designer class a name in this namespace through an empty
 * subclass.
 */
namespace LORDAVIO.Android.QueueManager
{
    public class Resource : global::_Microsoft.Android.Resource.Designer.Resource
    {
    }
}
