/*
 * Saves a UserTimestamp and reads one back by project-user id.
 */
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Core.TimeStamp
{
    public interface ITimeStampRepository
    {
        void SaveTimeStamp(UserTimestamp timestamp);
        UserTimestamp GetTimeStamp(int prjUserId);
    }
}
