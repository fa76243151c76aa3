// Stand-in for the Syncfusion MAUI buttons library (Syncfusion.Maui.Buttons): the event data of a
// switch's StateChanged, which 001's document list handles.
namespace Syncfusion.Maui.Buttons
{
    public class SwitchStateChangedEventArgs : EventArgs
    {
        public bool? NewValue { get; internal set; }

        public bool? OldValue { get; internal set; }
    }
}
