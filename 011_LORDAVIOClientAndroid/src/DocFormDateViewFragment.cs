/*
 * Date and time picker dialog that writes the chosen value back into the fragment that opened it.
 * The constructor sets which wheels exist before the view is built, OnCreate copies StrTitle into
 * TagTitle, and the title bar offers Cancel and Done. Done rebuilds DateField from the wheel
 * positions and assigns it to MyUserFieldDate on whichever supported fragment type SourceFragment
 * is.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Android
{
    public class DocFormDateViewFragment : BaseDateViewFragment
    {
        public BaseFragment SourceFragment { get; set; }
        private string _tagTitle;

        public override string TagTitle
        {
            get
            {
                return _tagTitle;
            }
        }

        public string StrTitle { get; set; }

        /// <summary>
        /// By default the time wheels show and the year wheel is hidden; these flags must be set
        /// here because InitView reads them when the view is created.
        /// </summary>
        public DocFormDateViewFragment(bool yearEnable = false, bool timepickerEnable = true)
        {
            this.yearEnable = yearEnable;
            this.timepickerEnable = timepickerEnable;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetStyle((int)global::Android.App.DialogFragmentStyle.Normal, global::Android.Resource.Style.ThemeLightNoTitleBar);
            Cancelable = true;
            // StrTitle must be assigned before OnCreate, or TagTitle stays null.
            _tagTitle = StrTitle;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            contentView = inflater.Inflate(Resource.Layout.doc_form_screen7, container, false);
            commonTitleBar = contentView.FindViewById(Resource.Id.bottom_sheet_title_bar);
            InitCommonTitle(commonTitleBar);
            InitView();

            return contentView;
        }

        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);
            CommonTitle.Text = StrTitle;
            BackArrow.Visibility = ViewStates.Gone;
            BackText.Text = "Cancel";

            RightText.Text = "Done";
            RightText.Visibility = ViewStates.Visible;
            RightText.Click += BarItemRightDone_Clicked;
        }

        protected override void HandleBackPress(object sender, EventArgs e)
        {
            Dismiss();
        }

        private void BarItemRightDone_Clicked(object sender, EventArgs e)
        {
            // Seconds and milliseconds come from the previous DateField since no wheels exist for
            // them, and with the year wheel hidden yearPos still holds DateField's year. For
            // example yearPos 124, monthPos 5, dayPos 14, hourPos 9, minutePos 30 gives 15 June
            // 2024 09:30.
            DateField = new DateTime(yearPos + YEAR_START, monthPos + 1, dayPos + 1, hourPos, minutePos, DateField.Second, DateField.Millisecond);
            if (SourceFragment is DocFormTabFragment)
            {
                var frg = SourceFragment as DocFormTabFragment;
                frg.MyUserFieldDate = DateField;
            }

            if (SourceFragment is DocumentListFilterViewFragment)
            {
                var frg = SourceFragment as DocumentListFilterViewFragment;
                frg.MyUserFieldDate = DateField;
            }

            if (SourceFragment is PublicationSpaceSearchFragment)
            {
                var frg = SourceFragment as PublicationSpaceSearchFragment;
                frg.MyUserFieldDate = DateField;
            }

            var p = SourceFragment as DocControlListFragment;
            if (p != null)
                p.MyUserFieldDate = DateField;

            Dismiss();
        }

        /// <summary>
        /// With a DocumentListFilterViewFragment source, the activity footer is restored and
        /// base.OnDismiss is not called.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            if (SourceFragment is DocumentListFilterViewFragment)
            {
                (Activity as BaseActivity).ManageFooterView(true, true, true);
                return;
            }

            base.OnDismiss(dialog);
        }
    }
}
