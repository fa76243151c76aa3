/*
 * Contract for resolving a component by type and releasing one afterwards.
 */
namespace LORDAVIO.Client.Core
{
    public interface IIoc
    {
        T Resolve<T>();
        void Release(object component);
    }
}
