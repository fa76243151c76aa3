using System.Collections.Generic;

namespace LORDAVIO.Mobile.Common.ViewModel
{
    public enum ShowUIType
    {
        /// <summary>
        /// List is zero, so it is the default mode.
        /// </summary>
        List = 0,
        PlanView,
        // The name 011's document list uses for the plan view.
        Plan = PlanView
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
