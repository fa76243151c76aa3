using Android.Content;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
    /// <summary>
    /// Section header of the form, detail and filter lists: the section's title and a lock switch.
    /// Turning the switch raises Locked with its new state; the adapters find the section through Section.
    /// </summary>
    public class LockHeaderView : LinearLayout
    {
        public TextView ItemValue { get; }

        public ToggleButton SwitchButton { get; }

        public int Section { get; set; }

        public ListView TableView { get; set; }

        public event EventHandler<bool> Locked;

        public LockHeaderView(Context context) : base(context)
        {
            Orientation = Orientation.Horizontal;
            ItemValue = new TextView(context);
            SwitchButton = new ToggleButton(context);
            AddView(ItemValue);
            AddView(SwitchButton);
            SwitchButton.CheckedChange += (sender, e) => Locked?.Invoke(this, e.IsChecked);
        }

        /// <summary>
        /// Shows a stored state without raising Locked.
        /// </summary>
        public bool SwitchButtonState
        {
            set
            {
                var locked = Locked;
                Locked = null;
                SwitchButton.Checked = value;
                Locked = locked;
            }
        }
    }
}
