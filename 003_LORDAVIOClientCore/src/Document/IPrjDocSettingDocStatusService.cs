using LORDAVIO.Client.Connector.CXApi;
namespace LORDAVIO.Client.Core.Document
{
    /// <summary>
    /// Looks up the statuses configured for one form setting.
    /// </summary>
    public interface IPrjDocSettingDocStatusService
    {
        /// <summary>
        /// Will return all the status which IsViewable field is true(Active in settings)
        /// </summary>
        IList<PrjDocSettingDocStatus> GetStatuses(int prjDocSettingId, bool includeNotViewable = false);

        PrjDocSettingDocStatus GetPrjDocSettingDocStatusByStautsId(int prjDocSettingDocStatusId);
    }

    /// <summary>
    /// Repository counterpart with the same members and defaults as the service above.
    /// </summary>
    public interface IPrjDocSettingDocStatustRepository
    {
        /// <summary>
        /// Will return all the status which IsViewable field is true(Active in settings)
        /// </summary>
        IList<PrjDocSettingDocStatus> GetStatuses(int prjDocSettingId, bool includeNotViewable = false);

        PrjDocSettingDocStatus GetPrjDocSettingDocStatusByStautsId(int prjDocSettingDocStatusId);
    }
}
