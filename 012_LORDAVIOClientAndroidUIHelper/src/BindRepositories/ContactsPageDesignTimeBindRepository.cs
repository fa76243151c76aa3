/*
 * Implements all four contacts load methods with empty bodies, so calls return immediately and
 * this class never raises a completion event.
 */
using LORDAVIO.Client.Connector;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class ContactsPageDesignTimeBindRepository : ContactsPageBindRepository
    {
        public override void LoadDistributionAsync(int projectId, string docSettingCode)
        {
        }

        public override void LoadGroupsAsync(int projectId, int prjUserId)
        {
        }

        public override void LoadContactsAsync(int projectId, int prjUserId)
        {
        }

        public override void LoadContactAsync(int userId)
        {
        }
    }
}
