/*
 * Static facade over one IIoc container: Set stores it, and Resolve and Release forward to it. Set
 * must run first, since the other two throw NullReferenceException while the container is null; a
 * later Set replaces the container for all subsequent calls.
 */
using LORDAVIO.Client.Connector;

namespace LORDAVIO.Client.Core
{
    public class Ioc
    {
        #region Public Fields

        #region  Singleton

        private static Ioc _instance = new Ioc();

        #endregion Singleton

        #endregion Public Fields

        #region Private Constructors

        private Ioc()
        {
        }

        #endregion Private Constructors

        #region Private Fields

        private IIoc _ioc;

        #endregion Private Fields

        #region Public Methods

        public static void Set(IIoc ioc)
        {
            _instance._ioc = ioc;
        }

        public static T Resolve<T>()
        {
            return _instance._ioc.Resolve<T>();
        }

        public static void Release(object component)
        {
            _instance._ioc.Release(component);
        }

        #endregion Public Methods
    }
}
