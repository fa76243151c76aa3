namespace LORDAVIO.Client.Connector.CXApi
{
    /// <summary>What a document action does: set the status value, or set a field.</summary>
    public enum DocumentActionType
    {
        StatusValue = 0,
        SetFieldAction = 1,
        NativeAction = 2,
    }

    /// <summary>What an action's criterion applies to.</summary>
    public enum ActionTargetType
    {
        Document = 0,
    }

    public partial class StatusAction
    {
        public DocumentActionType DocumentActionType { get; set; }
        public DocumentActionType ActionType { get; set; }
        public bool HasActionCri { get; set; }
        public QueryBuilderCriterionType ActionCrterionType { get; set; }
        public ActionTargetType ActionTarget { get; set; }
    }
}
