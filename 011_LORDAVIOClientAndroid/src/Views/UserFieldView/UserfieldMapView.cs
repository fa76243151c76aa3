/*
 * Turns the base field editor into a single text box: the base view's list is hidden, the content
 * area is sized to half the display height, and the box shows the stored value, editable only when
 * IsEditable allows. Saving copies the box's text as typed, without parsing it, into the
 * DocGridTabFragment's MyUserFieldLocation.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    /// <summary>
    /// Editor for a GPS location field: shows the field's coordinate ("lat, lng") and hands the
    /// edited coordinate back to the grid tab on save.
    /// </summary>
    class UserfieldMapView : UserfieldBaseView
    {
        private EditText userFieldEditText;

        public UserfieldMapView(Context context, BaseFragment fragment, LORDAVIO.Client.Connector.CXApi.UserfieldValue ufValue, bool includeSaveBtn = true) : base(context, fragment, ufValue, includeSaveBtn)
        {
            ContentListView.Visibility = ViewStates.Gone;
            ContentView.LayoutParameters.Height = (int)(SourceFragment.Activity.Resources.DisplayMetrics.HeightPixels * 0.5);
            userFieldEditText = ContentView.FindViewById<EditText>(Resource.Id.userFieldEditText);
            userFieldEditText.Visibility = ViewStates.Visible;
            SelectedValue = UserfieldValue.UFValue;
            // A null stored value shows as an empty box while SelectedValue stays null.
            userFieldEditText.Text = UserfieldValue.UFValue ?? string.Empty;
            userFieldEditText.Enabled = IsEditable;
        }

        public override string GetValueForTitle()
        {
            return UserfieldValue.PrjDocSettingUserField.UserField.Description.ToUpper();
        }

        public override void SaveUserField()
        {
            // With any other source fragment, saving does nothing.
            if (SourceFragment is DocGridTabFragment docTabFragment)
            {
                docTabFragment.MyUserFieldLocation = userFieldEditText.Text;
            }
        }
    }
}
