/*
 * Reads and writes the SQLite records behind document userfields, plan and revision settings,
 * annotations and user signatures. Most queries are scoped to the current session's project user
 * id, or to its project name, and fall back to 0 or an empty string when there is no session.
 * Userfield reads start from the per-user security rows (PrjDocSettingUFSecurity) and join the
 * setting-userfield and its base userfield. Each security row is then attached back to its
 * setting-userfield, and some reads add type-specific records through the GetXxxById helpers.
 * GetRevisionPlan builds plan lists either from pinned annotations or from stored plans, and uses
 * a synthetic "Uncategorised" option with Id -1 when no category applies. Locally created
 * annotations and signatures take negative ids counting down from -1, while server-side annotation
 * ids count up from the largest positive id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    /// <summary>
    /// Has no fields: each call reads CXApplication.Current.Session again, so results follow
    /// whichever user is signed in at call time.
    /// </summary>
    public class UserfieldRepository : IUserfieldRepository
    {
        #region Userfields

        /// <summary>
        /// Returns the options of each userfield linked to prjDocSettingId that the current user
        /// may see. With includeNotViewable true, fields the user cannot view are included too.
        /// Options from different userfields are concatenated in the order the setting-userfields
        /// were loaded.
        /// </summary>
        public IList<UserFieldOption> GetUserfieldOptions(int prjDocSettingId, bool includeNotViewable = false)
        {
            // Both branches build the same join and differ only in the extra IsViewable == true
            // filter.
            QueryPart<PrjDocSettingUFSecurity> part;
            if (includeNotViewable)
            {
                // LoadOther joins the setting-userfield and its base userfield into the security
                // row, which lets Where filter on PrjDocSettingUserField.PrjDocSettingId.
                part = SqliteSession.CreateQuery<PrjDocSettingUFSecurity>()
                    .LoadOther(x => { x.CreateQueryPart<PrjDocSettingUserField>(m => m.PrjDocSettingUserField).Load<UserFieldBase>(y => y.UserField); })
                    .Where(y => (y.PrjDocSettingUserField.PrjDocSettingId == prjDocSettingId && y.PrjUserId ==
                                (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId)));
            }
            else
            {
                part = SqliteSession.CreateQuery<PrjDocSettingUFSecurity>()
                    .LoadOther(x => { x.CreateQueryPart<PrjDocSettingUserField>(m => m.PrjDocSettingUserField).Load<UserFieldBase>(y => y.UserField); })
                    .Where(y => (y.PrjDocSettingUserField.PrjDocSettingId == prjDocSettingId && y.PrjUserId ==
                                (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId)) && y.IsViewable == true);   
            }

            // The query yields security rows; only the joined setting-userfields are kept for the
            // loop.
            List<PrjDocSettingUserField> listPrjDocSettingUF = SqliteSession.Query<PrjDocSettingUFSecurity>(part).Select(x => x.PrjDocSettingUserField).ToList();

            
            List<UserFieldOption> options = new List<UserFieldOption>();
            foreach (PrjDocSettingUserField prjDocSettingUF in listPrjDocSettingUF)
            {
                // Each userfield's options arrive already sorted by its own SortBy rule, so
                // sorting happens per field, not across the whole list.
                options.AddRange(GetUserfieldOptionsByUserfieldId(prjDocSettingUF.UserField.Id));
                // The "*" prefix goes on the loaded UserField objects, not on the option texts
                // returned here.
                if (prjDocSettingUF.CheckIsRequired())
                {
                    prjDocSettingUF.UserField.Description = "*" + prjDocSettingUF.UserField.Description;
                }
            }

            return options;
        }


        /// <summary>
        /// Loads the selectable definition and its options by the same id: options are keyed by
        /// SelectableUserFieldId equal to the base userfield id. Each option gets a display text, a
        /// link back to the definition, and a sort order.
        /// </summary>
        public IList<UserFieldOption> GetUserfieldOptionsByUserfieldId(int userfieldId, bool resetOptions = true)
        {
            SelectableUserField selectableUserField =
                SqliteSession.Query<SelectableUserField>(x => x.UserFieldBaseId == userfieldId).FirstOrDefault();
            List<UserFieldOption> options =
                SqliteSession.Query<UserFieldOption>(x => x.SelectableUserFieldId == userfieldId).ToList();
            foreach (UserFieldOption option in options)
            {
                // Removes every "<...>" run with at least one character inside. For example,
                // "<b>Steel</b>" becomes "Steel", while "a<>b" stays unchanged.
                option.Description = Regex.Replace(option.Description, "<(.[^>]*)>", "", RegexOptions.IgnoreCase);

                // DisplayType is read on every option, so any option row needs a matching
                // SelectableUserField row for this id.
                if (selectableUserField.DisplayType == DisplayType.CodeDescription)
                {
                    // Puts the field's Separator between code and description. For example, Code
                    // "A1", Separator " - " and Description "Steel" give "A1 - Steel".
                    option.DisplayText = string.Format("{0}{2}{1}", option.Code, option.Description, selectableUserField.Separator);
                }
                else if (selectableUserField.DisplayType == DisplayType.Code)
                {
                    option.DisplayText = option.Code;
                }
                else
                {
                    option.DisplayText = option.Description;
                }

                // HTML entities are decoded after the display text is composed, so "&amp;" shows
                // as "&".
                option.DisplayText = option.DisplayText.GetDecodeHTMLString();

                option.SelectableUserField = selectableUserField;
            }

            // Any SortBy value other than Code or Description keeps the order the rows were
            // queried in.
            if (selectableUserField != null)
            {
                if (selectableUserField.SortBy == SortByType.Code)
                {
                    // Codes are compared as strings, so "10" sorts before "2".
                    options = options.OrderBy(x => x.Code).ToList();
                }
                else if (selectableUserField.SortBy == SortByType.Description)
                {
                    options = options.OrderBy(x => x.Description).ToList();
                }
            }

            return options;
        }

        /// <summary>
        /// Returns the active, mobile-enabled userfields of one document setting for the current
        /// user, ordered by Sequence. Each one has its security row, default values, format rules
        /// and any type-specific record (GPS, calculation, numeric or doc list) attached.
        /// </summary>
        public IList<PrjDocSettingUserField> GetUserfields(int prjDocSettingId, bool includeNotViewable = false)
        {
            QueryPart<PrjDocSettingUFSecurity> part;
            if (includeNotViewable)
            {
                // Nested LoadOther calls pull in setting-userfield, then base userfield, then the
                // base userfield's default-value and format-rule lists in a single query.
                part = SqliteSession.CreateQuery<PrjDocSettingUFSecurity>()
                    .LoadOther(x =>
                    {
                        x.CreateQueryPart<PrjDocSettingUserField>(m => m.PrjDocSettingUserField).LoadOther(y =>
                        {
                            y.CreateQueryPart<UserFieldBase>(m => m.UserField).LoadOther(n =>
                            {
                                n.CreateListPropertyQueryPart<UserfieldDefaultValue>(t => t.UserfieldDefaultValues);
                            }).LoadOther(n =>
                            {
                                n.CreateListPropertyQueryPart<UserfieldFormatRule>(t => t.UserfieldFormatRules);
                            });
                        });
                    })
                    .Where(y => (y.PrjDocSettingUserField.IsDisabledOnMobile == false &&
                                 y.PrjDocSettingUserField.PrjDocSettingId ==
                                 prjDocSettingId && y.PrjUserId == (CXApplication.Current.Session == null
                                           ? 0
                                           : CXApplication.Current.Session.PrjUserId)));
            }
            else
            {
                part = SqliteSession.CreateQuery<PrjDocSettingUFSecurity>()
                    .LoadOther(x =>
                    {
                        x.CreateQueryPart<PrjDocSettingUserField>(m => m.PrjDocSettingUserField).LoadOther(y =>
                        {
                            y.CreateQueryPart<UserFieldBase>(m => m.UserField).LoadOther(n =>
                            {
                                n.CreateListPropertyQueryPart<UserfieldDefaultValue>(t => t.UserfieldDefaultValues);
                            }).LoadOther(n =>
                            {
                                n.CreateListPropertyQueryPart<UserfieldFormatRule>(t => t.UserfieldFormatRules);
                            });
                        });
                    })
                    .Where(y => (y.IsViewable == true && y.PrjDocSettingUserField.IsDisabledOnMobile == false &&
                                 y.PrjDocSettingUserField.PrjDocSettingId == prjDocSettingId && y.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId))); 
            }
            // Each security row is attached to its setting-userfield so callers can read
            // permissions from PrjDocSettingUfSecurity. data stays a deferred LINQ chain, so every
            // foreach below, and data.Max inside the first loop, enumerate it again.
            var data = SqliteSession.Query<PrjDocSettingUFSecurity>(part).Select(t =>
            {
                t.PrjDocSettingUserField.PrjDocSettingUfSecurity = t;
                return t.PrjDocSettingUserField;
            }).Where(x => x.UserField.Status == RowStatusType.Active && !x.IsDisabledOnMobile)
                .OrderBy(x => !x.UserField.IsCommon).ThenBy(x => x.UserField.Code);

            // Each field with Sequence 0 gets the current maximum plus one. Because each
            // assignment raises the maximum, sequences 3, 0, 0 become 3, 4, 5, and all-zero fields
            // become 1, 2, 3 in the common-then-code order.
            foreach (var userfield in data.Where(x => x.Sequence == 0))
            {
                userfield.Sequence = data.Max(x => x.Sequence) + 1;
            }

            // Required fields are marked by prefixing "*" to the userfield Description.
            foreach (PrjDocSettingUserField prjDocSettingUF in data.Where(x => x.CheckIsRequired()))
            {
                prjDocSettingUF.UserField.Description = "*" + prjDocSettingUF.UserField.Description;
            }

            foreach (var prjDocSettingUF in data.Where(x => x.UserField.Type == UserFieldType.GPS))
            {
                // Only the base userfield id is passed, so the lookup skips the security-row
                // resolution in GetGpsUserfieldById.
                prjDocSettingUF.GPSUserField = GetGpsUserfieldById(prjDocSettingUF.UserFieldBaseId);
            }

            foreach (var prjDocSettingUF in data.Where(x => x.UserField.Type == UserFieldType.Calculation))
            {
                prjDocSettingUF.CalUserField = GetCalculationUserfieldById(prjDocSettingUF.UserFieldBaseId);
            }

            // Formatted and plain numeric fields share the same NumericUserField record.
            foreach (var prjDocSettingUF in data.Where(x => x.UserField.Type == UserFieldType.Formatted_Numeric || x.UserField.Type == UserFieldType.Numeric))
            {
                prjDocSettingUF.NumUserField = GetNumericUserfieldById(prjDocSettingUF.UserFieldBaseId);
            }

            foreach (var prjDocSettingUF in data.Where(x => x.UserField.Type == UserFieldType.DocList))
            {
                prjDocSettingUF.DocListUserField = GetDocListUFById(prjDocSettingUF.UserFieldBaseId);
            }

            // OrderBy is stable, so fields with equal Sequence keep the common-first, code order
            // from above.
            return data.OrderBy(x => x.Sequence).ToList();
        }

        /// <summary>
        /// Merges two groups for the current user. The first is common userfields from any document
        /// setting, one per Description. The second is non-common userfields of the given setting
        /// ids. The merged result is ordered by code. With null or empty ids, only the common group
        /// is returned.
        /// </summary>
        public IList<PrjDocSettingUserField> GetUserfields(List<int> prjDocSettingIds)
        {
            // Covers viewable non-common fields only; a document-setting filter is added below
            // only when ids are supplied.
            QueryPart<PrjDocSettingUFSecurity> part = SqliteSession.CreateQuery<PrjDocSettingUFSecurity>()
                .LoadOther(x => { x.CreateQueryPart<PrjDocSettingUserField>(m => m.PrjDocSettingUserField).Load<UserFieldBase>(y => y.UserField); })
                .Where(y => (y.IsViewable == true && y.PrjDocSettingUserField.UserField.IsCommon == false && y.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId)));
            // Common fields drop attachments, inactive rows and fields disabled on mobile. They
            // are then grouped by Description, so two common fields described the same yield the
            // first loaded one.
            List<PrjDocSettingUserField> commonPrjDSUF = SqliteSession.Query<PrjDocSettingUFSecurity>(SqliteSession.CreateQuery<PrjDocSettingUFSecurity>()
                .LoadOther(x => { x.CreateQueryPart<PrjDocSettingUserField>(m => m.PrjDocSettingUserField).Load<UserFieldBase>(y => y.UserField); })
                .Where(y => (y.IsViewable == true && y.PrjDocSettingUserField.UserField.IsCommon == true && y.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId))))
                .Where(x => x.PrjDocSettingUserField.UserField.Type != UserFieldType.Attachment && x.PrjDocSettingUserField.UserField.Status == RowStatusType.Active && !x.PrjDocSettingUserField.IsDisabledOnMobile)
                .GroupBy(x => x.PrjDocSettingUserField.UserField.Description, (key, group) =>
                {
                    PrjDocSettingUFSecurity item = group.FirstOrDefault();
                    item.PrjDocSettingUserField.PrjDocSettingUfSecurity = item;
                    return item.PrjDocSettingUserField;
                })
                .ToList();

            IEnumerable<PrjDocSettingUserField> normalPrjDSUF = new List<PrjDocSettingUserField>();

            if (prjDocSettingIds != null && prjDocSettingIds.Any())
            {
                var tblPrjDocSetingUF = (TblDs_PrjDocSettingUF)CXMappings.Get<PrjDocSettingUserField>().Table;
                // The ids are joined into raw SQL text. For example, [4, 7] produces "in (4,7)" on
                // the setting id column of the joined setting-userfield table.
                var conPrjDocSetting = new CustomCondition(tblPrjDocSetingUF.ColPrjDocSettingId, "", string.Format("T2_{0} in ({1})", tblPrjDocSetingUF.ColPrjDocSettingId.Name, string.Join(",", prjDocSettingIds)));
                part.Where(conPrjDocSetting);
                // The same active and mobile-enabled filters as the common group are applied after
                // loading.
                normalPrjDSUF = SqliteSession.Query<PrjDocSettingUFSecurity>(part).Select(t =>
                {
                    t.PrjDocSettingUserField.PrjDocSettingUfSecurity = t;
                    return t.PrjDocSettingUserField;
                }).Where(x => x.UserField.Status == RowStatusType.Active && !x.IsDisabledOnMobile);
            }

            // Union drops entries that are equal under the type's default equality, then the
            // merged list is ordered by userfield Code.
            return commonPrjDSUF.Union(normalPrjDSUF).OrderBy(x => x.UserField.Code).ToList();
        }

        /// <summary>
        /// Returns null when the current user has no security row for this setting-userfield id.
        /// </summary>
        public PrjDocSettingUserField GetPrjDocSettingUserfieldById(int prjDocSettingUFId)
        {
            QueryPart<PrjDocSettingUFSecurity> part = SqliteSession.CreateQuery<PrjDocSettingUFSecurity>()
                .LoadOther(x =>
                {
                    x.CreateQueryPart<PrjDocSettingUserField>(m => m.PrjDocSettingUserField).Load<UserFieldBase>(y => y.UserField);
                })
                .Where(y => (y.PrjDocSettingUserField.Id == prjDocSettingUFId && y.PrjUserId == (CXApplication.Current.Session == null
                                                ? 0
                                                : CXApplication.Current.Session.PrjUserId)));

            return SqliteSession.Query<PrjDocSettingUFSecurity>(part).Select(t =>
            {
                t.PrjDocSettingUserField.PrjDocSettingUfSecurity = t;
                return t.PrjDocSettingUserField;
            }).FirstOrDefault();
        }

        /// <summary>
        /// Matches by document setting and userfield Code for the current user; returns the first
        /// match or null.
        /// </summary>
        public PrjDocSettingUserField GetPrjDocSettingUserfield(int prjDocSettingId, string ufCode)
        {
            QueryPart<PrjDocSettingUFSecurity> part = SqliteSession.CreateQuery<PrjDocSettingUFSecurity>()
                .LoadOther(x => { x.CreateQueryPart<PrjDocSettingUserField>(m => m.PrjDocSettingUserField).Load<UserFieldBase>(y => y.UserField); })
                .Where(y => (y.PrjDocSettingUserField.PrjDocSettingId ==
                                              prjDocSettingId && y.PrjDocSettingUserField.UserField.Code ==
                                              ufCode && y.PrjUserId == (CXApplication.Current.Session == null
                                                ? 0
                                                : CXApplication.Current.Session.PrjUserId)));
            return SqliteSession.Query<PrjDocSettingUFSecurity>(part).Select(t =>
            {
                t.PrjDocSettingUserField.PrjDocSettingUfSecurity = t;
                return t.PrjDocSettingUserField;
            }).FirstOrDefault();
        }

        public ContactDisplayType GetContactUserFieldDisplayType(int userFieldId)
        {
            ContactUserField ud =
                SqliteSession.Query<ContactUserField>(x => x.UserFieldBaseId == userFieldId).FirstOrDefault();
            // A missing ContactUserField row is treated as ContactDisplayType.Normal.
            return ud == null ? ContactDisplayType.Normal : ud.ContactDisplayType;
        }

        public string GetDateUserFieldDisplayFormat(int userFieldId)
        {
            DateUserField ud =
                SqliteSession.Query<DateUserField>(x => x.UserFieldBaseId == userFieldId).FirstOrDefault();
            // Falls back to "dd-MMM-yyyy" when no DateUserField row exists or its DateFormat is
            // null or empty.
            return ud == null || string.IsNullOrEmpty(ud.DateFormat) ? "dd-MMM-yyyy" : ud.DateFormat;
        }

        #endregion


        /// <summary>
        /// The argument is compared with PrjDocSettingUFId, so it must be a setting-userfield id
        /// rather than a base userfield id.
        /// </summary>
        public PrjDocSettingUFSecurity GetPrjDocSettingUFSecurity(int userFieldId)
        {
            return
                SqliteSession.Query<PrjDocSettingUFSecurity>(x => x.PrjDocSettingUFId == userFieldId && x.PrjUserId == (CXApplication.Current.Session == null? 0 : CXApplication.Current.Session.PrjUserId)).FirstOrDefault();
        }

        #region Revision
        // Plan
        public void SavePlanSetting(PlanSetting defectSetting)
        {
            try
            {
                // Exceptions are logged with the plan setting and not rethrown, so callers cannot
                // tell whether the save succeeded.
                SqliteSession.SaveOrUpdate(defectSetting);
            }
            catch (Exception exc)
            {
                LogHelper.Error(this, exc, defectSetting);
            }
        }

        public void SaveRevisionPlan(RevisionPlan defectPlan)
        {
            try
            {
                // Save errors are logged with the plan and not rethrown.
                SqliteSession.SaveOrUpdate(defectPlan);
            }
            catch (Exception exc)
            {
                LogHelper.Error(this, exc, defectPlan);
            }
        }

        public void DeleteRevisionPlan(int id)
        {
            StringBuilder sql = new StringBuilder();
            try
            {
                // TblDef_DefectPlan is the table RevisionPlan maps to (see
                // GetRevisionPlan(Revision)), so this removes one revision plan by id.
                sql.AppendFormat("delete  from  TblDef_DefectPlan where Id ={0}  ",id);
                SqliteClient.Current.ExecuteNonQuery(sql.ToString());
                sql.Clear();
            }
            catch (Exception exc)
            {
                LogHelper.Error(this, exc,id);
            }
        }

        public PlanSetting GetPlanSetting()
        {
            // Returns the plan setting of the session's project, or null; without a session it
            // matches ProjectName "".
            return SqliteSession.Query<PlanSetting>(SqliteSession.CreateQuery<PlanSetting>()
                .Where(x => x.ProjectName == (CXApplication.Current.Session == null
                    ? string.Empty
                    : CXApplication.Current.Session.PrjUser.ProjectName))).FirstOrDefault();
        }

        /// <summary>
        /// Returns the newest Timestamp among the current project's revision plans, or -1 when the
        /// project has none.
        /// </summary>
        public long GetRevisionPlanLastTimestamp()
        {
            var rps =
                SqliteSession.Query<RevisionPlan>(SqliteSession.CreateQuery<RevisionPlan>()
                    .LoadOther(y =>
                    {
                        y.CreateQueryPart<PlanSetting>(m => m.planSetting);
                    })
                    .Where(x => x.planSetting.ProjectName == (CXApplication.Current.Session == null
                                                  ? string.Empty
                                                  : CXApplication.Current.Session.PrjUser.ProjectName))).ToList();

            if (!rps.Any())
            {
                return -1;
            }
            return rps.Max(x => x.Timestamp);
        }

        /// <summary>
        /// Has two modes. When pins may go on any plan, it returns one synthetic plan per register
        /// document that has pins of the current user. Otherwise it returns the project's stored
        /// plans, each resolved to its category option, or to "Uncategorised".
        /// </summary>
        public IList<RevisionPlan> GetRevisionPlan()
        {
            PlanSetting planSetting = GetPlanSetting();
            IRevisionService revisionService = Ioc.Resolve<IRevisionService>();
            SelectableUserField selectableUserField = null;
            // A project without a stored setting is treated as allowing pins on any plan, so the
            // category branch runs only for a stored setting with IsAllowPinAnyPlan false.
            if (planSetting == null)
            {
                planSetting = new PlanSetting()
                {
                    IsAllowPinAnyPlan = true,
                };
            }
            //显示所有Revision
            if (planSetting == null || planSetting.IsAllowPinAnyPlan)
            {
                IList<RevisionPlan> revisionPlans = new List<RevisionPlan>();
                //创建Mock数据
                UserFieldOption unCategoryUFOption = MockUncategoryOption(selectableUserField);

                // Collects the distinct revisions where the current user has pin (Attachment)
                // annotations.
                List<int> revisionIds =
                    SqliteSession.Query<CxAnnotation>(
                        SqliteSession.CreateQuery<CxAnnotation>()
                            .Where(x => (int)x.Type == (int)AnnotationType.Attachment && x.PrjUserId == (CXApplication.Current.Session == null
                        ? 0
                        : CXApplication.Current.Session.PrjUserId))).Select(x => x.RevisionId).Distinct().ToList();

                // Stored plans are used here only to choose between revisions of the same register
                // document.
                IList<RevisionPlan> revisionPlans2 = SqliteSession.Query<RevisionPlan>(SqliteSession.CreateQuery<RevisionPlan>()
                    .LoadOther(y =>
                    {
                        y.CreateQueryPart<PlanSetting>(m => m.planSetting);
                    })
                    .Where(x => x.planSetting.ProjectName == (CXApplication.Current.Session == null
                                                      ? string.Empty
                                                      : CXApplication.Current.Session.PrjUser.ProjectName)));

                foreach (int revisionId in revisionIds)
                {
                    // Each pinned revision becomes an unsaved plan with OrderIndex 1 and
                    // CategoryId -1, sharing the one Uncategorised option.
                    revisionPlans.Add(new RevisionPlan()
                    {
                        RevisionId = revisionId,
                        revision = revisionService.GetRevisionAndPins(revisionId, true),
                        OrderIndex = 1,
                        planSetting = planSetting,
                        CategoryId = -1,
                        Category = unCategoryUFOption,
                    });
                }
                if (revisionPlans.Any())
                {
                    // Revisions that GetRevisionAndPins could not return are dropped, and the rest
                    // are grouped by RegisterDocId. When a document has several, one without a
                    // stored plan is preferred. For example, revisions 10 and 11 of one document,
                    // with a stored plan for 10, keep 11.
                    revisionPlans = revisionPlans.Where(x => x.revision != null).GroupBy(x => x.revision.RegisterDocId, (key, g) =>
                    {
                        return g.Count() > 1 ? (g.FirstOrDefault(y => !revisionPlans2.Any(r => r.RevisionId == y.RevisionId)) ?? g.FirstOrDefault()) : g.FirstOrDefault();
                    }).ToList();
                }
                return revisionPlans;
            }
            else //显示按专业Category分Revision
            {
                int selectedUserFieldId = planSetting.SelectedUserFieldId;
                // The setting's SelectedUserFieldId names the selectable userfield whose options
                // act as plan categories.
                selectableUserField =
                    SqliteSession.Query<SelectableUserField>(x => x.UserFieldBaseId == selectedUserFieldId)
                        .FirstOrDefault();

                IList<RevisionPlan> revisionAllPlans = SqliteSession.Query<RevisionPlan>(SqliteSession.CreateQuery<RevisionPlan>()
                    .LoadOther(y =>
                    {
                        y.CreateQueryPart<PlanSetting>(m => m.planSetting);
                    })
                    .Where(x => x.planSetting.ProjectName == (CXApplication.Current.Session == null
                                                      ? string.Empty
                                                      : CXApplication.Current.Session.PrjUser.ProjectName))).ToList();

                UserFieldOption unCategoryUFOption = MockUncategoryOption(selectableUserField);

                //选择的Category类型
                IEnumerable<object> categoryIds = revisionAllPlans.Where(x => x.CategoryId != -1).Select(x => (object)x.CategoryId);
                IList<UserFieldOption> categoryUFOptions = new List<UserFieldOption>();
                // With no selectable field or no categorised plan, categoryUFOptions stays empty
                // and every plan falls back to Uncategorised.
                if (selectableUserField != null && categoryIds.Any())
                {
                    //这边根据选择的CategoryId，数据库中获取出相关设置，如果为空则展示Uncategory
                    categoryUFOptions = SqliteSession.Query<UserFieldOption>(x => x.SelectableUserFieldId == selectableUserField.Id)
                        .Where(x => categoryIds.Contains(x.Id)).ToList();
                }

                // Runs the revision loads in parallel. Plans without a category all share the
                // single unCategoryUFOption, so several iterations write the same Description and
                // DisplayText values to that one object.
                Parallel.ForEach(revisionAllPlans, plan =>
                {
                    plan.revision = revisionService.GetRevisionAndPins(plan.RevisionId, true);
                    // CategoryId -1, or an id with no matching option, both end up on the
                    // Uncategorised option.
                    if (plan.CategoryId == -1)
                    {
                        plan.Category = unCategoryUFOption;
                    }
                    else
                    {
                        plan.Category = categoryUFOptions.FirstOrDefault(x => x.Id == plan.CategoryId);
                    }
                    if (plan.Category == null)
                    {
                        plan.Category = unCategoryUFOption;
                    }
                    plan.Category.Description = Regex.Replace(plan.Category.Description, "<(.[^>]*)>", "", RegexOptions.IgnoreCase);


                    //修改图钉选中类型显示
                    if (selectableUserField != null)
                    {
                        if (selectableUserField.DisplayType == DisplayType.CodeDescription)
                        {
                            // Unlike option lists, which use the field's Separator, plan
                            // categories always use ":". For example, "A1" and "Steel" give
                            // "A1:Steel".
                            plan.Category.DisplayText = string.Format("{0}:{1}", plan.Category.Code, plan.Category.Description);
                        }
                        else if (selectableUserField.DisplayType == DisplayType.Code)
                        {
                            plan.Category.DisplayText = plan.Category.Code;
                        }
                        else
                        {
                            plan.Category.DisplayText = plan.Category.Description;
                        }
                    }
                    else
                    {
                        plan.Category.DisplayText = plan.Category.Description;
                    }


                });

                return revisionAllPlans;
            }
        }

        /// <summary>
        /// Builds the placeholder category whose Id -1 matches the CategoryId -1 that plans use for
        /// "no category".
        /// </summary>
        UserFieldOption MockUncategoryOption(SelectableUserField userField)
        {
            return new UserFieldOption()
            {
                Id = -1,
                Description = "Uncategorised",
                Code = "UNCATEGORISED",
                Level = 0,
                SelectableUserField = userField
            };
        }

        #endregion

        #region Annotation

        public void DeleteAnnotations(int revisionId)
        {
            StringBuilder sql = new StringBuilder();
            try
            {
                // Id>0 keeps rows with negative (locally created) ids, so only server-numbered
                // annotations of this revision and user are removed.
                sql.AppendFormat(
                    "delete  from  TblReg_CxAnnotation where RevisionId ={0} and PrjUserId= {1} and Id>0 ", revisionId, CXApplication.Current.Session == null
                        ? 0
                        : CXApplication.Current.Session.PrjUserId);
                SqliteClient.Current.ExecuteNonQuery(sql.ToString());
                sql.Clear();
            }
            catch (Exception exc)
            {
                LogHelper.Error(this, exc, revisionId);
            }
        }

        /// <summary>
        /// Deletes the current user's annotations on a revision. onlyPin null targets both kinds,
        /// true only pins, false only non-pins. deleteType Local limits the delete to locally
        /// created rows; any other value deletes rows with positive ids.
        /// </summary>
        public void DeleteAnnonationsByCondition(int revisionId, AnnotationCreatedType deleteType,
            bool? onlyPin)
        {
            try
            {
                TblReg_CxAnnotation table = (TblReg_CxAnnotation)CXMappings.Get<CxAnnotation>().Table;

                // Each Where adds one condition to the delete statement.
                DeleteHelper hp = DbOperationFactory.Delete(table);
                hp.Where(false, SimpleCondition.Equal(table.ColRevisionId, revisionId));
                hp.Where(false, SimpleCondition.Equal(table.ColPrjUserId, CXApplication.Current.Session == null
                    ? 0
                    : CXApplication.Current.Session.PrjUserId));
                if (onlyPin.HasValue)
                {
                    if (onlyPin.Value)
                    {
                        hp.Where(false, SimpleCondition.Equal(table.ColType, AnnotationType.Attachment));
                    }
                    else
                    {
                        hp.Where(false, SimpleCondition.NotEqual(table.ColType, AnnotationType.Attachment));
                    }
                }
                if (deleteType== AnnotationCreatedType.Local)
                {
                    hp.Where(false, SimpleCondition.Equal(table.ColCreatedType, (int)deleteType));
                }
                else
                {
                    // Non-local deletes match by positive id rather than by CreatedType, so
                    // negative-id local rows survive.
                    hp.Where(false, SimpleCondition.GreatThan(table.ColId, 0));
                }
                SqliteClient.Current.ExecuteNonQuery(hp);
               
            }
            catch (Exception exc)
            {
                LogHelper.Error(this, exc, revisionId,"DeleteAnnonationsByCondition");
            }
        }

        /// <summary>
        /// Stamps the annotation with the current user before saving. With isSaveLocal false, a row
        /// still under a local id (≤ 0) is deleted and given the next positive id. For example,
        /// local -3 with largest positive id 42 is saved again as 43.
        /// </summary>
        public void SaveAnnotation(CxAnnotation annotation,bool isSaveLocal = true)
        {
            try
            {
                annotation.PrjUserId = CXApplication.Current.Session == null
                    ? 0
                    : CXApplication.Current.Session.PrjUserId;
                if (!isSaveLocal && annotation.Id <= 0)
                {
                    SqliteSession.Delete(annotation);
                    annotation.Id = GetPreAnnotationId();
                }
                SqliteSession.SaveOrUpdate(annotation);
            }
            catch (Exception exc)
            {
                LogHelper.Error(this, exc, annotation);
            }
        }

        public void DeletePinAnnotations(List<CxAnnotation> pinAnnotations)
        {
            try
            {
                // Rows are deleted one by one; an exception stops the remaining deletes, and the
                // error is logged with the whole list.
                foreach (CxAnnotation pinAnnotation in pinAnnotations)
                {
                    SqliteSession.Delete(pinAnnotation);
                }
            }
            catch (Exception exc)
            {
                LogHelper.Error(this, exc, pinAnnotations, "DeletePinAnnotations");
            }
        }

        /// <summary>
        /// Issues the next local id below all existing negative ids, across every user: none gives
        /// -1, and a minimum of -4 gives -5.
        /// </summary>
        public int GetNextAnnotationId()
        {
            List<CxAnnotation> annotations =
                SqliteSession.Query<CxAnnotation>(x => x.Id < 0).ToList();
            int nextId;
            if (annotations.Count() == 0)
            {
                nextId = -1;
            }
            else
            {
                nextId = annotations.Min(x => x.Id) - 1;
            }
            return nextId;
        }

        /// <summary>
        /// Issues the next id above all existing positive ids: none gives 1, and a maximum of 42
        /// gives 43.
        /// </summary>
        public int GetPreAnnotationId()
        {
            List<CxAnnotation> annotations =
                SqliteSession.Query<CxAnnotation>(x => x.Id > 0).ToList();
            int nextId;
            if (annotations.Count() == 0)
            {
                nextId = 1;
            }
            else
            {
                nextId = annotations.Max(x => x.Id) + 1;
            }
            return nextId;
        }


        /// <summary>
        /// Returns the current user's annotations on a revision. Non-pin annotations are kept as
        /// they are, while pins are reduced to one per document, with that document and its setting
        /// attached.
        /// </summary>
        public IList<CxAnnotation> GetAnnotations(int revisionId)
        {
            List<CxAnnotation> annotations =
                SqliteSession.Query<CxAnnotation>(SqliteSession.CreateQuery<CxAnnotation>()
                    .Where(x => x.RevisionId == revisionId && x.PrjUserId == (CXApplication.Current.Session == null
                    ? 0
                    : CXApplication.Current.Session.PrjUserId))).ToList();

            List<CxAnnotation> pinAnnotation = annotations.Where(x => x.Type == AnnotationType.Attachment).ToList();
            List<long> docIds = pinAnnotation.Select(x => x.DocumentId).Distinct().ToList();
            if (docIds.Any())
            {
                // Loads each referenced document with its status, addressees and attachments,
                // through the current user's document security rows.
                QueryPart<DocumentSecurity> part = SqliteSession.CreateQuery<DocumentSecurity>()
                           .LoadOther(y =>
                           {
                               y.CreateQueryPart<CxDocument>(m => m.Document)
                                        .LoadOther(x =>
                                        {
                                            x.CreateQueryPart<PrjDocSettingDocStatus>(m => m.PrjDocSettingDocStatus)
                                                .LoadOther(z =>
                                                {
                                                    z.CreateQueryPart<DocumentStatus>(n => n.DocumentStatus);
                                                });
                                        })
                                        .LoadOther(z =>
                                        {
                                            z.CreateListPropertyQueryPart<CxAddressee>(a => a.Addresses);
                                        })
                                        .LoadOther(z =>
                                        {
                                            z.CreateListPropertyQueryPart<CxAttachment>(c => c.Attachments);
                                        });

                           })
                          .Where(x => x.PrjUserId == (CXApplication.Current.Session == null
                    ? 0
                    : CXApplication.Current.Session.PrjUserId));
                // Restricts the document query to the documents the pins point at.
                InCondition condition = new InCondition(((TblDoc_Document_Security)CXMappings.Get<DocumentSecurity>().Table).ColDocumentId, "", docIds.Select(x => (object)x).ToArray());
                part.Where(condition);
                List<CxDocument> tempdocs = SqliteSession.Query<DocumentSecurity>(part).Select(x=>x.Document).ToList();

                pinAnnotation =
                    pinAnnotation.GroupBy(y => y.DocumentId, (key, group) =>
                    {
                        // Keeps one pin per document. If any pin is local, the most negative id
                        // wins (ids -2, -5, 7 keep -5); otherwise the highest id wins (3, 9 keep
                        // 9). Document stays null when it was not loaded.
                        var item = group.Any(x => x.Id < 0) ? group.OrderBy(m => m.Id).FirstOrDefault() : group.OrderByDescending(m => m.Id).FirstOrDefault();
                        item.Document = tempdocs.FirstOrDefault(x => x.Id == item.DocumentId);
                        return item;
                    }).ToList();
                IEnumerable<int> prjDocSettingIds = tempdocs.Select(x => x.PrjDocSettingId).Distinct();
                TblDs_PrjDocSetting tableDS = (TblDs_PrjDocSetting)CXMappings.Get<PrjDocSetting>().Table;
                // Setting ids are joined into raw SQL text for the IN list, for example "in
                // (12,15)".
                var condition2 = new CustomCondition(tableDS.ColId, "", string.Format("T1_{0} in ({1})", tableDS.ColId.Name,string.Join(",", prjDocSettingIds)));
                IList<PrjDocSetting> prjDocSettings =
                    SqliteSession.Query<PrjDocSetting>(SqliteSession.CreateQuery<PrjDocSetting>().Load<DocumentSetting>(x => x.DocumentSetting).Where(condition2));

                pinAnnotation.ForEach(x =>
                {
                    if (x.Document != null)
                    {
                        x.Document.PrjDocSetting = prjDocSettings.FirstOrDefault(y => y.Id == x.Document.PrjDocSettingId);
                    }
                });
            }
            // Recombines the non-pin annotations with the reduced pin list.
            return
                annotations.Where(x => x.Type != AnnotationType.Attachment).Union(pinAnnotation)
                    .ToList();
        }

        public IList<CxAnnotation> GetAnnotationsByDocumentId(long documentId)
        {
            return
                SqliteSession.Query<CxAnnotation>(SqliteSession.CreateQuery<CxAnnotation>().Where(x=>x.DocumentId == documentId && x.PrjUserId == (CXApplication.Current.Session == null
                    ? 0
                    : CXApplication.Current.Session.PrjUserId)));
        }

        /// <summary>
        /// Finds the current project's stored plan for a revision. With checkSameSource, a plan
        /// stored for any revision sharing the same FileInfoId also matches. Returns null when none
        /// is found or the query throws.
        /// </summary>
        public RevisionPlan GetRevisionPlan(Revision revision, bool checkSameSource = true)
        {
            try
            {
                IList<int> revisionIdList = new List<int> { revision.Id };
                if (checkSameSource)
                {
                    revisionIdList =
                        SqliteSession.Query<Revision>(SqliteSession.CreateQuery<Revision>()
                            .Load<CxFileInfo>(r => r.FileInfo)
                            .Where(r => r.FileInfoId == revision.FileInfoId)).Select(x=>x.Id).ToList();
                }

                string projectName = CXApplication.Current.Session == null? string.Empty : CXApplication.Current.Session.PrjUser.ProjectName;
                TblDef_DefectPlan table = (TblDef_DefectPlan)CXMappings.Get<RevisionPlan>().Table;
                // Revision ids are joined into raw SQL text, for example "in (3,8)".
                var condition = new CustomCondition(table.ColRevisionId, "", string.Format("T1_RevisionId in ({0})", string.Join(",", revisionIdList)));

                return SqliteSession.Query<RevisionPlan>(SqliteSession.CreateQuery<RevisionPlan>().Load<PlanSetting>(r=>r.planSetting)
                    .Where(x => x.planSetting.ProjectName == projectName).Where(condition))
                            .FirstOrDefault();
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, revision);
                return null;
            }
        }

        /// <summary>
        /// Considers only server-created annotations of the current user on this revision, and
        /// returns -1 when there are none.
        /// </summary>
        public long GetAnnotationLastTimestampByRevisionId(int revisionId)
        {
            List<CxAnnotation> annotations =
                SqliteSession.Query<CxAnnotation>(SqliteSession.CreateQuery<CxAnnotation>()
                    .Where(x => x.RevisionId == revisionId && x.CreatedType == AnnotationCreatedType.Server && x.PrjUserId == (CXApplication.Current.Session == null
                    ? 0
                    : CXApplication.Current.Session.PrjUserId))).ToList();

            if (!annotations.Any())
            {
                return -1;
            }
            return annotations.Max(x => x.Timestamp);
        }

        #endregion

        #region UserSignature

        /// <summary>
        /// A null signature is ignored. Existing rows with the same GlobalUserId and SignatureType
        /// are deleted before saving, leaving one row per user and signature type.
        /// </summary>
        public void SaveUserSignature(UserSignature userSignature)
        {
            if (userSignature == null)
            {
                return;
            }
            try
            {
                SqliteSession.DeleteByConditions<UserSignature>(x =>
                    x.GlobalUserId == userSignature.GlobalUserId && x.SignatureType == userSignature.SignatureType);
                SqliteSession.SaveOrUpdateByConditions(userSignature, x =>
                    x.GlobalUserId == userSignature.GlobalUserId && x.SignatureType == userSignature.SignatureType);
            }
            catch (Exception exc)
            {
                LogHelper.Error(this, exc, userSignature);
            }
        }

        /// <summary>
        /// Returns only active signatures of the given global user.
        /// </summary>
        public IList<UserSignature> GetUserSignature(int globalUserId)
        {
            return SqliteSession
                    .Query<UserSignature>(
                        SqliteSession
                            .CreateQuery<UserSignature>()
                            .Where(x => x.GlobalUserId == globalUserId && x.Status == RowStatusType.Active))
                            .ToList();
        }

        /// <summary>
        /// With null or empty ids no filter is added, so every SignatureUserField row is returned.
        /// </summary>
        public IList<SignatureUserField> GetSignatureUserFields(List<int> userFieldIds)
        {
            var part = SqliteSession.CreateQuery<SignatureUserField>();
            if (userFieldIds != null && userFieldIds.Any())
            {
                TblDs_SignatureUF tblSignatureUF = (TblDs_SignatureUF)CXMappings.Get<SignatureUserField>().Table;
                part.Where(new InCondition(tblSignatureUF.ColUserFieldBaseId, "", userFieldIds.Select(x => (object)x).ToArray()));
            }
            return SqliteSession.Query<SignatureUserField>(part).ToList();
        }

        /// <summary>
        /// Uses the same countdown as annotations: none gives -1, and a minimum of -4 gives -5.
        /// </summary>
        public int GetNextSignatureId()
        {
            List<UserSignature> signatures =
                SqliteSession.Query<UserSignature>(x => x.Id < 0).ToList();
            int nextId;
            if (signatures.Count() == 0)
            {
                nextId = -1;
            }
            else
            {
                nextId = signatures.Min(x => x.Id) - 1;
            }
            return nextId;
        }

        #endregion

        #region UserField
        /// <summary>
        /// When only a setting-userfield id is given, the base userfield id is first resolved
        /// through the current user's security row. If that row is missing, the id stays 0 and the
        /// GPS lookup uses 0.
        /// </summary>
        public GPSUserField GetGpsUserfieldById(int baseUserfieldId, int prjDocSettingUFId = 0)
        {
            if (baseUserfieldId == 0 && prjDocSettingUFId > 0)
            {
                PrjDocSettingUFSecurity prjDocSettingUF = SqliteSession.
                        Query<PrjDocSettingUFSecurity>(SqliteSession.CreateQuery<PrjDocSettingUFSecurity>()
                        .LoadOther(x => { x.CreateQueryPart<PrjDocSettingUserField>(m => m.PrjDocSettingUserField).Load<UserFieldBase>(y => y.UserField); })
                        .Where(y => y.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId) && y.PrjDocSettingUFId == prjDocSettingUFId))
                        .FirstOrDefault();
                if (prjDocSettingUF != null)
                {
                    baseUserfieldId = prjDocSettingUF.PrjDocSettingUserField.UserFieldBaseId;
                }
            }
            return SqliteSession.
                Query<GPSUserField>(SqliteSession.CreateQuery<GPSUserField>().Where(x => x.UserFieldBaseId == baseUserfieldId)).FirstOrDefault();
        }

        public CalculationField GetCalculationUserfieldById(int baseUserfieldId)
        {
            // Returns the first calculation record of the base userfield, or null.
            return SqliteSession.Query<CalculationField>(
                    SqliteSession.CreateQuery<CalculationField>()
                        .Where(x => x.UserFieldBaseId == baseUserfieldId))
                    .FirstOrDefault();
        }

        public NumericUserField GetNumericUserfieldById(int baseUserfieldId)
        {
            // Returns the first numeric record of the base userfield, or null.
            return SqliteSession.Query<NumericUserField>(
                    SqliteSession.CreateQuery<NumericUserField>()
                        .Where(x => x.UserFieldBaseId == baseUserfieldId))
                    .FirstOrDefault();
        }

        public DocListUserField GetDocListUFById(int baseUserfieldId)
        {
            // Returns the first doc-list record of the base userfield, or null.
            return SqliteSession.Query<DocListUserField>(
                    SqliteSession.CreateQuery<DocListUserField>()
                        .Where(x => x.UserFieldBaseId == baseUserfieldId))
                    .FirstOrDefault();
        }

        public List<DocListUserField> GetDocListUFByIds(List<int> baseUserfieldIds)
        {
            // Returns an empty list before building any IN condition when no ids are supplied.
            if (baseUserfieldIds == null || !baseUserfieldIds.Any())
            {
                return new List<DocListUserField>();
            }
            QueryPart<DocListUserField> part = SqliteSession.CreateQuery<DocListUserField>();
            TblDs_DocListUF tblBaseUF = (TblDs_DocListUF)CXMappings.Get<DocListUserField>().Table;
            InCondition condition = new InCondition(tblBaseUF.ColUserFieldBaseId, "", baseUserfieldIds.Select(x => (object)x).ToArray());
            part.Where(condition);
            return SqliteSession.Query<DocListUserField>(part).ToList();
        }

        public List<PrjDocSettingUserField> GetPrjDocSettingUserFields(List<int> baseUserfieldIds)
        {
            // Null or empty ids return an empty list rather than all rows.
            if (baseUserfieldIds == null || !baseUserfieldIds.Any())
            {
                return new List<PrjDocSettingUserField>();
            }

            TblDs_PrjDocSettingUF table = (TblDs_PrjDocSettingUF)CXMappings.Get<PrjDocSettingUserField>().Table;

            // Limits the result to rows the current user can view and that are enabled on mobile.
            QueryPart<PrjDocSettingUFSecurity> part = SqliteSession.CreateQuery<PrjDocSettingUFSecurity>()
                .LoadOther(x => { x.CreateQueryPart<PrjDocSettingUserField>(m => m.PrjDocSettingUserField).Load<UserFieldBase>(y => y.UserField); })
                .Where(y => (y.IsViewable == true && y.PrjDocSettingUserField.IsDisabledOnMobile == false && y.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId)));

            // Matches the supplied base userfield ids against the setting-userfield table's
            // UserFieldBaseId column.
            part.Where(new InCondition(table.ColUserFieldBaseId, "", baseUserfieldIds.Select(x => (object)x).ToArray()));

            return SqliteSession.Query<PrjDocSettingUFSecurity>(part).Select(t =>
            {
                t.PrjDocSettingUserField.PrjDocSettingUfSecurity = t;
                return t.PrjDocSettingUserField;
            }).ToList();
        }
        #endregion

    }
}
