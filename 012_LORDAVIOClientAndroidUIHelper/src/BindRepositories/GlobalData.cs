/*
 * Hands out one shared instance for each type T. SharedObject<T> keeps a static field per closed
 * generic type, so every GlobalData object returns the same T.
 */
namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class GlobalData
    {
        public GlobalData()
        {
        }
        public T getInstance<T>() where T : class,new()
        {
            return SharedObject<T>.Instance;
        }

        public class SharedObject<T> where T : class, new()
        {
            private static T sharedObject;

            public static T Instance
            {
                get
                {
                    // The instance is built with the parameterless constructor the first time it
                    // is read.
                    if (sharedObject == null)
                    {
                        sharedObject = new T();
                    }
                    return sharedObject;
                }
            }
        }
    }
}
