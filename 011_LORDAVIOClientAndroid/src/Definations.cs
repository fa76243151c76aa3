/*
 * Holds shared enumerations for edit, loading, save and display states, list cell kinds and check
 * targets. Several members are aliases that reuse another member's value. Each pair compares
 * equal, and both names cannot be case labels in the same switch.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Syncfusion.Pdf.Parsing;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Android.Views;

namespace LORDAVIO.Client.Android
{
    public enum AddressEditType
    {
        Move=0,
        Remove=1,
        /// <summary>
        /// Add takes Move's value 0, so Add == Move and ToString may give either name.
        /// </summary>
        Add = Move,
    }

    public enum LoadingStatues
    {
        Init = 0,
        Loading = 1,
        Loaded = 2,
        Downloading = 3,
        Uploading = 4,
        Uploaded= 5,
        Done = 6
    }

    public enum AttachmentDisplayMode
    {
        Normal = 0,
        Markup = 1
    }

    public enum CheckType
    {
        Doc = 1, 
        Folder = 2, 
        Revision = 3,
        DocList = 4,
        DocType = 5,
        DocLog = 6,
        RegDocLog = 7
    }
    public enum ListViewItemAccessory 
    {
        None=0,
        Arrow=1,
        CheckMark=2,
        /// <summary>
        /// DisclosureIndicator equals Arrow, value 1.
        /// </summary>
        DisclosureIndicator = Arrow,
    }
    public enum SourceFragmentType 
    {
        FilterView=0,
        ActionInfoView=1,
        FormView = 2,
        DetailView = 3,

    }
    public enum SaveDocumentType
    {
        SaveAndClose = 0,
        SaveAndCreateNew = 1,
        ResloveConflict = 2
    }

    public enum DocumentEditType
    {
        CreateNew = 0,
        Editor = 1,
        Default = 2,
        ReadOnly = 3,
        /// <summary>
        /// NewDocument is 0 like CreateNew, and Edit is 1 like Editor.
        /// </summary>
        NewDocument = CreateNew,
        Edit = Editor,
    }
    public enum DocumentTabType
    {
        Status = 0, Due = 1, Created = 2,
        All = 3,
    }

    public enum SelectedSegment
    {
        Name = 0, Company = 1, Group = 2, List = 3,
        /// <summary>
        /// Member equals Name (0) and Consultant equals Company (1).
        /// </summary>
        Member = Name, Consultant = Company
    }

    public enum ViewType
    {
        /// <summary>
        /// Header is 0 and Normal is 1; every later name here aliases one of these two values.
        /// </summary>
        Header,Normal,
        HEADER = Header,
        SECTION = Header,
        Head = Header,
        Item = Normal,
        Section = Header, Row = Normal,
        HeaderView = Header, ItemView = Normal,
        HeaderType = Header,
        Cell = Normal
    }

    internal enum CellActionType
    {
        Delete = 0,
        /// <summary>
        /// Up, down and None take 1, 2 and 3 in order after Delete's 0.
        /// </summary>
        Up,
        down,
        None
    }



}
