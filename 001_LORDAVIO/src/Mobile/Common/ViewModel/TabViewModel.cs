/*
 * Turns a list of CxDocument records into the DocumentModel rows of a tabbed document list,
 * reusing rows that already exist and highlighting search keywords. CoverToTabViewModel removes
 * rows with no matching document and reloads the status group cache. It then finds or creates a
 * row for each document and fills it through CoverToDocModel. That method copies the fields,
 * builds the addressee text, calls UpdateFormattedString for the highlight spans, derives the
 * status colours from the cached groups and picks a thumbnail. TabModelSource persists between
 * calls, so views bound to it see rows added and removed instead of a new collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Mobile.Common.Drawing;
using LORDAVIO.Mobile.Common.Helper;
using LORDAVIO.Mobile.Common.Manager;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;


namespace LORDAVIO.Mobile.Common.ViewModel
{
    public class TabViewModel
    {

        /// <summary>
        /// Appends one plain span to each of the four formatted strings, then replaces the Title,
        /// Action or Reference span with three spans split around the first keyword found in that
        /// field. For example, a title of "Site Plan" searched with "plan" becomes "Site ", a
        /// highlighted "Plan", and an empty span. Spans are only appended, so the caller must pass
        /// fresh FormattedString objects, as CoverToDocModel does.
        /// </summary>
        public void UpdateFormattedString(DocumentModel item, string searchString)
        {


            item.TitleFormat.Spans.Add(new Span
            {
                Text = item.Title,
                TextColor = CXColors.SystemBlack,
                FontAttributes = FontAttributes.Bold,
            });

            item.ActionFormat.Spans.Add(new Span
            {
                Text = item.Action,
                TextColor = CXColors.SystemBlack,
            });

            item.ReferenceFormat.Spans.Add(new Span
            {
                Text = item.Reference,
                TextColor = CXColors.SystemBlack,
            });

            // The due date gets a plain span only and is never searched or highlighted.
            item.DueDateFormat.Spans.Add(new Span
            {
                Text = item.DueDate,
                TextColor = CXColors.SystemBlack,
            });

            var searchStringArray = new List<string>();

            if (!string.IsNullOrEmpty(searchString))
            {
                // Asterisks are stripped before splitting, so "*plan*" searches for "plan".
                // Splitting on single spaces can produce empty keywords when spaces repeat, and
                // the loop skips those.
                searchString = searchString.Replace("*", "");
                searchStringArray = searchString.ToLower().Split(" ").ToList();
            }

            // With a null or empty search string, the list stays empty and the plain spans added
            // above remain as the final result.
            if (searchStringArray.Count > 0)
            {
                // These flags let each field be split only once, for the first keyword in search
                // order that it contains. Later matching keywords leave that field alone.
                var isActionFormat = true;
                var isTitleFormat = true;
                var isReferenceFormat = true;

                var tIndex = 0;
                var actionIndex = 0;
                var refIndex = 0;
                foreach (var keyword in searchStringArray)
                {
                    if (!string.IsNullOrEmpty(keyword))
                    {
                        // The match ignores case under the current culture, and the highlighted
                        // text is taken from the field itself, so its original casing is kept.
                        tIndex = (item.Title).IndexOf(keyword, System.StringComparison.CurrentCultureIgnoreCase);
                        if (tIndex >= 0 && isTitleFormat)
                        {
                            // Clearing removes the single plain span added above before the three
                            // split spans are added.
                            if (isTitleFormat) item.TitleFormat.Spans.Clear();

                            isTitleFormat = false;
                            item.TitleFormat.Spans.Add(new Span
                            {
                                Text = item.Title.Substring(0, tIndex),
                                TextColor = CXColors.SystemBlack,
                                FontAttributes = FontAttributes.Bold,
                            });

                            item.TitleFormat.Spans.Add(new Span
                            {
                                Text = item.Title.Substring(tIndex, keyword.Length),
                                TextColor = CXColors.SystemBlack,
                                BackgroundColor = CXColors.CXHighlightYellow,
                                FontAttributes = FontAttributes.Bold,
                            });

                            // When the keyword ends the title, this tail span is empty.
                            item.TitleFormat.Spans.Add(new Span
                            {
                                Text = item.Title.Substring(tIndex + keyword.Length),
                                TextColor = CXColors.SystemBlack,
                                FontAttributes = FontAttributes.Bold,
                            });
                        }
                        // The Action field is split the same way as the title, but without bold.
                        actionIndex = (item.Action).IndexOf(keyword, System.StringComparison.CurrentCultureIgnoreCase);
                        if (actionIndex >= 0 && isActionFormat)
                        {
                            if (isActionFormat) item.ActionFormat.Spans.Clear();

                            isActionFormat = false;
                            item.ActionFormat.Spans.Add(new Span
                            {
                                Text = item.Action.Substring(0, actionIndex),
                                TextColor = CXColors.SystemBlack,
                            });

                            item.ActionFormat.Spans.Add(new Span
                            {
                                Text = item.Action.Substring(actionIndex, keyword.Length),
                                TextColor = CXColors.SystemBlack,
                                BackgroundColor = CXColors.CXHighlightYellow
                            });

                            item.ActionFormat.Spans.Add(new Span
                            {
                                Text = item.Action.Substring(actionIndex + keyword.Length),
                                TextColor = CXColors.SystemBlack,
                            });
                        }

                        // The Reference field follows the same split as Action.
                        refIndex = (item.Reference).IndexOf(keyword, System.StringComparison.CurrentCultureIgnoreCase);
                        if (refIndex >= 0 && isReferenceFormat)
                        {
                            if (isReferenceFormat) item.ReferenceFormat.Spans.Clear();

                            isReferenceFormat = false;
                            item.ReferenceFormat.Spans.Add(new Span
                            {
                                Text = item.Reference.Substring(0, refIndex),
                                TextColor = CXColors.SystemBlack,
                            });

                            item.ReferenceFormat.Spans.Add(new Span
                            {
                                Text = item.Reference.Substring(refIndex, keyword.Length),
                                TextColor = CXColors.SystemBlack,
                                BackgroundColor = CXColors.CXHighlightYellow
                            });

                            item.ReferenceFormat.Spans.Add(new Span
                            {
                                Text = item.Reference.Substring(refIndex + keyword.Length),
                                TextColor = CXColors.SystemBlack,
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the fields of the passed docModel and returns that same instance. If any step
        /// throws, the error is logged and the partly filled model is still returned.
        /// </summary>
        public DocumentModel CoverToDocModel(CxDocument doc, string searchString, DocListCurrentTab currentTab, DocumentModel docModel)
        {
            try
            {

                docModel.OriginalId = doc.OriginalDocumentId;
                docModel.Id = doc.Id;
                docModel.Title = doc.Title;
                docModel.Reference = doc.Reference;

                // Uses en-US month abbreviations in upper case, so the month shows as, for
                // example, "MAR" between the two-digit day and the four-digit year.
                docModel.DueDate = doc.DueDate.ToString("dd-MMM-yyyy", new CultureInfo("en-us")).ToUpper();

                docModel.StatusName = doc.PrjDocSettingDocStatus.DocumentStatus.Name;

                docModel.Due = doc.DueDate;
                docModel.Created = doc.CreatedDate;
                docModel.Issue = doc.IssuedDate;

                // A row shows as uploading only when the document has a negative Id, is not in
                // conflict, and the network is connected.
                docModel.IsUploading = (!doc.IsConflict) && (doc.Id < 0) && (SyncConnectionManager.NetworkConnected);

                docModel.IsConflict = doc.IsConflict;

                docModel.ThumbAttachmentId = 0;

                docModel.IsLoadingThumb = false;

                // New FormattedStrings are needed on every call because a reused row would
                // otherwise pile up spans from earlier calls to UpdateFormattedString.
                docModel.ActionFormat = new FormattedString();
                docModel.TitleFormat = new FormattedString();
                docModel.ReferenceFormat = new FormattedString();
                docModel.DueDateFormat = new FormattedString();

                docModel.IsNew = doc.IsNewDocument;

                // More than one addressee gives a fixed label, none gives an empty string, and
                // exactly one gives that addressee's description.
                var addresseeList = doc.GetAttnList();

                if (addresseeList.Count > 1)
                {
                    docModel.Action = "Multiple Users";
                }
                else if (addresseeList.Count == 1)
                {
                    var att = addresseeList.FirstOrDefault();

                    // A missing description is looked up by user code. When the code contains '-'
                    // after its first character, the part before the first '-' is looked up as the
                    // company name. For example, "ABC-42" looks up "ABC" for the company and
                    // "ABC-42" for the name. Both results are stored on the addressee.
                    if (string.IsNullOrEmpty(att.Description))
                    {
                        var code = att.PrjUserCode;
                        if (code.IndexOf('-') > 0)
                        {
                            string companyName = ComDocumentManager.GetUserNameByUserCode(code.Substring(0, code.IndexOf('-')));
                            att.CompanyName = companyName;
                            att.Description = ComDocumentManager.GetUserNameByUserCode(code);
                        }
                        else
                        {
                            att.Description = ComDocumentManager.GetUserNameByUserCode(code);
                        }
                    }

                    // The company name is shown in parentheses only on the CC tab, and only when
                    // one is known.
                    docModel.Action = currentTab == DocListCurrentTab.CC && !string.IsNullOrEmpty(att.CompanyName) ? att.Description + "(" + att.CompanyName + ")" : att.Description;
                }
                else
                {
                    docModel.Action = string.Empty;
                }

                UpdateFormattedString(docModel, searchString);

                // If the cache does not yet hold this document's status group, that group is
                // fetched and added. This keeps the method usable when it is called before
                // CoverToTabViewModel has filled the cache.
                if (!_documentStatusGroups.Any() || _documentStatusGroups.FirstOrDefault(x => x.Id == doc.PrjDocSettingDocStatus.DocumentStatus.DocumentStatusGroupId) == null)
                {
                    _documentStatusGroups.AddRange(Ioc.Resolve<IDocumentSettingService>().GetDocumentStatusGroups(new List<long>() { doc.PrjDocSettingDocStatus.DocumentStatus.DocumentStatusGroupId }));
                }

                if (_documentStatusGroups.Any())
                {
                    var color = StatusActionHelper.GetCategoryColor(doc, _documentStatusGroups.FirstOrDefault(x => x.Id == doc.PrjDocSettingDocStatus.DocumentStatus.DocumentStatusGroupId), isIconPath: false);

                    docModel.StatusTextColor = Color.FromArgb(color);
                    // The background is the status colour lightened by 0.5. While the result is
                    // pure white, the lightening drops by 0.12 each step: 0.5, 0.38, 0.26, and so
                    // on. The loop stops once n is no longer above -1, which takes at most
                    // thirteen steps.
                    var n = 0.5f;
                    docModel.StatusColor = Color.FromArgb(color).AddLuminosity(n);

                    while (docModel.StatusColor.Red == 1f && docModel.StatusColor.Green == 1f && docModel.StatusColor.Blue == 1f && n > -1)
                    {
                        n = n - 0.12f;

                        docModel.StatusColor = Color.FromArgb(color).AddLuminosity(n);
                    }
                }


                // Default icons and a placeholder thumbnail are set first, so they remain whenever
                // no cached thumbnail is found.
                docModel.ActionIcon = ImageSource.FromFile("drawable/ActionUser.png");
                docModel.DueDateIcon = ImageSource.FromFile("drawable/data.png");
                docModel.RefIcon = ImageSource.FromFile("drawable/ref.png");
                docModel.ThumbImage = ImageSource.FromFile("drawable/No_Image.png");
                if (doc.Attachments.Any())
                {

                    // Image attachments are tried newest Id first, and the first one whose
                    // thumbnail file exists on disk is used. If image attachments exist but none
                    // has a local thumbnail, IsLoadingThumb stays true.
                    foreach (var attm in doc.Attachments.OrderByDescending(x => x.Id).Where(x => FileDownloadHelper.IsImageFile(x.Name)))
                    {
                        docModel.IsLoadingThumb = true;
                        if (File.Exists(attm.ThumbnailImagePath))
                        {
                            docModel.ThumbImage = ImageSource.FromFile(attm.ThumbnailImagePath);
                            docModel.ThumbAttachmentId = attm.Id;

                            docModel.IsLoadingThumb = false;
                            break;
                        }
                    }


                }
            }
            catch (System.Exception ex)
            {
                LogHelper.Error(this, ex);
            }

            return docModel;
        }

        /// <summary>
        /// This collection is kept across calls and changed in place, so existing row objects keep
        /// their identity.
        /// </summary>
        public ObservableCollection<DocumentModel> TabModelSource = new ObservableCollection<DocumentModel>();
        public IFileService _fileService = Ioc.Resolve<IFileService>();
        /// <summary>
        /// The cache is replaced on each CoverToTabViewModel call and extended on demand by
        /// CoverToDocModel.
        /// </summary>
        protected List<DocumentStatusGroup> _documentStatusGroups = new List<DocumentStatusGroup>();
        /// <summary>
        /// Brings TabModelSource in line with documentList and returns that same collection.
        /// </summary>
        public ObservableCollection<DocumentModel> CoverToTabViewModel(List<CxDocument> documentList, string searchString, DocListCurrentTab currentTab)
        {
            // A null list clears the rows and returns at once. An empty list also clears them, but
            // execution continues, so the status group service is still called with an empty id
            // list.
            if (documentList == null || documentList.Count() == 0)
            {
                TabModelSource.Clear();
                if (documentList == null) return TabModelSource;
            }

            // Drops rows whose Id matches neither the Id nor the OriginalDocumentId of any
            // incoming document. ToList takes a snapshot first, because removing items while
            // enumerating the collection would throw.
            foreach (var item in TabModelSource.Where(x => !documentList.Any(y => y.Id == x.Id || y.OriginalDocumentId == x.Id)).ToList())
            {
                TabModelSource.Remove(item);
            }

            // The distinct status group ids of all documents are gathered so the groups are loaded
            // in one service call instead of per document.
            var statusIds = documentList.Select(x => x.PrjDocSettingDocStatus).Distinct().Select(x => x.DocumentStatus.DocumentStatusGroupId).Distinct().ToList();
            _documentStatusGroups = Ioc.Resolve<IDocumentSettingService>().GetDocumentStatusGroups(statusIds);


            var isAdd = false;

            for (int i = 0; i <= documentList.Count() - 1; i++)
            {
                if (i >= documentList.Count())
                {
                    break;
                }
                var doc = documentList[i];

                // A row is reused when its Id equals either the document's Id or its
                // OriginalDocumentId. After CoverToDocModel runs, the row's Id becomes the
                // document's Id.
                var model = TabModelSource.FirstOrDefault(x => x.Id == doc.Id || x.Id == doc.OriginalDocumentId);

                isAdd = false;

                if (model == null)
                {
                    isAdd = true;
                    model = new DocumentModel();
                }

                // Existing rows are updated where they are, and new rows are appended at the end.
                // The collection order is therefore not rearranged to follow documentList.
                model = CoverToDocModel(doc, searchString, currentTab, model);



                if (isAdd)
                {
                    TabModelSource.Add(model);
                }
            }

            return TabModelSource;
        }
    }
}
