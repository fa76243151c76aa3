using System.Collections.Generic;

namespace LORDAVIO.Mobile.Common.ViewModel
{
    public enum ShowUIType
    {
        /// <summary>
        /// List is zero, so it is the default mode.
        /// </summary>
        List = 0,
        PlanView
    }

    public enum DocumentTabType
    {
        /// <summary>
        /// Status is zero, so it is the default tab.
        /// </summary>
        Status = 0,
        Due,
        Created,
        IssueDate,
        Reference
    }
}
