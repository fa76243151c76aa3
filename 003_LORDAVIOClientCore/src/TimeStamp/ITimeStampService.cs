/*
 * Service contract for storing and reading a UserTimestamp per project user.
 */
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Core.TimeStamp
{
    public interface ITimeStampService
    {
        void SaveTimeStamp(UserTimestamp timestamp);
        UserTimestamp GetTimeStamp(int prjUserId);
    }
}
