/*
 * Reads and saves a project user's UserTimestamp through the injected repository. Reads never
 * return null: a default record is built when nothing is stored.
 */
using LORDAVIO.Client.Connector.ClientObjects;


namespace LORDAVIO.Client.Core.TimeStamp
{
    public class TimeStampService : ITimeStampService
    {
        #region instance fields

        private ITimeStampRepository _timeStampRepository;

        #endregion

        #region Constructors and Destructors

        public TimeStampService(ITimeStampRepository timeStampRepository)
        {
            _timeStampRepository = timeStampRepository;
        }

        #endregion


        #region ITimeStampService 成员

        public void SaveTimeStamp(Connector.ClientObjects.UserTimestamp timestamp)
        {
            _timeStampRepository.SaveTimeStamp(timestamp);
        }

        public Connector.ClientObjects.UserTimestamp GetTimeStamp(int prjUserId)
        {
            Connector.ClientObjects.UserTimestamp timeStamp = _timeStampRepository.GetTimeStamp(prjUserId) ;
            // When no record is stored, a new UserTimestamp with Id set to prjUserId is returned;
            // for user 42, that gives Id 42. This object is not saved.
            return timeStamp ?? new Connector.ClientObjects.UserTimestamp {Id = prjUserId};
        }

        #endregion
    }
}
