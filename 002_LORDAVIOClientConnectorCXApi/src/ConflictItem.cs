namespace LORDAVIO.Client.Connector.CXApi
{
    /// <summary>
    /// The part of a document where the local copy and the server copy differ.
    /// </summary>
    public enum ConflictType
    {
        Subject = 1,
        DueDate = 2,
        Status = 3,
        Distribution = 4,
        Details = 5,
        Userfield = 6,
        Address = 7,
        Reference = 8,
    }

    /// <summary>
    /// One side of a conflict: the value to keep and the text to show for it. A distribution
    /// conflict carries the info list in ValueInfo/DisplayTextInfo beside the action list.
    /// </summary>
    public class ConflictData
    {
        public ConflictData(string value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public ConflictData(int prjDocSettingUserFieldId, string value, string displayText)
            : this(value, displayText)
        {
            PrjDocSettingUserFieldId = prjDocSettingUserFieldId;
        }

        public ConflictData(string value, string displayText, string valueInfo, string displayTextInfo)
            : this(value, displayText)
        {
            ValueInfo = valueInfo;
            DisplayTextInfo = displayTextInfo;
        }

        public int PrjDocSettingUserFieldId { get; set; }

        public string Value { get; set; }

        public string DisplayText { get; set; }

        public string ValueInfo { get; set; }

        public string DisplayTextInfo { get; set; }
    }

    /// <summary>
    /// A difference between the local and the server copy of a document, shown to the user to
    /// choose which side wins.
    /// </summary>
    public class ConflictItem
    {
        public ConflictType Type { get; set; }

        public string Title { get; set; }

        public string GroupTitle { get; set; }

        public bool IsFirstInGroup { get; set; }

        public bool DisableForceServer { get; set; }

        public ConflictData ClientValue { get; set; }

        public ConflictData ServerValue { get; set; }

        public ConflictData ProposedValue { get; set; }
    }

    /// <summary>
    /// The outcome of checking a document before it is submitted.
    /// </summary>
    public class DocumentValidateMessage
    {
        public bool isValid { get; set; }

        public System.Text.StringBuilder Message { get; set; } = new System.Text.StringBuilder();
    }
}
