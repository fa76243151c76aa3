/*
 * Keeps one shared, lazily created instance that stores four float offsets, one for each edge,
 * which any caller can read or change through Current.
 */
namespace LORDAVIO.Client.Android.UIHelper.Drawing.ShapeUIView
{
    public class CanvasHelper
    {
        static CanvasHelper _current;
        /// <summary>
        /// Private, so Current is the only way to obtain an instance.
        /// </summary>
        private CanvasHelper()
        {
        }

        public static CanvasHelper Current
        {
            get
            {
                if (_current == null)
                {
                    _current = new CanvasHelper();
                }
                return _current;
            }
          
        }
        /// <summary>
        /// All four offsets start at 0 until something sets them.
        /// </summary>
        public float TopOffset { get; set; }
        public float BottomOffset { get; set; }
        public float LeftOffset { get; set; }
        public float RightOffset { get; set; }
    }
}
