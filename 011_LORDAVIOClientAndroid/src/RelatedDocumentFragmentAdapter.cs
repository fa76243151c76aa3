/*
 * Adapter that fills rows of the zRelatedDocumentCell layout from a list of related documents.
 * UpdateDataSource replaces the list and the lock flag, then asks the list to redraw. GetView
 * takes the document at each position and fills in its title, reference, due date, action user,
 * status, divider and attachment icon. While the adapter is locked, IsEnabled reports every row as
 * disabled.
 */
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Sync.QueueManagers;

namespace LORDAVIO.Client.Android;
class RelatedDocumentFragmentAdapter : BaseAdapter
{
    /// <summary>
    /// When true, IsEnabled returns false for every position; only UpdateDataSource sets it.
    /// </summary>
    protected bool isLocked;
    protected PrjUser currentUser;
    protected List<CxDocument> documents = new List<CxDocument>();
    /// <summary>
    /// Used only when the first attention entry has an empty description, to look up a display name
    /// from its user code.
    /// </summary>
    protected DocumentManager documentManager = new DocumentManager();

    public RelatedDocumentFragmentAdapter(PrjUser prjUser)
    {

        currentUser = prjUser;
    }

    public void UpdateDataSource(IEnumerable<CxDocument> documents, bool isLocked)
    {
        // Clearing first means each update replaces the rows rather than appending to them;
        // duplicates in the input are kept.
        this.documents.Clear();
        this.documents.AddRange(documents);
        this.isLocked = isLocked;
        // Called after both the list and the lock flag are set, so the redraw sees the new Count,
        // rows and enabled state together.
        NotifyDataSetChanged();
    }

    public override Java.Lang.Object GetItem(int position)
    {
        return position;
    }

    public override long GetItemId(int position)
    {
        // Ids equal positions, so a document's id changes whenever the list order changes.
        return position;
    }

    public override View GetView(int position, View? convertView, ViewGroup? parent)
    {
        ViewHolder holder = ViewHolder.get(parent.Context, convertView, parent, Resource.Layout.zRelatedDocumentCell, position);


        var item = new ViewItem<TextView, TextView, TextView, TextView, TextView, View, ImageView>(
            holder.getView<TextView>(Resource.Id.tv_title),
            holder.getView<TextView>(Resource.Id.tv_ref),
            holder.getView<TextView>(Resource.Id.tv_action),
            holder.getView<TextView>(Resource.Id.tv_due_date),
            holder.getView<TextView>(Resource.Id.tv_status),
            holder.getView<View>(Resource.Id.vDividerEnd),
            holder.getView<ImageView>(Resource.Id.vAttachmentIcon)
        );

        var doc = documents[position];

        item.Title.Text = Utility.FixBankString(doc.Title);

        // A document with no setting, or whose type's default search layout is value 13, shows
        // only its reference, with "-" in due, action and status.
        if ((doc.PrjDocSetting == null) || (doc.PrjDocSetting.DocumentSetting.DocumentType.DefaultSearchLayoutType == (SearchLayoutType)13))
        {
            item.REF.Text = Utility.FixBankString(doc.Reference);
            item.DUE.Text = "-";
            item.ACTION.Text = "-";
            item.STATUS.Text = "-";
        }
        else
        {
            item.REF.Text = Utility.FixBankString(doc.Reference);
            item.DUE.Text = Connector.Utilities.FriendlyDateFormat(doc.DueDate).ToUpper();
            // Action shows the first attention entry's description, or else the name looked up by
            // its user code. With no entries it shows the current user's display name.
            var faddr = doc.GetAttnList().FirstOrDefault();
            string userName = string.Empty;
            if (faddr != null)
            {
                userName = faddr.Description;
                if (string.IsNullOrEmpty(userName))
                {
                    userName = documentManager.GetUserNameByUserCode(faddr.PrjUserCode);
                }
            }
            else
            {

                userName = currentUser.GlobalUser.DisplayName;
            }

            // Only the last row hides its divider. In the branch above, the divider keeps whatever
            // visibility the reused view already had.
            if (position == documents.Count - 1)
            {
                item.UnderLine.Visibility = ViewStates.Gone;
            }
            else
            {
                item.UnderLine.Visibility = ViewStates.Visible;
            }


            item.ACTION.Text = userName;
            item.STATUS.Text = doc.PrjDocSettingDocStatus.DocumentStatus.Name;
        }


        // Invisible rather than Gone keeps the icon's space, so rows line up whether or not they
        // have attachments.
        item.ATTACHMENTICON.Visibility = (doc.Attachments.Count() > 0) ? ViewStates.Visible : ViewStates.Invisible;

        return holder.getConvertView();
    }

    public override int Count
    {
        get { return documents.Count; }
    }

    public override bool IsEnabled(int position)
    {

        // Locking overrides the base result for every position, including valid ones.
        if (isLocked)
        {
            return false;
        }
        else
        {
            return base.IsEnabled(position);
        }
    }

}
