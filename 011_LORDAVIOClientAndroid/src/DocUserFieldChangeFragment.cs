/*
 * Holds the values a user picks for a document's user fields and writes each one back into the
 * currently selected field. The GoTo methods each build a picker dialog fragment, fill it from a
 * UserfieldValue (its stored Value, DisplayText and FieldOptions), set SourceFragment to this
 * fragment and show it through FragmentManager. Assigning one of the typed public properties
 * stores the value and raises a change notification named by a PROPERTY_CHANGED constant.
 * HandlePropertyChanged then turns that value into a string, saves it into SeletedUserfieldValue
 * through UserfieldValueSaverFactory and mirrors it into LockedFieldValue, so
 * SeletedUserfieldValue must be set first. Multi-valued fields are stored comma-joined: option
 * codes for most lists, option paths for cascading fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using Android.OS;
using LORDAVIO.Client.Core;
using Java.Util;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using System.Linq;
using Microsoft.Maui.Devices.Sensors;
using Location = Android.Locations.Location;
using LORDAVIO.Client.Core.Folders;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// 推送采集信息基类
    /// 推送采集信息基类没有任何的可见界面，主要用于处理采集信息变更
    /// </summary>
    public abstract class DocUserFieldChangeFragment : BaseFragment
    {

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        protected  DocUserFieldChangeFragment()
        {
        }

        #endregion

        #region 常量声明

        /// <summary>
        /// Placeholder text for the empty first row that PrepareSelectUserfieldParameter puts ahead
        /// of the real options. The property-name constants below are the strings OnPropertyChanged
        /// raises and HandlePropertyChanged compares exactly, so each must stay distinct from the
        /// others.
        /// </summary>
        public const string NO_SELECTION_DISPLAY_TEXT = ("Please select");
        public const string NO_VALUE_DISPLAY_TEXT = ("No value");

        #region 文档对象属性

        /// <summary>
        /// 我的状态
        /// </summary>
        protected const string PROPERTY_CHANGED_MYSTATUS = "MyStatus";

        /// <summary>
        /// 我的表单类型
        /// </summary>
        protected const string PROPERTY_CHANGED_MYFORM_TYPE = "MyFormType";

        /// <summary>
        /// 我的发生方
        /// </summary>
        protected const string PROPERTY_CHANGED_MYACTION = "MyAction";


        /// <summary>
        /// 我的接收方
        /// </summary>
        protected const string PROPERTY_CHANGED_MYINFO = "MyInfo";



        /// <summary>
        /// 我的文字段
        /// </summary>
        protected const string PROPERTY_CHANGED_MYUSERFIELD_TEXT = "MyUserFieldText";

        /// <summary>
        /// 我的货币段
        /// </summary>
        protected const string PROPERTY_CHANGED_MYUSERFIELD_MONEY = "MyUserFieldMoney";

        /// <summary>
        /// 我的数量段
        /// </summary>
        protected const string PROPERTY_CHANGED_MYUSERFIELD_NUMBER = "MyUserFieldNumber";

        /// <summary>
        /// 我的日期段
        /// </summary>
        protected const string PROPERTY_CHANGED_MYUSERFIELD_DATE = "MyUserFieldDate";


        /// <summary>
        /// 我的联络段
        /// </summary>
        protected const string PROPERTY_CHANGED_MYUSERFIELD_CONTACT = "MyUserFieldContact";

        /// <summary>
        /// 我的单选段
        /// </summary>
        protected const string PROPERTY_CHANGED_MYUSERFIELD_RADIO = "MyUserFieldRadio";

        /// <summary>
        /// 我的复选段
        /// </summary>
        protected const string PROPERTY_CHANGED_MYUSERFIELD_CHECK = "MyUserFieldCheck";

        /// <summary>
        /// 我的下拉(单选)段
        /// </summary>
        protected const string PROPERTY_CHANGED_MYUSERFIELD_SELECT = "MyUserFieldSelect";

        /// <summary>
        /// 我的下拉(多选)段
        /// </summary>
        protected const string PROPERTY_CHANGED_MYUSERFIELD_MULTIPLESELECT = "MyUserFieldMultipleSelect";

        /// <summary>
        /// 我的级联段
        /// </summary>
        protected const string PROPERTY_CHANGED_MYUSERFIELD_CASCADING = "MyUserFieldCascading";

        /// <summary>
        /// 我的位置段
        /// </summary>
        protected const string PROPERTY_CHANGED_MYUSERFIELD_LOCATION = "MyUserFieldLocation";

        /// <summary>
        /// 我的参考字段
        /// </summary>
        protected const string PROPERITY_CHANGED_MYREFERENCE = "MyReference";

        /// <summary>
        /// 我的关键字字段
        /// </summary>
        protected const string PROPERITY_CHANGED_MYKEYWORD = "MyKeyword";
        #endregion

        #endregion

        #region 属性声明
        /// <summary>
        /// 表单类型列表源
        /// </summary>
        private List<UserFieldOption> _formType;
        /// <summary>
        /// 状态列表源
        /// </summary>
        private List<UserFieldOption> _myStatus;
        /// <summary>
        /// 发生方
        /// </summary>
        private PrjUser _myAction;
        /// <summary>
        /// 接收方
        /// </summary>
        private PrjUser _myInfo;
        /// <summary>
        /// 参考字段值
        /// </summary>
        private string _myReference;
        /// <summary>
        /// 关键字字段值
        /// </summary>
        private string _myKeyword;
        /// <summary>
        /// 文字段
        /// </summary>
        private string _myuserfieldtext;


        /// <summary>
        /// 位置段
        /// </summary>
        private string _myuserfieldLocation;
        /// <summary>
        /// 货币段
        /// </summary>
        private string _myuserfieldmoney;
        /// <summary>
        /// 数量段
        /// </summary>
        private string _myuserfieldnumber;
        /// <summary>
        /// 日期段
        /// </summary>
        private DateTime _myuserfielddate;
        /// <summary>
        /// 联络段
        /// </summary>
        private CxAddressee _mycontactfield;
        /// <summary>
        /// 我的单选段列表源
        /// </summary>
        private List<UserFieldOption> _myuserfieldradio;
        /// <summary>
        /// 我的复选段列表源
        /// </summary>
        private List<UserFieldOption> _myuserfieldcheck;
        /// <summary>
        /// 我的下拉(单选)段列表源
        /// </summary>
        private List<UserFieldOption> _myuserfieldselect;
        /// <summary>
        /// 我的下拉(多选)段列表源
        /// </summary>
        private List<UserFieldOption> _myuserfieldmultipleselect;
        /// <summary>
        /// 我的级联段列表源
        /// </summary>
        private IList<UserFieldOption> _myuserfieldCascading;
        #endregion

        #region 公开属性

        /// <summary>
        /// 表单类型列表源
        /// </summary>
        public List<UserFieldOption> MyFormType
        {
            get { return _formType; }
            // Like every setter here, this stores the value and raises the notification on each
            // assignment, even when the same list is assigned again, so reassigning repeats any
            // handling of that name.
            set
            {
                _formType = value;
                OnPropertyChanged(PROPERTY_CHANGED_MYFORM_TYPE);
            }
        }
        /// <summary>
        /// 状态列表源
        /// </summary>
        public List<UserFieldOption> MyStatus
        {
            get { return _myStatus; }
            set
            {
                _myStatus = value;
                // HandlePropertyChanged in this class has no branch for the status, form type,
                // action or info names, so it leaves the selected field untouched when these
                // change.
                OnPropertyChanged(PROPERTY_CHANGED_MYSTATUS);
            }
        }
        /// <summary>
        /// 发生方
        /// </summary>
        public PrjUser MyAction
        {
            get { return _myAction; }
            set { _myAction = value; OnPropertyChanged(PROPERTY_CHANGED_MYACTION); }
        }
        /// <summary>
        /// 接收方
        /// </summary>
        public PrjUser MyInfo
        {
            get { return _myInfo; }
            set { _myInfo = value; OnPropertyChanged(PROPERTY_CHANGED_MYINFO); }
        }
        /// <summary>
        /// 参考字段值
        /// </summary>
        public string MyReference
        {
            get { return _myReference; }
            set { _myReference = value; OnPropertyChanged(PROPERITY_CHANGED_MYREFERENCE); }
        }
        /// <summary>
        /// 关键字字段值
        /// </summary>
        public string MyKeyword
        {
            get { return _myKeyword; }
            set { _myKeyword = value; OnPropertyChanged(PROPERITY_CHANGED_MYKEYWORD); }
        }

        /// <summary>
        /// 文字段
        /// </summary>
        public string MyUserFieldText
        {
            get { return _myuserfieldtext; }
            // A change here makes HandlePropertyChanged save the text as-is into
            // SeletedUserfieldValue, so that value must already be set when this property is
            // assigned.
            set { _myuserfieldtext = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_TEXT); }
        }

        /// <summary>
        /// 位置段
        /// </summary>
        public string MyUserFieldLocation
        {
            get { return _myuserfieldLocation; }
            set { _myuserfieldLocation = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_LOCATION); }
        }

        /// <summary>
        /// 货币段
        /// </summary>
        public string MyUserFieldMoney
        {
            get { return _myuserfieldmoney; }
            set { _myuserfieldmoney = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_MONEY); }
        }
        /// <summary>
        /// 数量段
        /// </summary>
        public string MyUserFieldNumber
        {
            get { return _myuserfieldnumber; }
            set { _myuserfieldnumber = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_NUMBER); }
        }
        /// <summary>
        /// 日期段
        /// </summary>
        public DateTime MyUserFieldDate
        {
            get { return _myuserfielddate; }
            // Handled by saving the date in a fixed en-US pattern, which GoToDateFieldView parses
            // back with the same culture when the picker reopens.
            set { _myuserfielddate = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_DATE); }
        }

        /// <summary>
        /// 联络段
        /// </summary>
        public CxAddressee MyUserFieldContact
        {
            get { return _mycontactfield; }
            // The handler may strip a "-*" marker from PrjUserCode on the assigned object itself,
            // so the instance passed in is changed as well.
            set { _mycontactfield = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_CONTACT); }
        }



        /// <summary>
        /// 我的单选段列表源
        /// </summary>
        public List<UserFieldOption> MyUserFieldRadio
        {
            get { return _myuserfieldradio; }
            set { _myuserfieldradio = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_RADIO); }
        }

        /// <summary>
        /// 我的复选段列表源
        /// </summary>
        public List<UserFieldOption> MyUserFieldCheck
        {
            get { return _myuserfieldcheck; }
            set { _myuserfieldcheck = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_CHECK); }
        }

        /// <summary>
        /// 我的下拉(单选)段列表源
        /// </summary>
        public List<UserFieldOption> MyUserFieldSelect
        {
            get { return _myuserfieldselect; }
            set { _myuserfieldselect = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_SELECT); }
        }

        /// <summary>
        /// 我的下拉(多选)段列表源
        /// </summary>
        public List<UserFieldOption> MyUserFieldMultipleSelect
        {
            get { return _myuserfieldmultipleselect; }
            set { _myuserfieldmultipleselect = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_MULTIPLESELECT); }
        }

        /// <summary>
        /// 我的级联段列表源
        /// </summary>
        public IList<UserFieldOption> MyUserFieldCascading
        {
            get { return _myuserfieldCascading; }
            // For cascading fields the handler joins and saves each element's Path, not its Code,
            // which matches how PrepareCascadingUserfieldparameter reads the stored value back.
            set { _myuserfieldCascading = value; OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_CASCADING); }
        }
        /// <summary>
        /// 当前选择的采集信息类型
        /// </summary>
        public virtual UserFieldType SelectedUserfieldType { get; set; }
        /// <summary>
        /// 当前选择的采集信息
        /// </summary>
        public virtual UserfieldValue SeletedUserfieldValue { get; set; }

        /// <summary>
        /// Rebuilt by GoToSelectFieldView on each call: it is cleared and then given only the newly
        /// shown select controller, so after that call it holds exactly one entry.
        /// </summary>
        public IList<DocFormSelectViewFragment> DocFormSelectViewList { get; set; }
     
        #endregion

        #region 私有方法

        /// <summary>
        /// Sets up a select controller for a cascading tree field from item's FieldOptions and its
        /// stored comma-joined option paths. item.FieldOptions must not be null, because it is read
        /// before any check.
        /// </summary>
        protected virtual void PrepareCascadingUserfieldparameter(DocFormSelectViewFragment controller, UserfieldValue item, int index, bool isFromRegistersearch = false)
        {
            IList<UserFieldOption> options = item.FieldOptions;
            // The first option's SelectableUserField decides the multi-select flag and mode. With
            // no options, or no SelectableUserField, the controller keeps its own defaults; a
            // missing MultipleMode falls back to Both.
            if (options.FirstOrDefault() != null && options.FirstOrDefault().SelectableUserField != null)
            {
                SelectableUserField cascade = options.FirstOrDefault().SelectableUserField;
                controller.IsMultiSelected = cascade.IsMultipleAllowed;
                controller.cascMultiMode = cascade.MultipleMode ?? CascadingMultipleMode.Both;
            }

            #region 初始化数据



            // With a stored value, the picker is seeded from the options that
            // DocumentManager.GetSelectedUFOptions returns for it. Otherwise it starts at the root
            // level with nothing selected.
            if (!string.IsNullOrEmpty(item.Value))
            {
                // 初始化树形结构数据源
                List<UserFieldOption> originUserFieldOptionList = DocumentManager.GetSelectedUFOptions(options, item.Value).ToList();
                // Keeps only the level-0 entries of the matched options, and an empty match list
                // gives an empty list. selectOption is a lazy sequence, so each Count() and
                // FirstOrDefault() below evaluates it again.
                var selectOption = originUserFieldOptionList.Count <= 0
                    ? new List<UserFieldOption>()
                    : isFromRegistersearch
                        ? originUserFieldOptionList.Where(x => x.Level == 0)
                        : originUserFieldOptionList.Where(x => x.Level == 0);
                if (selectOption == null)
                    return;

                if (selectOption.Count() > 0)
                {
                    // Each matched option whose Id equals the ParentId of the first level-0 match
                    // is added as a new copy with Level -1. Copying keeps the original object in
                    // originUserFieldOptionList at its real level.
                    foreach (var optionItem in originUserFieldOptionList)
                    {
                        if (selectOption.FirstOrDefault().ParentId == optionItem.Id)
                        {
                            controller.UserFieldOptionList.Add(new UserFieldOption
                            {
                                Id = optionItem.Id,
                                SelectableUserFieldId = optionItem.SelectableUserFieldId,
                                Code = optionItem.Code,
                                Description = optionItem.Description,
                                Level = -1,
                                ParentId = optionItem.ParentId,
                                DisplayText = optionItem.DisplayText
                            });
                        }
                    }
                }

                // Lists every option on the same level and under the same parent as the first
                // selected level-0 option. The picker therefore opens on the branch that holds the
                // current selection; with no such option it lists the top-level options.
                var firstSelectOption = selectOption.FirstOrDefault();
                List<UserFieldOption> selecteSiblingtOption = options.Where(x => firstSelectOption == null ? x.Level == 0 : x.Level == firstSelectOption.Level && x.ParentId == firstSelectOption.ParentId).ToList();
                foreach (var optionItem in selecteSiblingtOption) { controller.UserFieldOptionList.Add(optionItem); }

                // The stored value is a comma-joined list of option paths, the same form
                // HandlePropertyChanged writes for cascading fields. An option is preselected when
                // its Path equals one part exactly, case-sensitive and untrimmed: for a value
                // "p1,p2" only options with Path "p1" or "p2" are selected.
                string[] valueArray = item.Value.Split(",");
                // 初始化已选项
                controller.selectedOptions = originUserFieldOptionList.Where(x => valueArray.Contains(x.Path)).ToList();
                // The matched options and the complete option list are kept on the controller
                // beside the visible list. The visible list holds only the opened branch, while
                // AllUserFieldOptionList keeps every option.
                controller.OriginUserFieldOptionList = originUserFieldOptionList;

                //初始化备份源
                controller.AllUserFieldOptionList = options;
            }
            else
            {
                // With no stored value, only the top-level options are shown, the selected id is
                // reset to 0, and the matched list is set empty rather than left null.
                List<UserFieldOption> selecteSiblingtOption = options.Where(x => x.Level == 0).ToList();
                foreach (var optionItem in selecteSiblingtOption) { controller.UserFieldOptionList.Add(optionItem); }
                controller.SelectedOptionId = 0;
                controller.OriginUserFieldOptionList = new List<UserFieldOption>();
                controller.AllUserFieldOptionList = options;
            }

            #endregion
            //以下非数据初始化
            controller.IsCascading = true;
        }

        /// <summary>
        /// Fills a flat drop-down. A placeholder row with an empty Code and
        /// NO_SELECTION_DISPLAY_TEXT comes first, then every option in FieldOptions order, so
        /// options A and B give the rows placeholder, A, B. The raw stored value is handed over as
        /// SelectedValue.
        /// </summary>
        protected virtual void PrepareSelectUserfieldParameter(DocFormSelectViewFragment controller, UserfieldValue item)
        {
            controller.UserFieldOptionList.Add(new UserFieldOption
            {
                Code = string.Empty,
                Description = NO_SELECTION_DISPLAY_TEXT,
                DisplayText = NO_SELECTION_DISPLAY_TEXT
            });

            foreach (var optionItem in item.FieldOptions)
            {
                controller.UserFieldOptionList.Add(optionItem);
            }
            controller.IsCascading = false;
            controller.SelectedValue = item.Value;
        }

        /// <summary>
        /// 前往选择信息段界面
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>>
        protected virtual void GoToSelectFieldView(UserfieldValue data, int index, bool isFromRegistersearch = false)
        {
            if (DocFormSelectViewList == null)
            {
                DocFormSelectViewList = new List<DocFormSelectViewFragment>();
            }

            DocFormSelectViewList.Clear();
            DocFormSelectViewFragment controller = new DocFormSelectViewFragment();

            // Only the Cascading type gets the tree setup, and only Select, Combined and Compound
            // get the flat list. Any other type reaches the dialog with neither preparation
            // applied.
            if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.Cascading)
            {
                PrepareCascadingUserfieldparameter(controller, data, index, isFromRegistersearch);
            }

            //单选, 组合 不分顶级还是子级都显示为下拉项
            if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.Select ||
                data.PrjDocSettingUserField.UserField.Type == UserFieldType.Combined ||
                data.PrjDocSettingUserField.UserField.Type == UserFieldType.Compound)
            {
                PrepareSelectUserfieldParameter(controller, data);
            }

            controller.StrTitle = data.PrjDocSettingUserField.UserField.Description;
            controller.SourceFragment = this;
            controller.isTopLevel = true;

            // Recomputes the multi-select flag from the first option for every type, overwriting
            // what PrepareCascadingUserfieldparameter set. It is false when there are no options
            // or the first one has no SelectableUserField.
            var temp = data.FieldOptions.FirstOrDefault();
            controller.IsMultiSelected = temp != null && temp.SelectableUserField != null && temp.SelectableUserField.IsMultipleAllowed;
            DocFormSelectViewList.Add(controller);

            controller.Show(FragmentManager, "SelectFieldView");
        }

        /// <summary>
        /// 前往复选段界面
        /// </summary>
        /// <param name="data"></param>
        protected virtual void GoToCheckBoxFieldView(UserfieldValue data, bool isCascadingForFolder = false)
        {
            // Builds a checkbox picker whose preselected options come from the stored
            // comma-separated value. An empty or null value gives an empty selection.
            DocFormCheckBoxViewFragment controller = new DocFormCheckBoxViewFragment();
            controller.UserFieldOptionList = data.FieldOptions;

            var selectValueList = (!string.IsNullOrEmpty(data.Value))
            ? data.Value.Split(',') : new string[] { };
            var listSelectValue = new List<UserFieldOption>();

            // In folder mode each part of the value is parsed as an integer folder id, and
            // int.Parse throws FormatException on anything else. Each folder is looked up through
            // the IFolderService from Ioc for the session's project and project user. The
            // resulting option uses the folder id as Code and falls back to the folder Name when
            // Description is null.
            if (isCascadingForFolder)//作业级联
            {
                IFolderService folderService = Ioc.Resolve<IFolderService>();
                controller.IsCascadingForFolder = true;
                Utilities.ForEach(selectValueList, x =>
                {
                    var folder = folderService.GetFolder(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId, int.Parse(x));
                    listSelectValue.Add(
                        new UserFieldOption
                        {
                            Id = folder.Id,
                            Code = folder.Id.ToString(),
                            Description = folder.Description ?? folder.Name,
                            DisplayText = folder.Description ?? folder.Name,
                            Path = folder.FullPath
                        });
                });
            }
            else
            {
                // Otherwise each part is matched to an option by Code, ignoring case through
                // ToLower. Parts with no match are dropped and the order follows the stored value,
                // so "b,x,a" with options a and b selects b, then a. Parts are not trimmed, so "a,
                // b" matches only a.
                foreach (var value in selectValueList)
                {
                    var item = data.FieldOptions.FirstOrDefault(x => x.Code.ToLower() == value.ToLower());
                    if (item != null)
                        listSelectValue.Add(item);
                }
            }

            controller.SelectedValueList = listSelectValue;
            controller.SourceFragment = this;
            controller.StrTitle = data.PrjDocSettingUserField.UserField.Description;
            controller.Show(FragmentManager, "CheckBoxFieldView");
        }

        /// <summary>
        /// 前往日期界面
        /// </summary>
        /// <param name="data"></param>
        protected virtual void GoToDateFieldView(UserfieldValue data)
        {
            DocFormDateViewFragment controller = new DocFormDateViewFragment(true, true);

            DateTime date;
            // Parses the stored value with en-US rules, matching the format HandlePropertyChanged
            // writes. A failed parse leaves date at DateTime.MinValue; only an empty or null value
            // is replaced by the current time.
            DateTime.TryParse(data.Value, new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out date);

            if (string.IsNullOrEmpty(data.Value))
            {
                date = DateTime.Now;
            }

            controller.DateField = date;
            controller.SourceFragment = this;
            controller.StrTitle = data.PrjDocSettingUserField.UserField.Description;
            controller.Show(FragmentManager, "DateFieldView");
        }

        /// <summary>
        /// 前往单选段界面
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isSingle">是否单选【目前主要用户一维表单】</param>
        protected virtual void GoToRadioFieldView(UserfieldValue data, bool isSingle = false)
        {
            // Passes all options and the raw stored value. Unlike PrepareSelectUserfieldParameter,
            // the radio controller gets no placeholder row.
            DocFormRadioViewFragment controller = new DocFormRadioViewFragment();
            controller.UserFieldOptionList = data.FieldOptions;
            controller.SelectedValue = data.Value;
            controller.SourceFragment = this;
            controller.IsSingleSelect = isSingle;
            controller.StrTitle = data.PrjDocSettingUserField.UserField.Description;
            controller.Show(FragmentManager, "RadioFieldView");
        }

        /// <summary>
        /// 前往文数货段页面
        /// </summary>
        /// <param name="data"></param>
        protected virtual void GoToTextNumCurrView(UserfieldValue data, FilterType filterType = FilterType.None)
        {
            DocFormTextNumCurrViewFragment controller = new DocFormTextNumCurrViewFragment();

            // Reference and Keyword filters open a plain text editor titled with a fixed word and
            // return early, so SelectedUserfieldType is never consulted for them.
            if (filterType == FilterType.Reference)
            {
                controller.FormContent = data.DisplayText;
                controller.FormType = UserFieldType.Text;
                controller.FilterType = FilterType.Reference;
                controller.SourceFragment = this;
                controller.StrTitle = "Reference";
                controller.Show(FragmentManager, "TextNumCurrView");
                return;
            }
            else if (filterType == FilterType.Keyword)
            {
                controller.FormContent = data.DisplayText;
                controller.FormType = UserFieldType.Text;
                controller.FilterType = FilterType.Keyword;
                controller.SourceFragment = this;
                controller.StrTitle = "Keyword";
                controller.Show(FragmentManager, "TextNumCurrView");
                return;
            }

            // Otherwise SelectedUserfieldType, which the caller must have set, picks the editor
            // mode: Text, Money and Number start from DisplayText, and Location starts from the
            // raw Value. For any other type FormContent and FormType keep the controller's
            // defaults.
            if (SelectedUserfieldType == UserFieldType.Text)
            {
                controller.FormContent = data.DisplayText;
                controller.FormType = UserFieldType.Text;
            }
            if (SelectedUserfieldType == UserFieldType.Money)
            {
                controller.FormContent = data.DisplayText;
                controller.FormType = UserFieldType.Money;
            }
            if (SelectedUserfieldType == UserFieldType.Number)
            {
                controller.FormContent = data.DisplayText;
                controller.FormType = UserFieldType.Number;
            }


            if (SelectedUserfieldType == UserFieldType.Location)
            {
                controller.FormContent = data.Value;
                controller.FormType = UserFieldType.Location;
            }


            controller.SourceFragment = this;
            controller.StrTitle = data.PrjDocSettingUserField.UserField.Description;
            controller.Show(FragmentManager, "TextNumCurrView");
        }

        /// <summary>
        /// 前往联络段页面
        /// </summary>
        /// <param name="data"></param>
        protected virtual void GoToContactView(UserfieldValue data, PrjDocSetting proDocsetting)
        {
            ContactViewFragment controller = new ContactViewFragment();
            // The contact picker starts from the raw stored value as the user code, and the
            // document setting passed in is handed over as DocumentType.
            controller.UserCode = data.Value;
            controller.SourceViewController = this;
            controller.SourceViewType = SourceFragmentType.FormView;
            controller.DocumentType = proDocsetting;
            controller.Show(FragmentManager, "ContactView");
        }

        /// <summary>
        /// Keeps LockedFieldValue in step with the saved value on locked fields and sets it to an
        /// empty string on unlocked ones, so it is non-empty only for a locked field.
        /// SeletedUserfieldValue must be set before this is called.
        /// </summary>
        public virtual void SetLockedFieldValue(string value)
        {
            if (this.SeletedUserfieldValue.IsLocked)
            {
                this.SeletedUserfieldValue.LockedFieldValue = value;
            }
            else
            {
                this.SeletedUserfieldValue.LockedFieldValue = string.Empty;
            }
        }

        #endregion

        #region 属性变更处理回调
        /// <summary>
        /// 对象属性变更处理回调
        /// </summary>
        /// <param name="sender">事件发送方</param>
        /// <param name="e">属性变更事件参数</param>
        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each branch compares the property name exactly, so at most one runs per
            // notification. A branch turns the new value into a string, lets
            // UserfieldValueSaverFactory build a saver for SeletedUserfieldValue, calls
            // TryAssignValue, then mirrors the string through SetLockedFieldValue.
            if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_TEXT)
            {
                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, this.MyUserFieldText.ToString());
                saver.TryAssignValue();

                this.SetLockedFieldValue(this.MyUserFieldText);
            }
            if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_MONEY)
            {
                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, this.MyUserFieldMoney.ToString());
                saver.TryAssignValue();

                this.SetLockedFieldValue(this.MyUserFieldMoney.ToString());
            }
            if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_NUMBER)
            {
                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, this.MyUserFieldNumber.ToString());
                saver.TryAssignValue();

                this.SetLockedFieldValue(this.MyUserFieldNumber.ToString());
            }
            if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_DATE)
            {
                // Saved in a fixed en-US pattern: two-digit day, abbreviated month name, two-digit
                // year and 12-hour time with AM/PM. The locked copy below uses DateTime.ToString()
                // in the current culture instead, so the two strings can differ in form.
                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, this.MyUserFieldDate.ToString("dd-MMM-yy hh:mm:ss tt", new System.Globalization.CultureInfo("en-US")));
                saver.TryAssignValue();

                this.SetLockedFieldValue(this.MyUserFieldDate.ToString());
            }
            if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_CONTACT)
            {
                // An ordinal check for a code ending in ")-*". When it matches, Replace removes
                // every "-*" in the code, not only the trailing one, and writes the result back
                // onto the contact object before saving, so "Name(X)-*" becomes "Name(X)".
                if (this.MyUserFieldContact.PrjUserCode.EndsWith(")-*", System.StringComparison.Ordinal))
                {
                    this.MyUserFieldContact.PrjUserCode = this.MyUserFieldContact.PrjUserCode.Replace("-*", string.Empty);
                }

                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, this.MyUserFieldContact.PrjUserCode.ToString());
                saver.TryAssignValue();

                this.SetLockedFieldValue(this.MyUserFieldContact.PrjUserCode);
            }
            if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_RADIO)
            {
                // Saves the chosen options' codes joined by commas, then overwrites DisplayText
                // with their display texts joined the same way. Codes "A","B" with texts
                // "Alpha","Beta" give the value "A,B" and DisplayText "Alpha,Beta"; an empty list
                // gives empty strings.
                var strResult = string.Join(",", this.MyUserFieldRadio.Select(x => x.Code).ToArray());

                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, strResult);
                saver.TryAssignValue();

                var displayText = string.Join(",", this.MyUserFieldRadio.Select(x => x.DisplayText).ToArray());
                this.SeletedUserfieldValue.DisplayText = displayText;

                this.SetLockedFieldValue(strResult);
            }
            if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_CHECK)
            {
                // Saves comma-joined codes like the radio branch, but does not set DisplayText
                // here.
                var strResult = string.Join(",", this.MyUserFieldCheck.Select(x => x.Code).ToArray());

                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, strResult);
                saver.TryAssignValue();

                this.SetLockedFieldValue(strResult);
            }

            //对象属性改变
            if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_SELECT)
            {
                // Uses the same code and display-text joining as the radio branch, for the
                // single-choice drop-down.
                var strResult = string.Join(",", this.MyUserFieldSelect.Select(x => x.Code).ToArray());

                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, strResult);
                saver.TryAssignValue();

                var displayText = string.Join(",", this.MyUserFieldSelect.Select(x => x.DisplayText).ToArray());
                this.SeletedUserfieldValue.DisplayText = displayText;

                this.SetLockedFieldValue(strResult);
            }
            //下拉(多选)
            if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_MULTIPLESELECT)
            {
                // Uses the same joining for the multi-choice drop-down, so picks with codes "A"
                // and "C" are saved as "A,C".
                var strResult = string.Join(",", this.MyUserFieldMultipleSelect.Select(x => x.Code).ToArray());

                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, strResult);
                saver.TryAssignValue();

                var displayText = string.Join(",", this.MyUserFieldMultipleSelect.Select(x => x.DisplayText).ToArray());
                this.SeletedUserfieldValue.DisplayText = displayText;

                this.SetLockedFieldValue(strResult);
            }
            //级联
            if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_CASCADING)
            {
                // Joins option paths rather than codes. PrepareCascadingUserfieldparameter splits
                // this form on commas and matches by Path when the picker reopens.
                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, string.Join(",", MyUserFieldCascading.Select(x => x.Path).ToArray()));
                saver.TryAssignValue();

                this.SetLockedFieldValue(string.Join(",", MyUserFieldCascading.Select(x => x.Path).ToArray()));
            }

            // 参考
            if (e.PropertyName == PROPERITY_CHANGED_MYREFERENCE)
            {
                // Reference, keyword and location values are saved as the raw strings, with no
                // conversion.
                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, this.MyReference);
                saver.TryAssignValue();

                this.SetLockedFieldValue(this.MyReference);
            }

            // 关键字
            if (e.PropertyName == PROPERITY_CHANGED_MYKEYWORD)
            {
                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, this.MyKeyword);
                saver.TryAssignValue();

                this.SetLockedFieldValue(this.MyKeyword);
            }

            // 位置
            if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_LOCATION)
            {
                var saver = UserfieldValueSaverFactory.Create(this.SeletedUserfieldValue, this.MyUserFieldLocation);
                saver.TryAssignValue();

                this.SetLockedFieldValue(this.MyUserFieldLocation);
            }


        }

        #endregion

    }
}
