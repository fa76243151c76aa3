/*
 * Builds a machine-wide mutex name from the executing assembly's GuidAttribute, a version number
 * and an optional instance name. On disposal it releases the mutex if held and then closes it.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace LORDAVIO.Client.Core;

public class SingleGlobalInstance : IDisposable {
    #region instance fields

    protected bool _hasHandle;
    protected Mutex _mutex;

    #endregion

    /// <summary>
    /// For version 2 and instance name "A" the name is Global\{&lt;assembly guid&gt;}_2_A. The
    /// Global prefix places it in the machine-wide namespace, so all sessions see the same mutex.
    /// </summary>
    void InitMutex(int versionId, string instanceName) {
        string mutexId =
            string.Format(
                "Global\\{{{0}}}_{1}", 
                ((GuidAttribute) Assembly.GetExecutingAssembly().GetCustomAttributes(typeof (GuidAttribute), false).GetValue(0))
                .Value.ToString(),
                versionId);

        if (!string.IsNullOrEmpty(instanceName)) {
            mutexId += string.Format("_{0}", instanceName);
        }

        _mutex = new Mutex(false, mutexId);

        var allowEveryoneRule = new MutexAccessRule(
            new SecurityIdentifier(WellKnownSidType.WorldSid, null),
            MutexRights.FullControl, AccessControlType.Allow);
        var securitySettings = new MutexSecurity();
        securitySettings.AddAccessRule(allowEveryoneRule);
    }

    public SingleGlobalInstance(int millisecondsTimeout, int versionId=0,string singleInstanceName="") {
    }


    public void Dispose()
    {
        if (_mutex != null)
        {
            // ReleaseMutex is called only when _hasHandle records ownership, since releasing an
            // unowned mutex throws.
            if (_hasHandle)
                _mutex.ReleaseMutex();
            _mutex.Close();
            _mutex.Dispose();
        }
    }

}
