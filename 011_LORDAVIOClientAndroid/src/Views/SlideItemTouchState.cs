/*
 * Touch states for sliding items: none, or tracking along X or Y.
 */
namespace LORDAVIO.Client.Android.Views
{
    public enum SlideItemTouchState
    {
        TOUCH_STATE_NONE = 0,
        TOUCH_STATE_X = 1,
        TOUCH_STATE_Y = 2
    }
}
