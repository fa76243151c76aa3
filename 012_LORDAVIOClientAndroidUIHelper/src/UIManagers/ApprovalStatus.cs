/*
 * Approval and Pass share Approve's value, so only two distinct values exist.
 */
namespace LORDAVIO.Client.Android.UIHelper.UIManagers
{
   public enum ApprovalStatus
    {
        Approve,
        Reject,
        Approval = Approve,
        Pass = Approve,
    }
}
