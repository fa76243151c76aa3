namespace LORDAVIO.Client.Connector.CXApi
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocListDisplayMode", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.O" +
        "bjects.Common")]
    public enum DocListDisplayMode : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListOfForms = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProgressBar = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocListMode", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.O" +
        "bjects.Common")]
    public enum DocListMode : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manual = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dynamic = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UniqueValueDisabled = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocListStyle", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.O" +
        "bjects.Common")]
    public enum DocListStyle : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Collapsed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Expanded = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocListUpdateFrequency", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField." +
        "Objects.Common")]
    public enum DocListUpdateFrequency : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Every15Mins = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hourly = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Daily = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocListUpdateMode", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserField.O" +
        "bjects.Common")]
    public enum DocListUpdateMode : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnFormUpdate = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnView = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocLogSecurityType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Obje" +
        "cts")]
    public enum DocLogSecurityType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Public = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Internal = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocLogType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    public enum DocLogType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Attachment1st = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AttachmentOnReply = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Changes = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DownloadOfAttachment = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Email = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Faxes = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Signature = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SystemLog = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HistoryRevision = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reply = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Transaction = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Viewed = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SystemEmbedded = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InlineChange = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Split = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Embedded = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CopiedEmbedded = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SplitEmbeddedHidden = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Superseded = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Published = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Workflow = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Shared = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UploadFromMobile = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DownloadFromMobile = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AttachmentTemp = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoveAttachment = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Links = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceivedNoFwdIn = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceivedWithFwdIn = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InitialSettingTypeForDocumentComposing = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentDraftSaved = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentCreated = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentNoteOnly = 34,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentOption", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Api.DataContract")]
    public enum DocumentOption : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FoundSucceeded = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocNotFound = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoNeedToUpdate = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoPermissionToAccess = 4,
    }
    
    public enum DownloadFileType
    {
        
        None = 0,
        
        DownloadSourceFile = 1,
        
        DownloadThumbFile = 2,
        
        DownloadALLFile = 3,
        
        DownloadOriginalFile = 4,
        
        Not = None,
        
        NotAvailable = None,
        
        Thumb = DownloadThumbFile,
        
        ThumbFile = DownloadThumbFile,
        
        Thumbnail = DownloadThumbFile,
        
        Offline_Thumbnail = DownloadThumbFile,
        
        All = DownloadALLFile,
        
        Whole = DownloadALLFile,
        
        Both = DownloadALLFile,
        
        ThumbAndFile = DownloadALLFile,
        
        FullyCached = DownloadALLFile,
        
        Completed = DownloadALLFile,
        
        IsDownloaded = DownloadALLFile,
        
        IsCached = DownloadALLFile,
        
        Offline = DownloadALLFile,
        
        File = DownloadOriginalFile,
        
        NonPdfFile = DownloadSourceFile,
        
        Watermarked = 5,
        
        Outdated = 6,
        
        Partial = 7,
        
        Queued = 8,
        
        Downloading = 9,
        
        Ignored = 10,
        
        SelectedOnly = 11,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DtxDistributionType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Addre" +
        "ssing")]
    public enum DtxDistributionType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manual = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        List = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Auto = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EditPackagesType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Tender.Object" +
        "s.Common")]
    public enum EditPackagesType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AnyOne = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContactAndInfoAndPackageAdmin = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContactAndPackageAdmin = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EditType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Us" +
        "erField.Objects.Common")]
    public enum EditType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlwaysEditable = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LockAfterFirstSubmit = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LockAfterFirstSet = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cumulative = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Always = AlwaysEditable,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EditableOnce = LockAfterFirstSet,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddOnly = Cumulative,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAllowed = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SameContactContinueException = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EditableAndReplicate = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EditableByOriginatorOnly = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonDraftStatus = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadOnly = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadWrite = 11,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.U" +
        "serField.Objects.Common")]
    public enum EventType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnActivate = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnBeforeActivate = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnBeforeCut = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnBeforeDeactivate = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnBeforeEditFocus = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnBeforePaste = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnBlur = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnChange = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnClick = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnContextMenu = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnControlSelect = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnCut = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnDblClick = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnDeactivate = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnDrag = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnDragEnd = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnDragEnter = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnDragLeave = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnDragOver = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnDragStart = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnDrop = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnFilterChange = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnFocus = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnFocusIn = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnFocusOut = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnHelp = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnKeyDown = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnKeyPress = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnKeyUp = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnLoseCapture = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnMouseDown = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnMouseEnter = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnMouseLeave = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnMouseMove = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnMouseOut = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnMouseOver = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnMouseUp = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnMouseWheel = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnMove = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnMoveEnd = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnMoveStart = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnPaste = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnPropertyChange = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnReadyStateChange = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnResizeEnd = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnResizeStart = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnSelectStart = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnTimeError = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PcInit = 49,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExternalUserType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Users.Obj" +
        "ects")]
    public enum ExternalUserType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        External = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bidder = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FieldOperator", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Conf" +
        "igs.UserField.Objects.Common")]
    public enum FieldOperator : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Any = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotEmpty = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Empty = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Equals = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Notquals = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Greater = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GreaterOrEqual = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Less = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LessOrEqual = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contains = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotContains = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Range = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Equal = Equals,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Between = Range,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FileResponseType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Api.DataCont" +
        "ract.Doc")]
    public enum FileResponseType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FileNotExist = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successful = Success,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = Success,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        File = Success,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exception = Error,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DownloadFileMismatch = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewVersion = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FolderDisplayType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Common")]
    public enum FolderDisplayType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Code = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Description = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CodeDescription = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FolderSecurityType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Common")]
    public enum FolderSecurityType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Restricted = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FolderType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Common")]
    public enum FolderType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Folder = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrjDocSetting = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SavedSearch = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RegisterDoc = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Application = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Statistic = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Workspace = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Timeline = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Report = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dashboard = 11,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ForecastType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.O" +
        "bjects")]
    public enum ForecastType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LumpSum = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SoR = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Time = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Material = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FormLayoutCellType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document" +
        ".Configs.FormEditor")]
    public enum FormLayoutCellType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Placeholder = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Userfield = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Section = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        List = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Table = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SpacerRow = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hyperlink = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RelatedListSummary = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Image = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        QRCode = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserField = Userfield,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Empty = Placeholder,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = Placeholder,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Divider = SpacerRow,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlainText = Label,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FormList = List,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListView = List,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListBox = Table,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SingleView = Standard,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TwoView = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UspublishedNotes = 13,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FormLayoutVersion", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Docum" +
        "ent.Configs.Objects")]
    public enum FormLayoutVersion : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Classic = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modern = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        V1 = Classic,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Version1 = Classic,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Legacy = Classic,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = Modern,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Phone = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Version = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GPSFieldMode", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.C" +
        "onfigs.UserField.Objects.Common")]
    public enum GPSFieldMode : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pin = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Polygon = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Map = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisplayAndUpdate = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoryViewersAllowedType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.D" +
        "ocument.Configs.Objects")]
    public enum HistoryViewersAllowedType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllUsers = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnlyUsersInAuthorsCompany = 2,
    }
}
