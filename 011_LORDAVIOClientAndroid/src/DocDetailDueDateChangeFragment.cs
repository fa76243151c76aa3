/*
 * Lets the user pick a due date and time in a dialog and hands the result back to the document
 * detail tab that opened it. OnCreate turns on the base view's year and time pickers. Done writes
 * the chosen date to SourceFragment.MyDueDate and closes the dialog, while Cancel or back only
 * closes it. SourceFragment must be set before Done is tapped.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;


namespace LORDAVIO.Client.Android
{
    public class DocDetailDueDateChangeFragment : BaseDateViewFragment
    {

        public override string TagTitle
        {
            get
            {
                return string.Empty;
            }
        }

        public DocDetailTabFragment SourceFragment
        {
            get;
            set;
        }


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetStyle(DialogFragment.StyleNormal, 16973837);
            Cancelable = true;
            yearEnable = true;
            timepickerEnable = true;
        }


        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);
            CommonTitle.Text = "Due Date";
            BackText.Text = "Cancel";
            BackArrow.Visibility = ViewStates.Gone;
            RightText.Text = "Done";
            RightText.Visibility = ViewStates.Visible;
            RightText.Click += (s, e) =>
            {
                // Picker positions are zero-based offsets, so year adds YEAR_START and month and
                // day each add one. For example, monthPos 0 and dayPos 4 give January 5. Seconds
                // and milliseconds carry over from the previous DateField.
                this.DateField = new DateTime(this.yearPos + YEAR_START, this.monthPos + 1, this.dayPos + 1, this.hourPos, this.minutePos, this.DateField.Second, this.DateField.Millisecond);
                this.SourceFragment.MyDueDate = this.DateField;
                this.Dismiss();
            };
        }


        protected override void HandleBackPress(object sender, EventArgs e)
        {
            this.Dismiss();
        }

    }
}
