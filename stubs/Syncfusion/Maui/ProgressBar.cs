// Stand-in for the Syncfusion MAUI progress bar (Syncfusion.Maui.ProgressBar): SfCircularProgressBar
// shows its Content and says whether it is indeterminate; no ring is drawn.
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.ProgressBar
{
    public class SfCircularProgressBar : ContentView
    {
        public bool IsIndeterminate { get; set; }
    }
}
