/*
 * Lists what the document editing screen offers its presenter. This covers taking a view model,
 * locking the UI and building sheets for status actions, form workflows and splits. It also covers
 * reading location, toggling save controls, saving normally or as a conflict, showing conflict and
 * validation warnings, and switching tabs.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.Views;
using Tup=System.Tuple<int,LORDAVIO.Client.Connector.CXApi.CxDocument>;
namespace LORDAVIO.Client.Android.Contract.DocumentContract
{
	public interface IView:IBaseView<Presenter>
	{
        void SetViewModel(ViewModel viewModel);
		void LockUI();

		void InitStatusActionSheet(IList<StatusAction> statusActions);

        void GetLocation(bool checkOriginalLocationExist = false);

        void SetSaveButtonEnable(bool enable);

        void SetSaveForActionButton(int? tabIndex = null);

        void UpdateUI(int? tabIndex = null);

        void ResetPoorGpsSignal();

		void SaveDocumentAndUpdateUI();

		void SaveDocument(bool forSaveBtn=true);

        void ShowConflictWindow();

		void ShowConflictMessage(string message);
		void SaveDocumentAsConflict();
		/// <summary>
		/// Returns the Tup alias declared above: an int paired with a CxDocument.
		/// </summary>
		Tup GetSplitDocument();
		void ShowWarnMessageForDownloadDocument();
		/// <summary>
		/// The flags default so that a plain validation warning for the save button needs only the
		/// message.
		/// </summary>
		void ShowWarnMessageForValidateDocument(string message,bool onlyShowGpsMissing=false, bool forSaveBtn = true);
		void ResetApproveButtons(bool isHasActionButton);
		void InitFormWorkflowSheet(IList<FormWorkflow> formWorkflows);
		void SetTitleBar();
        void InitCustomSplitSheet();
        void LoadRelatedRevDocuments(long revDocId);

		void HandleUploadDocumentCompleted(long documentId);
		void CheckIsModernForm();
		void SelectTab(int? tabIndex = null);
	}

   
}
