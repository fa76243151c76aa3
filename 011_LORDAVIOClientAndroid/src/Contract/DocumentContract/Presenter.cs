using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Project;
using LORDAVIO.IOS.Common;
using LORDAVIO.Mobile.Common.Helper;
using LORDAVIO.Mobile.Common.Manager;

namespace LORDAVIO.Client.Android.Contract.DocumentContract
{
    /// <summary>
    /// The document detail screen's presenter: loads the document (or starts a new one of the form type) with its
    /// statuses, workflow actions and user fields into the ViewModel, applies workflow actions and attachments, and
    /// saves through DocumentManager, which stores the document and queues its upload.
    /// </summary>
    public class Presenter : IBasePresenter, IDisposable
    {
        private IView view;
        private readonly long documentId;
        private readonly int prjDocSettingId;
        private readonly DocumentManager documentManager;
        private readonly CxDocument positiveDocument;
        private readonly long splitFromDocumentId;
        private readonly Tuple<int, CxDocument> splitDocument;

        public ViewModel ViewModel { get; }

        public Presenter(IView view, long documentId, int prjDocSettingId, DocumentManager documentManager, DocumentEditType documentEditType,
            CxDocument positiveDocument, long splitFromDocumentId, Tuple<int, CxDocument> splitDocument, CxDocument document, IList<PrjDocSettingDocStatus> documentStatusList)
        {
            this.view = view;
            this.documentId = documentId;
            this.prjDocSettingId = prjDocSettingId;
            this.documentManager = documentManager ?? new DocumentManager();
            this.positiveDocument = positiveDocument;
            this.splitFromDocumentId = splitFromDocumentId;
            this.splitDocument = splitDocument;
            ViewModel = new ViewModel { DocumentEditType = documentEditType, Document = document, DocumentStatusList = documentStatusList };
            if (document != null && document.PrjDocSetting == null)
            {
                document.PrjDocSetting = Ioc.Resolve<IDocumentSettingService>().GetPrjDocSettingWithApprovers(document.PrjDocSettingId, CXApplication.Current.Session.PrjUser.PrjCompanyId);
            }
            if (document != null && documentStatusList == null)
            {
                ViewModel.DocumentStatusList = LoadStatusList(document);
            }
            if (document != null)
            {
                CompleteUserFieldValues(document);
            }
            view?.SetPresenter(this);
        }

        /// <summary>
        /// Each user field of the form type (outside list tables) gets a value on the document, an empty one where it has
        /// none, so the form shows and edits it; a stored value's source text is its UFValue (the save sends Value back).
        /// </summary>
        private void CompleteUserFieldValues(CxDocument document)
        {
            foreach (var uf in document.UserFieldValues.Where(x => string.IsNullOrEmpty(x.Value)))
            {
                uf.Value = uf.UFValue;
            }
            foreach (var field in document.PrjDocSetting.PrjDocSettingUserFieldList.Where(x => string.IsNullOrEmpty(x.TableName)
                && !document.UserFieldValues.Any(v => v.PrjDocSettingUserFieldId == x.Id)))
            {
                var uf = documentManager.GenerateUserfieldValue(document.Id, string.Empty, 0, document.PrjDocSetting, field.UserField.Type, field.Id);
                if (uf != null)
                {
                    uf.RowStatus = RowStatusType.Normal;
                    // A new value takes its id when the document is saved (one each).
                    uf.Id = 0;
                    document.UserFieldValues.Add(uf);
                }
            }
            // A select field's options (none for other fields), which its picker lists and its display text is made from.
            foreach (var uf in document.UserFieldValues.Where(x => x.PrjDocSettingUserField != null && !x.FieldOptions.Any()))
            {
                uf.FieldOptions = Ioc.Resolve<IUserfieldService>().GetUserfieldOptionsByUserfieldId(uf.PrjDocSettingUserField.UserFieldBaseId, false);
            }
        }

        public PrjDocSetting PrjDocSetting => ViewModel.Document?.PrjDocSetting;

        /// <summary>
        /// Loads the document (documentId 0 starts a new one), its statuses, user fields, signatures and workflow
        /// actions, then hands the ViewModel to the view.
        /// </summary>
        public void LoadDocument()
        {
            view?.StartLoading();
            var documentService = Ioc.Resolve<IDocumentService>();
            var prjDocSetting = Ioc.Resolve<IDocumentSettingService>().GetPrjDocSettingWithApprovers(prjDocSettingId, CXApplication.Current.Session.PrjUser.PrjCompanyId);
            CxDocument document;
            if (documentId != 0)
            {
                document = documentService.GetDocument(documentId);
                if (document == null)
                {
                    view?.StopLoading();
                    view?.ShowWarnMessageForDownloadDocument();
                    return;
                }
                document.PrjDocSetting = prjDocSetting ?? document.PrjDocSetting;
            }
            else
            {
                // Save and new starts from the saved document: what was locked on it stays (ResetDocForNewDocument).
                document = positiveDocument != null ? documentManager.ResetDocForNewDocument(positiveDocument.Clone(), prjDocSetting)
                    : documentManager.InitialiseNewDocument(prjDocSetting);
                document.PrjDocSetting = prjDocSetting;
                // A split: the page it was started from gives the document (and row) it is split from.
                var split = splitDocument ?? view?.GetSplitDocument();
                if (split != null)
                {
                    document.SplitFromDocumentId = split.Item2.Id;
                }
                else if (splitFromDocumentId != 0)
                {
                    document.SplitFromDocumentId = splitFromDocumentId;
                }
            }
            document.IsCanNotReply = document.CanNotReply();
            CompleteUserFieldValues(document);

            ViewModel.Document = document;
            ViewModel.PositiveDocument = positiveDocument;
            ViewModel.DocumentStatusList = LoadStatusList(document);
            // A new document starts in its form type's status for new documents.
            if (document.PrjDocSettingDocStatus == null)
            {
                document.PrjDocSettingDocStatus = ViewModel.DocumentStatusList.FirstOrDefault(x => x.DocumentStatus.IsDefaultForNewDocument) ?? ViewModel.DocumentStatusList.FirstOrDefault();
                document.PrjDocSettingDocStatusId = document.PrjDocSettingDocStatus?.Id ?? 0;
            }
            ViewModel.DueDate = document.DueDate;
            ViewModel.OriginalDocumentFieldList = document.UserFieldValues.Select(x => x.Clone()).ToList();
            LoadDisplayUserfieldList();

            var userfieldService = Ioc.Resolve<IUserfieldService>();
            ViewModel.UserSignatureList = userfieldService.GetUserSignature(CXApplication.Current.Session.PrjUser.GlobalUserId);
            ViewModel.SignatureUserFieldList = userfieldService.GetSignatureUserFields(document.PrjDocSetting.PrjDocSettingUserFieldList.Select(x => x.UserFieldBaseId).ToList());
            ViewModel.NeedGpsLocation = document.IsNewDocument;
            ViewModel.EnableSave = !document.IsCanNotReply;
            ViewModel.IsReady = true;

            view?.SetViewModel(ViewModel);
            view?.CheckIsModernForm();
            view?.UpdateUI();
            // The form's workflows go on the status sheet before the actions: with no action applying, that sheet is dropped.
            view?.InitFormWorkflowSheet(Ioc.Resolve<IDocumentSettingService>().GetFormWorkflows(document.PrjDocSettingId));
            RefreshActionButton();
            view?.InitCustomSplitSheet();
            view?.SetTitleBar();
            view?.SetSaveForActionButton();
            view?.StopLoading();
            view?.GetLocation(true);
        }

        /// <summary>The statuses this user may give the document (its form type's viewable statuses, author rules applied).</summary>
        private IList<PrjDocSettingDocStatus> LoadStatusList(CxDocument document)
        {
            var statuses = Ioc.Resolve<IPrjDocSettingDocStatusService>().GetStatuses(document.PrjDocSettingId);
            return ComDocumentManager.CheckAuthorSecurity(document, statuses);
        }

        /// <summary>The user fields the form shows: those not disabled on mobile, in the form type's order.</summary>
        public void LoadDisplayUserfieldList()
        {
            var document = ViewModel.Document;
            var fields = document.UserFieldValues.Where(x => x.PrjDocSettingUserField != null && !x.PrjDocSettingUserField.IsDisabledOnMobile);
            ViewModel.DocumentFieldList = fields.OrderBy(x => x.PrjDocSettingUserField.Sequence).ToList();
            ViewModel.DisableFieldList = document.UserFieldValues.Where(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.IsDisabledOnMobile).ToList();
            foreach (var uf in ViewModel.DocumentFieldList)
            {
                SetUFDisplayText(uf, uf.FieldOptions);
            }
        }

        public void SetUFDisplayText(UserfieldValue userfieldValue, IList<UserFieldOption> options = null)
        {
            ComUserFieldManager.SetUFDisplayText(userfieldValue, options ?? userfieldValue.FieldOptions);
        }

        /// <summary>Workflow actions for the document's status and the fields that drive them, as the action sheet.</summary>
        public void RefreshActionButton()
        {
            var document = ViewModel.Document;
            var actions = document.IsNewDocument ? new List<StatusAction>()
                : StatusActionHelper.GetStatusActions(document, CXApplication.Current.Session.PrjUserId, ViewModel.ActionButtonPrjUFIds);
            ViewModel.StatusActionList = actions.ToList();
            ViewModel.IsCompleteLoadDisplayStatus = true;
            view?.InitStatusActionSheet(ViewModel.StatusActionList);
            view?.ResetApproveButtons(ViewModel.StatusActionList.Any());
        }

        public bool IsApplyWorkflow()
        {
            return ViewModel.StatusActionList.Any();
        }

        /// <summary>
        /// Applies a confirmed workflow action: the new status, the addressees and copied users it names (each
        /// handed to the callbacks) and its due date, then saves the document.
        /// </summary>
        public void HandleStatusActionClick(StatusAction statusAction, string selectedOptionValue, Action<CxAddressee> addAttention, Action<CxAddressee> addInfo)
        {
            var document = ViewModel.Document;
            if (statusAction.HasStatusCri && !string.IsNullOrEmpty(statusAction.StatusValue))
            {
                var status = ViewModel.DocumentStatusList.FirstOrDefault(x => x.DocumentStatus.Name == statusAction.StatusValue);
                if (status != null)
                {
                    document.PrjDocSettingDocStatus = status;
                    document.PrjDocSettingDocStatusId = status.Id;
                }
            }
            if (statusAction.HasAttentionCri && statusAction.AttentionCrterionType == QueryBuilderCriterionType.Value)
            {
                foreach (var address in GetAddressees(statusAction.OperatorType, statusAction.AttentionValue, selectedOptionValue))
                {
                    addAttention?.Invoke(address);
                }
            }
            if (statusAction.HasInfoCri && statusAction.InfoCrterionType == QueryBuilderCriterionType.Value)
            {
                foreach (var address in GetAddressees(statusAction.InfoOperatorType, statusAction.InfoValue, selectedOptionValue))
                {
                    addInfo?.Invoke(address);
                }
            }
            if (statusAction.HasDueDateCri && statusAction.DueDateCrterionType == QueryBuilderCriterionType.Value && !string.IsNullOrEmpty(statusAction.DueDateValue)
                && document.PrjDocSetting.PrjDocSettingSecurity.CanEditDueDate)
            {
                var project = Ioc.Resolve<IProjectService>().GetProject(CXApplication.Current.Session.ProjectId);
                document.DueDate = ComDocumentManager.AddDelayDays(ViewModel.DueDate, int.Parse(statusAction.DueDateValue),
                    document.PrjDocSetting.DocumentSetting.DocumentSettingDetails.ExcludeWeekend, project.WeekStartDay, project.WeekEndDay);
            }
            view?.SaveDocument(false);
        }

        private IEnumerable<CxAddressee> GetAddressees(OperatorType operatorType, string value, string selectedOptionValue)
        {
            var document = ViewModel.Document;
            var codes = new List<string>();
            switch (operatorType)
            {
                case OperatorType.BasedOnCombo:
                    codes.Add(document.GetPreAttentionUser());
                    break;
                case OperatorType.AuthorUser:
                    codes.Add(document.AuthorPrjUserCode);
                    break;
                case OperatorType.Users:
                    codes.AddRange(value.Split(','));
                    break;
                case OperatorType.BasedOnUserfield:
                case OperatorType.UserMultiple:
                    int.TryParse(value, out int ufId);
                    var uf = document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserFieldBaseId == ufId);
                    if (operatorType == OperatorType.UserMultiple)
                    {
                        codes.AddRange((uf?.Value ?? string.Empty).Split(','));
                    }
                    else
                    {
                        if (uf != null)
                        {
                            codes.AddRange(uf.UserfieldOptionValues.SelectMany(x => x.UserfieldOption.MappingPrjEntityCode.Replace("[AUTHOR]", document.AuthorPrjUserCode).Split(',')));
                        }
                        var option = Ioc.Resolve<IUserfieldService>().GetUserfieldOptionsByUserfieldId(ufId, false).FirstOrDefault(x => x.Code == selectedOptionValue);
                        if (option != null)
                        {
                            codes.AddRange(option.MappingPrjEntityCode.Replace("[AUTHOR]", document.AuthorPrjUserCode).Split(','));
                        }
                    }
                    break;
            }
            codes = codes.Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
            if (!codes.Any())
            {
                return Enumerable.Empty<CxAddressee>();
            }
            var users = Ioc.Resolve<IPrjUserService>().GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, codes.ToArray());
            return users.Select(x => new CxAddressee { DocumentId = document.Id, PrjUserCode = x.PrjUserCode, Description = x.GlobalUser != null ? x.GlobalUser.DisplayName : x.Description }).ToList();
        }

        /// <summary>A new attachment (a file already in the document's folder) added to the document; the save uploads it.</summary>
        public CxAttachment AddPhotoToAttachments(string filePath, int rowIndex, string tableName = null, int prjDocSettingUserfieldId = 0)
        {
            var document = ViewModel.Document;
            if (document.Attachments == null)
            {
                document.Attachments = new List<CxAttachment>();
            }
            string fileName = Path.GetFileName(filePath);
            var attachment = new CxAttachment
            {
                DocumentId = document.Id,
                Name = fileName,
                Description = fileName,
                RealImagePath = filePath,
                UFRowIndex = rowIndex,
                UFTableName = tableName,
                PrjDocSettingUserfieldId = prjDocSettingUserfieldId,
                RowStatus = RowStatusType.Insert,
                FormatType = documentManager.GetAttachType(fileName),
                Id = documentManager.RetrieveNextNegativeAttachmentId(document.Attachments),
            };
            document.Attachments.Add(attachment);
            view?.SetSaveButtonEnable(true);
            return attachment;
        }

        /// <summary>Links an attachment to the attachment-list user field it was added for.</summary>
        public void AddAttachmentToUfValue(CxAttachment attachment, Action<CxAttachment> added)
        {
            var uf = ViewModel.Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserFieldId == attachment.PrjDocSettingUserfieldId && x.RowIndex == attachment.UFRowIndex);
            if (uf == null)
            {
                return;
            }
            var ids = string.IsNullOrEmpty(uf.Value) ? new List<string>() : uf.Value.Split(',').ToList();
            ids.Add(attachment.Id.ToString());
            var saver = Core.Document.UserfieldValueSavers.UserfieldValueSaverFactory.Create(uf, string.Join(",", ids));
            saver.TryAssignValue();
            SetUFDisplayText(uf, uf.FieldOptions);
            added?.Invoke(attachment);
        }

        public IList<CxDocument> LoadDocumentsByIds(IList<long> ids, bool includeSetting)
        {
            var documents = Ioc.Resolve<IDocumentService>().GetDocuments(ids);
            if (includeSetting)
            {
                var settingService = Ioc.Resolve<IDocumentSettingService>();
                foreach (var doc in documents.Where(x => x.PrjDocSetting == null))
                {
                    doc.PrjDocSetting = settingService.GetPrjDocSetting(doc.PrjDocSettingId);
                }
            }
            return documents;
        }

        /// <summary>
        /// Validates the document against its form type and saves it: stored locally and its upload queued. A
        /// missing required field is reported to the view and nothing is saved.
        /// </summary>
        public bool SaveDocument(bool forSaveBtn = true)
        {
            var document = ViewModel.Document;
            var message = Ioc.Resolve<IDocumentService>().ValidateDocumentOnSubmit(document, document.PrjDocSetting);
            if (message != null && !message.isValid)
            {
                view?.ShowWarnMessageForValidateDocument(message.Message.ToString(), false, forSaveBtn);
                return false;
            }
            documentManager.SaveDocument(document);
            ViewModel.OriginalDocumentFieldList = document.UserFieldValues.Select(x => x.Clone()).ToList();
            return true;
        }

        public void Dispose()
        {
            view = null;
        }
    }
}
