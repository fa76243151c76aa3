using LORDAVIO.Client.Android.Adapter;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClaimPage;
using LORDAVIO.Client.Connector.CXApi;
using System;

namespace LORDAVIO.Client.Android.Views
{
    /// <summary>
    /// Plain settable model for one action button; unset strings stay null and flags false.
    /// </summary>
    class ActionButtonModel
    {
        public string StatusName { get; set; }
        public StyleThemeType StyleType { get; set; }
        public string DisplayText { get; set; }
        public bool isSelectAction { get; set; }
        public bool isHeader { get; set; }
        public string title { get; set; }
        public bool isButtonAction { get; set; }
    }

    /// <summary>
    /// Click event data: Position and Data identify the button, and each Is flag is a separate
    /// boolean, false unless set.
    /// </summary>
    class ActionButtonEventArg : System.EventArgs
    {
        public int Position { get; set; }
        public ActionButtonModel Data { get; set; }
        public bool IsCancel { get; set; }
        public bool IsCreateNew { get; set; }
        public bool IsSplit { get; set; }
        public bool IsLayout { get; set; }
    }
}
