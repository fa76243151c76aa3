/*
 * Saves and loads per-user timestamp records through the SQLite session, logging and swallowing
 * any exception. A save inserts or updates the record, and a load matches the given user id
 * against the record's Id, returning null when nothing matches or the query fails.
 */
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.TimeStamp;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using System.Linq;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class TimeStampRepository : ITimeStampRepository
    {
        public void SaveTimeStamp(UserTimestamp timestamp)
        {
            try
            {
                SqliteSession.SaveOrUpdate(timestamp);
            }
            catch (System.Exception ex)
            {
                // The error is logged with the timestamp and not rethrown, so callers get no sign
                // that the save failed.
                LogHelper.Error(this, ex, new object[] { timestamp });
            }
        }

        public UserTimestamp GetTimeStamp(int prjUserId)
        {
            try
            {
                return SqliteSession
                    .Query<UserTimestamp>(x => x.Id == prjUserId).FirstOrDefault();
            }
            catch (System.Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { prjUserId });
            }

            return null;
        }
    }
}
