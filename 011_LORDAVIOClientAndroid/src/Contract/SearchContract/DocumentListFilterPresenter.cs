/*
 * Builds the filter screen for a document search from a saved favourite and pushes the grouped
 * filters to the view. LoadData runs on a background task: it adds keyword, status, reference,
 * address and user-field filters to the shared FilterHelper.Current.Filters, writes the
 * favourite's saved criteria back onto them through UpdateFilterListValues, and groups them by
 * FilterType for the view. Contact criteria are then resolved to display names, and the list is
 * re-applied and sent again. InitData stores the favourite in the inherited field that
 * UpdateFilterListValues reads, so it must run before LoadData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;

using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.IOS.Common;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.UIHelper.UIManagers;



namespace LORDAVIO.Client.Android.Contract.SearchContract
{
	public class DocumentListFilterPresenter : Presenter
	{
		/// <summary>
		/// Resolved once in the constructor; it supplies the status list that LoadData passes to
		/// the status filter.
		/// </summary>
		protected IPrjDocSettingDocStatusService prjDocSettingDocStatusService;

		public DocumentListFilterPresenter(IView view) : base(view)
		{
			prjDocSettingDocStatusService = Ioc.Resolve<IPrjDocSettingDocStatusService>();
		}

		/// <summary>
		/// Stores the reset favourite in the inherited field and returns that same instance;
		/// UpdateFilterListValues reads its Criterions later.
		/// </summary>
		public override Favourite InitData(Favourite favourite, ModuleItem moduleItem)
		{
			this.favourite = ComFilterManager.ResetFavourite(favourite);
			return this.favourite;
		}

		private IList<PrjDocSetting> prjDocSettings;

		/// <summary>
		/// The stored settings are read only by LoadData when inAssociate is true, so in that mode
		/// this must be called before LoadData.
		/// </summary>
		public void initPrjDocSetting(IList<PrjDocSetting> prjDocSettings)
		{
			this.prjDocSettings = prjDocSettings;
		}


		/// <summary>
		/// When true, LoadData adds a document-setting filter and loads user fields with a null
		/// setting and id 0 instead of the favourite's setting.
		/// </summary>
		public bool inAssociate;

		public bool init = true;
		/// <summary>
		/// Because this is async void, the caller gets control back at the await and cannot observe
		/// completion or exceptions. A null favourite returns before loading starts.
		/// </summary>
		public override async void LoadData(Favourite favourite)
		{
			if (favourite == null)
			{
				return;
			}

			view.StartLoading();

			await Task.Run(() =>
			{
				IList<PrjDocSettingDocStatus> documentStatuses = prjDocSettingDocStatusService.GetStatuses(favourite.PrjDocSettingId, true);


				if (inAssociate)
				{
					FilterHelper.Current.Filters.AddPrjDocSettingFilter(prjDocSettings);
				}



				ComFilterManager.AddKeywordFilter(favourite.PrjDocSettingId, FilterHelper.Current.Filters);
				ComFilterManager.AddStatusFilter(favourite.PrjDocSettingId, FilterHelper.Current.Filters, documentStatuses);
				ComFilterManager.AddReferenceFilter(favourite.PrjDocSettingId, FilterHelper.Current.Filters);
				ComFilterManager.AddAddressFilter(favourite.PrjDocSettingId, FilterHelper.Current.Filters);

				IList<PrjDocSettingUserField> userFields = null;



				// This inner task is waited on before the outer task carries on to contact
				// resolution, so user-field filters exist before the later SetData call.
				Task.Run(() =>
				{
					if (inAssociate)
					{
						userFields = userfieldService.GetUserfields(null);
						ComFilterManager.AddUserfieldsFilters(0, FilterHelper.Current.Filters, userFields, true);
					}
					else
					{
						userFields = userfieldService.GetUserfields(favourite.PrjDocSettingId, false);
						ComFilterManager.AddUserfieldsFilters(favourite.PrjDocSettingId, FilterHelper.Current.Filters, userFields, true);
					}


					UpdateFilterListValues();




					// GroupBy keeps keys in order of first appearance, so groups follow the order
					// in which the filters were added above.
					var filterList = FilterHelper.Current.Filters.GroupBy(x => x.FilterType).ToList();

					// This first SetData shows the filters before contact names are resolved; the
					// outer task sends a second list afterwards.
					view?.SetData(filterList);

					view?.UpdateUI();
				}).Wait();



				// Contact criteria hold user codes in Value, which are looked up for the current
				// session's project.
				var contactCriterious = favourite.Criterions.Where(x => x.FilterType == FilterType.Contact);


				List<IGrouping<FilterType, FilterValue>> filterList1;
				if (contactCriterious.Any())
				{
					var userEmails = contactCriterious.Select(x => x.Value).ToArray();

					var result = prjUserService.GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, userEmails);

					result.ForEach(u =>
					{
						var criteriou = contactCriterious.FirstOrDefault(x => x.Value == u.PrjUserCode);

						// Filters and criteria are matched on the project-document-setting
						// user-field id. A contact with a GlobalUser shows its DisplayName;
						// otherwise it shows its Description.
						var filter = FilterHelper.Current.Filters.FirstOrDefault(x => x.DocumentField.PrjDocSettingUserField.Id == criteriou.PrjDocSettingUfId);
						if (filter != null)
							filter.DocumentField.DisplayText = u.GlobalUser == null ? u.Description : u.GlobalUser.DisplayName;
					});
				}


				// Applies the criteria again to the same shared filter list, then regroups it and
				// sends it to the view.
				UpdateFilterListValues();

				filterList1 = FilterHelper.Current.Filters.GroupBy(x => x.FilterType).ToList();

				view?.SetData(filterList1);

			});
			// Reached only after the outer task, and the inner task it waits on, complete.
			view?.UpdateUI();
			view?.StopLoading();
		}



		/// <summary>
		/// Returns UserFieldDropomenuItem for CustomText or CustomNumber fields whose filter type
		/// is neither Number nor Text; any other filter keeps its own type. For example, a
		/// ProjectUserfield filter over a CustomNumber field maps to UserFieldDropomenuItem, while
		/// a Text filter over CustomText stays Text.
		/// </summary>
		protected override FilterType GetCriterionFilterType(FilterValue filterValue)
		{
			var isCustomTextOrNumber = filterValue.FilterType != FilterType.Number && filterValue.FilterType != FilterType.Text &&
						   (filterValue.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.CustomText ||
							filterValue.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.CustomNumber);
			if (isCustomTextOrNumber)
			{
				return FilterType.UserFieldDropomenuItem;
			}

			return filterValue.FilterType;
		}

		/// <summary>
		/// The ConnectedUser check wins over the Contact check. Contact filters return the raw
		/// UFValue code, and all other filters return Value, with null turned into an empty string.
		/// </summary>
		protected override string GetCriterionValue(FilterValue filterValue)
		{
			var isConnectedUser = filterValue.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.ConnectedUser;
			var isContactFilter = filterValue.FilterType == FilterType.Contact;


			if (isConnectedUser)
			{
				return filterValue.DocumentField.DisplayText;
			}
			else
			{
				if (isContactFilter)
				{
					return filterValue.DocumentField.UFValue;
				}
				return filterValue.DocumentField.Value == null ? string.Empty : filterValue.DocumentField.Value;
			}
		}


		/// <summary>
		/// For each criterion, this takes the first filter with the same user-field id and skips
		/// criteria that have no match. Keyword and Status filters are left unchanged.
		/// </summary>
		public override void UpdateFilterListValues()
		{
			if (favourite.Criterions == null)
			{
				return;
			}
			// The value and the saver are reused across iterations and reassigned in each case
			// that needs them.
			string value = string.Empty;
			UserfieldValueSaverBase fieldValueSaver = null;

			foreach (var criterion in favourite.Criterions)
			{
				var filter = FilterHelper.Current.Filters.FirstOrDefault(x => x.DocumentField.PrjDocSettingUserField.Id == criterion.PrjDocSettingUfId);
				if (filter != null)
				{
					switch (filter.FilterType)
					{
						case FilterType.Keyword:
							continue;
						case FilterType.Status:
							continue;
						case FilterType.Text:
							// For id -17 the raw criterion value is shown as it is.
							if (filter.DocumentField.PrjDocSettingUserField.Id == -17)
							{
								filter.DocumentField.DisplayText = criterion.Value;
							}
							else
							{
								// Value is a comma-separated list of option codes. With options
								// A→"Alpha", B→"Beta" and C→"Gamma", the value "C,A" gives
								// "Alpha,Gamma", because the order follows FieldOptions. An empty
								// value gives an empty display.
								var options = string.IsNullOrEmpty(criterion.Value)
												  ? new List<string>()
												  : criterion.Value.Split(',').ToList();
								var selectedOptions = filter.DocumentField.FieldOptions.Where(x => options.Contains(x.Code));
								filter.DocumentField.DisplayText = string.Join(",", selectedOptions.Select(x => x.DisplayText).ToArray());
							}
							continue;
						case FilterType.CustomBoolean:
							var boolOptions = string.IsNullOrEmpty(criterion.Value) ? new List<string>() : criterion.Value.Split(',').ToList();
							var selectedBooloptions = filter.DocumentField.FieldOptions.Where(x => boolOptions.Contains(x.Code));
							// The criterion id and its value, with null as empty, are pushed
							// through the saver, which the factory picks for this field.
							filter.DocumentField.Id = criterion.Id;
							value = criterion.Value == null ? string.Empty : criterion.Value;
							fieldValueSaver = UserfieldValueSaverFactory.Create(filter.DocumentField, value);
							fieldValueSaver.TryAssignValue();

							filter.DocumentField.DisplayText = string.Join(",", selectedBooloptions.Select(x => x.DisplayText).ToArray());
							continue;
						case FilterType.ProjectUserfield:

							if (filter.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.CheckedList)
							{
								// Selected options are grouped by Level, each level is
								// comma-joined and the levels go on separate lines. For example, A
								// and B at level 1 and C at level 2 give "A,B" and "C" on two
								// lines.
								var userFiledValues = DocumentManager.GetSelectedUFOptions(filter.DocumentField.FieldOptions, criterion.Value);
								var valuesDescription = new List<string>();

								var groups = userFiledValues.GroupBy(x => x.Level);

								foreach (var group in groups)
								{
									valuesDescription.Add(string.Join(",", group.Select(x => x.DisplayText).ToArray()));
								}

								filter.DocumentField.DisplayText = string.Join(Environment.NewLine, valuesDescription.ToArray());
							}
							else if (filter.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.UserFieldDate)
							{
								filter.DocumentField.DisplayText = criterion.Value;

							}
							else
							{
								var options = string.IsNullOrEmpty(criterion.Value)
													  ? new List<string>()
													  : criterion.Value.Split(',').ToList();
								var selectedOptions = filter.DocumentField.FieldOptions.Where(x => options.Contains(x.Code));
								filter.DocumentField.DisplayText = string.Join(",", selectedOptions.Select(x => x.DisplayText).ToArray());
							}





							// Every ProjectUserfield variant then assigns the criterion id and its
							// value through the saver.
							filter.DocumentField.Id = criterion.Id;
							value = criterion.Value == null ? string.Empty : criterion.Value;

							fieldValueSaver = UserfieldValueSaverFactory.Create(filter.DocumentField, value);
							fieldValueSaver.TryAssignValue();
							continue;

						case FilterType.Contact:
							// UFValue keeps the raw user code, which GetCriterionValue returns for
							// contact filters. DisplayText comes from the criterion, replacing any
							// name set earlier.
							filter.DocumentField.Id = criterion.Id;
							value = criterion.Value == null ? string.Empty : criterion.Value;
							fieldValueSaver = UserfieldValueSaverFactory.Create(filter.DocumentField, value);
							fieldValueSaver.TryAssignValue();
							filter.DocumentField.UFValue = criterion.Value;
							filter.DocumentField.DisplayText = criterion.DisplayText;
							continue;
						case FilterType.Custom:
							// The display shows the raw value, while the saver always receives the
							// fixed "0,0" and not the criterion value.
							filter.DocumentField.DisplayText = criterion.Value;
							filter.DocumentField.Id = criterion.Id;
							fieldValueSaver = UserfieldValueSaverFactory.Create(filter.DocumentField, "0,0");
							fieldValueSaver.TryAssignValue();
							continue;
						default:
							continue;
					}

				}
			}
		}
	}
}
