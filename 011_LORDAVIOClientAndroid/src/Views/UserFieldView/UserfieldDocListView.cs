/*
 * View for a userfield whose value is a comma-separated list of document ids. It runs in one of
 * two modes chosen by includeSaveBtn. In add mode it lists related documents not yet linked, which
 * the user ticks and SaveUserField appends to the value. Otherwise it lists the linked documents,
 * opens them on click and can unlink one through RemoveDoc. Both modes build DocumentList in
 * LoadData from the DocGridTabFragment's related documents, filtered by the ids in the value and
 * sorted by Reference, and the adapters read that list and SelectDocIds. After a change the value
 * is assigned through a saver, the fragment cell is refreshed and, for existing documents, the
 * change is sent through DocumentManager.
 */
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Core;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    internal class UserfieldDocListView : UserfieldBaseView
    {
        public List<CxDocument> DocumentList = new List<CxDocument>();
        public DocGridTabFragment? DocGridTabFragment;
        public LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager DocumentManager
            = new LORDAVIO.Client.Android.UIHelper.UIManagers.DocumentManager();
        /// <summary>
        /// Ids ticked in add mode, in click order. The adapter reads them to draw check icons, and
        /// SaveUserField appends them to the value.
        /// </summary>
        public IList<long> SelectDocIds = new List<long>();
        /// <summary>
        /// Id of the document or attachment to unlink, set by a row's remove click just before
        /// RemoveDoc runs.
        /// </summary>
        public string RemoveValue = "";

        AlertView? _offlineAlterView;
        bool _isAddDocument = false;

        public UserfieldDocListView(Context context,
            BaseFragment fragment,
            UserfieldValue ufValue,
            bool includeSaveBtn = true)
            : base(context,
                  fragment,
                  ufValue, includeSaveBtn)
        {

            // includeSaveBtn doubles as the mode switch: true selects the add list and its
            // adapter.
            _isAddDocument = includeSaveBtn;
            SelectedValue = UserfieldValue.Value;
            // DocGridTabFragment stays null when the source fragment is another type, and LoadData
            // then yields an empty list.
            if (SourceFragment is DocGridTabFragment)
            {
                DocGridTabFragment = SourceFragment as DocGridTabFragment;
            }

            // LoadData must run before the adapter is attached, because both adapters size and
            // fill their rows from DocumentList.
            LoadData();
            if (_isAddDocument)
            {
                ContentListView.Adapter = new AddedRelatedDocListAdapter(this);
            }
            else
            {
                ContentListView.Adapter = new RelatedDocListAdapter(this);
            }
            ContentListView.ItemClick += HandleItemSelected;


        }


        private void LoadData()
        {
            // Ids come from UFValue when it is set, so "5,9" gives [5, 9], and otherwise from the
            // DocumentId of each document value. long.Parse throws if a part is not a number.
            var ids = string.IsNullOrEmpty(UserfieldValue.UFValue)
                ? UserfieldValue.UserfieldDocumentValues.Select(x => x.DocumentId).ToList()
                : UserfieldValue.UFValue.Split(',').ToList().ConvertAll(s => long.Parse(s));
            // Without the fragment or any related documents, there is nothing to list.
            if (DocGridTabFragment is default(DocGridTabFragment) || !DocGridTabFragment.RelatedDoucmentList.Any())
            {
                DocumentList = new List<CxDocument>();
                return;

            }
            if (_isAddDocument)
            {
                // Add mode keeps the related documents whose id is not already in the value, so
                // with ids [5, 9] the documents 5 and 9 are left out.
                DocumentList = DocGridTabFragment.RelatedDoucmentList.Where(x => !ids.Any(y => y == x.Id))
                                                   .OrderBy(x => x.Reference)
                                                   .ToList();


            }
            else
            {
                DocumentList = DocGridTabFragment.RelatedDoucmentList.Where(x => ids.Any(y => y == x.Id))
                                    .OrderBy(x => x.Reference)
                                    .ToList();

            }

        }

        public void RemoveDoc()
        {
            // Rebuilds UFValue without RemoveValue. For example, "5,9,12" with RemoveValue "9"
            // becomes "5,12". List.Remove drops only the first matching entry.
            System.Action action = (() =>
            {
                if (UserfieldValue == null || string.IsNullOrEmpty(RemoveValue))
                {
                    return;
                }

                var ufValue = UserfieldValue.UFValue;
                if (!string.IsNullOrEmpty(ufValue))
                {
                    var ufValueList = ufValue.TrimedSplit(",").ToList();
                    if (ufValueList.Contains(RemoveValue))
                    {
                        ufValueList.Remove(RemoveValue);
                    }
                    ufValue = string.Join(",", ufValueList.ToArray());
                }

                UserfieldValueSaverBase userFieldSaver = UserfieldValueSaverFactory.Create(UserfieldValue, ufValue);
                userFieldSaver.TryAssignValue();
                UserfieldValue.UFValue = ufValue;

                // The action runs on a pool thread through Task.Run, so the list refresh is posted
                // to the fragment's UI handler.
                DocGridTabFragment.UpdateCell();
                SourceFragment.UIHandler.Post(() =>
                {
                    UpdateUI();
                });
                var isNewDocument = DocGridTabFragment._Activity.Document.IsNewDocument;
                // For a new document, the change stays in the local value and is not passed to
                // SaveUserFieldValue.
                if (isNewDocument) return;

                //update docsetting
                DocumentManager.SaveUserFieldValue(UserfieldValue, false, RemoveValue, true);
                return;
            });
            var title = "Remove Document";
            var message = "Removing this Form will un-link it from this row. What would you like to do?";

            AlertView alert = new AlertView(title, message, null,
              new string[] { "Cancel", "Remove" },
              null,
             Context, AlertViewStyle.Alert, (s, e) =>
             {
                 // Button index 1 is "Remove", the second entry of the button array. Any other
                 // choice discards the action.
                 if (e == 1)
                 {
                     Task.Run(action);
                 }
                 else
                 {
                     action = null;
                 }
             });
            alert.Show();
        }
        void HandleItemSelected(object? sender, AdapterView.ItemClickEventArgs e)
        {
            if (_isAddDocument)
            {
                // The clicked row's own view is used, because GetChildAt counts visible children
                // only and would not match the adapter position once the list is scrolled.
                var view = e.View;
                ViewHolder viewHolder = view.Tag as ViewHolder;
                ImageView selectedImageView = viewHolder.getView<ImageView>(Resource.Id.checkIcon);
                var selectedDoc = DocumentList[e.Position];
                var id = selectedDoc.Id;
                // Ticking flips both SelectDocIds and the row's icon at once. The adapter redraws
                // from SelectDocIds when the row is rebound.
                if (SelectDocIds.Contains(id))
                {
                    SelectDocIds.Remove(id);
                    selectedImageView.SetImageResource(Resource.Drawable.unchecked_final);
                }
                else
                {
                    SelectDocIds.Add(id);
                    selectedImageView.SetImageResource(Resource.Drawable.checked_final);
                }
                return;
            }
            // Clicks on placeholder rows past the loaded documents are ignored.
            if (e.Position >= DocumentList.Count) return;
            var doc = DocumentList[e.Position];
            // A document with no setting, or whose type defaults to the publish distribution list
            // layout, opens its latest revision for the session's project user in the publication
            // space. Other documents open their detail screen.
            if (doc.PrjDocSetting is default(PrjDocSetting)
                || doc.PrjDocSetting.DocumentSetting.DocumentType.DefaultSearchLayoutType
                == SearchLayoutType.PublishDistributionList)
            {
                //start publishspace
                var revisionService = Ioc.Resolve<IRevisionService>();
                Revision revision = revisionService.GetLatestRevisionByDocId(doc.Id, CXApplication.Current.Session.PrjUserId);
                PublicationSpaceDocActivity.StartActivity(SourceFragment, revision, 0);
            }
            else
            {
                DocumentDetailActivity.StartActivity(SourceFragment, doc.Id, doc.PrjDocSettingId, SourceFragment, 0);
            }

        }

        public void UpdateUI()
        {
            // The list is rebuilt from the current value first, so the adapter's
            // NotifyDataSetChanged draws the filtered and sorted documents.
            LoadData();
            var adapter = ContentListView.Adapter as BaseAdapter;
            adapter.NotifyDataSetChanged();
        }

        public override void SaveUserField()
        {
            if (_isAddDocument)
            {
                // Selected ids are appended to the existing value. A value of "5" with selections
                // 9 and 12 becomes "5,9,12", and an empty value starts with the first id and no
                // leading comma.
                String value = UserfieldValue.Value;
                List<string> values = new List<string>();
                foreach (long id in SelectDocIds)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        value = id.ToString();
                    }
                    else
                    {
                        value = value + "," + id.ToString();
                    }
                    // values collects only the newly selected ids, for example "9,12", which is
                    // what SaveUserFieldValue receives.
                    values.Add(id.ToString());
                }

                UserfieldValueSaverBase userFieldSaver = UserfieldValueSaverFactory.Create(UserfieldValue, value);
                userFieldSaver.TryAssignValue();
                UserfieldValue.UFValue = value;

                // Outside add mode this method does nothing.
                DocGridTabFragment.UpdateCell();
                var isNewDocument = DocGridTabFragment._Activity.Document.IsNewDocument;
                if (!isNewDocument)
                {
                    DocumentManager.SaveUserFieldValue(UserfieldValue, true, string.Join(",", values.ToArray()), true);
                }
            }
        }

        public override string GetValueForTitle()
        {
            // The view title is the userfield's description in upper case.
            return UserfieldValue.PrjDocSettingUserField.UserField.Description.ToUpper();
        }


    }
}
