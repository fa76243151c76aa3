/*
 * Declares client-side table definitions, one TableBase subclass per table, plus a generic factory
 * that builds them. Each constructor sets the table name, reads the column type factory from
 * CXDatabaseApplication.Current, and registers its columns with AddColumn. It keeps each returned
 * ColumnDefinition in a property, so callers refer to columns through typed members instead of
 * strings. The constructors touch only the instance being built and read the shared application
 * object. CXDatabaseApplication.Current must therefore be initialized before any table here is
 * constructed, whether directly or through TableFactory.Get.
 */
using System;
namespace LORDAVIO.Client.Core.DB.Table
{
    /// <summary>
    /// Holds no state and serves only as the home of the generic Get method.
    /// </summary>
    public class TableFactory
    {
        /// <summary>
        /// The new() constraint accepts any TableBase type with a public parameterless constructor,
        /// and every table class in this file qualifies. Nothing is cached: each call runs the
        /// constructor again and reads CXDatabaseApplication.Current afresh. Two calls therefore
        /// give two distinct objects, each with its own ColumnDefinition instances.
        /// </summary>
        public static T Get<T>() where T : LORDAVIO.Client.Database.TableBase, new()
        {
            return new T();
        }

    }

    /// <summary>
    /// Three columns: an Int32 key and two data columns, one Double and one String.
    /// </summary>
    public class TblBl_ServerVersion : LORDAVIO.Client.Database.TableBase
    {

        /// <summary>
        /// Setters are private, so these properties are assigned only in the constructor below and
        /// stay fixed for the life of the object.
        /// </summary>
        public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColClientSchemaVersion { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColApiUrl { get; private set; }

        public TblBl_ServerVersion()
            : base()
        {
            // The table name is set before any column is registered, and every table in this file
            // follows that same order.
            this.Name = "TblBl_ServerVersion";

            // The factory is read once into a local and reused for every column. All columns of
            // one table come from the same factory, even if Current is replaced while the
            // constructor runs.
            LORDAVIO.Client.Database.ICXColumnTypeFactory __ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
            // Id passes two extra arguments (true, false) after the nullable-looking false; every
            // non-Id column in the file passes only name, type and false.
            this.ColId = this.AddColumn("Id", __ctf.Int32(), false, true, false);
            // ClientSchemaVersion is Double, so a value such as 2.5 is stored as a floating-point
            // number rather than an integer.
            this.ColClientSchemaVersion = this.AddColumn("ClientSchemaVersion", __ctf.Double(), false);
            this.ColApiUrl = this.AddColumn("ApiUrl", __ctf.String(), false);
        }
    }

    /// <summary>
    /// Same four-column layout as TblDoc_RecentlyCreatePrjDocSetting below; only the table name and
    /// the last column differ.
    /// </summary>
    public class TblDoc_RecentlyCreateDocument : LORDAVIO.Client.Database.TableBase
    {

        public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColProjectId { get; private set; }

        /// <summary>
        /// A single String column, not a numeric one; how several ids are encoded into it is left
        /// to the code that reads and writes rows.
        /// </summary>
        public LORDAVIO.Client.Database.ColumnDefinition ColDocumentIds { get; private set; }

        public TblDoc_RecentlyCreateDocument()
            : base()
        {
            this.Name = "TblDoc_RecentlyCreateDocument";

            LORDAVIO.Client.Database.ICXColumnTypeFactory __ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
            // Id passes (true, true) as its last two arguments, where TblBl_ServerVersion passes
            // (true, false). Whatever AddColumn does with them, this table, the PrjDocSetting
            // table and TblDir_Folder_Security agree.
            this.ColId = this.AddColumn("Id", __ctf.Int32(), false, true, true);
            this.ColPrjUserId = this.AddColumn("PrjUserId", __ctf.Int32(), false);
            this.ColProjectId = this.AddColumn("ProjectId", __ctf.Int32(), false);
            this.ColDocumentIds = this.AddColumn("DocumentIds", __ctf.String(), false);
        }
    }

    /// <summary>
    /// Mirrors TblDoc_RecentlyCreateDocument column for column, with PrjDocSettingIds in place of
    /// DocumentIds.
    /// </summary>
    public class TblDoc_RecentlyCreatePrjDocSetting : LORDAVIO.Client.Database.TableBase
    {

        public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColProjectId { get; private set; }

        /// <summary>
        /// Like DocumentIds in the sibling table, a single String column whose content format is
        /// not defined here.
        /// </summary>
        public LORDAVIO.Client.Database.ColumnDefinition ColPrjDocSettingIds { get; private set; }

        public TblDoc_RecentlyCreatePrjDocSetting()
            : base()
        {
            this.Name = "TblDoc_RecentlyCreatePrjDocSetting";

            LORDAVIO.Client.Database.ICXColumnTypeFactory __ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
            // Registered with the same (true, true) tail as the sibling table's Id, so both tables
            // treat their key alike.
            this.ColId = this.AddColumn("Id", __ctf.Int32(), false, true, true);
            this.ColPrjUserId = this.AddColumn("PrjUserId", __ctf.Int32(), false);
            this.ColProjectId = this.AddColumn("ProjectId", __ctf.Int32(), false);
            this.ColPrjDocSettingIds = this.AddColumn("PrjDocSettingIds", __ctf.String(), false);
        }
    }

    /// <summary>
    /// Eighteen columns, the second widest definition in this file after TblDir_Folder's
    /// twenty-two.
    /// </summary>
    public class TblDS_UserfieldBase : LORDAVIO.Client.Database.TableBase
    {

        public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColType { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColCode { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColDescription { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsCommon { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsDisabled { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColPrompt { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColEditType { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColHeight { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColWidth { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsRequired { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsDisableOnMobile { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColDefaultValue { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColMinValue { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColMaxValue { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColStatus { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColNotCopyForSplit { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColTimestamp { get; private set; }

        public TblDS_UserfieldBase()
            : base()
        {
            this.Name = "TblDS_UserfieldBase";

            LORDAVIO.Client.Database.ICXColumnTypeFactory __ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
            // The only Id in the file registered with four arguments. AddColumn's fifth parameter
            // therefore takes its default value here, or a different overload is chosen.
            this.ColId = this.AddColumn("Id", __ctf.Int32(), false, true);
            this.ColType = this.AddColumn("Type", __ctf.Int32(), false);
            this.ColCode = this.AddColumn("Code", __ctf.String(), false);
            this.ColDescription = this.AddColumn("Description", __ctf.String(), false);
            this.ColIsCommon = this.AddColumn("IsCommon", __ctf.Boolean(), false);
            this.ColIsDisabled = this.AddColumn("IsDisabled", __ctf.Boolean(), false);
            this.ColPrompt = this.AddColumn("Prompt", __ctf.String(), false);
            this.ColEditType = this.AddColumn("EditType", __ctf.Int32(), false);
            // Height and Width are String columns while MinValue and MaxValue are Double, so any
            // numeric use of the sizes needs parsing by the reader.
            this.ColHeight = this.AddColumn("Height", __ctf.String(), false);
            this.ColWidth = this.AddColumn("Width", __ctf.String(), false);
            this.ColIsRequired = this.AddColumn("IsRequired", __ctf.Boolean(), false);
            this.ColIsDisableOnMobile = this.AddColumn("IsDisableOnMobile", __ctf.Boolean(), false);
            this.ColDefaultValue = this.AddColumn("DefaultValue", __ctf.String(), false);
            // Both bounds are Double, so a fractional limit such as 0.5 keeps its fraction.
            this.ColMinValue = this.AddColumn("MinValue", __ctf.Double(), false);
            this.ColMaxValue = this.AddColumn("MaxValue", __ctf.Double(), false);
            this.ColStatus = this.AddColumn("Status", __ctf.Int32(), false);
            this.ColNotCopyForSplit = this.AddColumn("NotCopyForSplit", __ctf.Boolean(), false);
            // Every timestamp column in this file is Int64, so values beyond Int32.MaxValue
            // (2,147,483,647) fit.
            this.ColTimestamp = this.AddColumn("Timestamp", __ctf.Int64(), false);
        }
    }

    /// <summary>
    /// Eight columns; the key passes the same (true, false) tail as TblBl_ServerVersion.
    /// </summary>
    public class TblDir_FileInfo : LORDAVIO.Client.Database.TableBase
    {

        public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColType { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColName { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColExtension { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColLength { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColCreationTime { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColChunkTotal { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColFilePath { get; private set; }

        public TblDir_FileInfo()
            : base()
        {
            this.Name = "TblDir_FileInfo";

            LORDAVIO.Client.Database.ICXColumnTypeFactory __ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", __ctf.Int32(), false, true, false);
            this.ColType = this.AddColumn("Type", __ctf.Int32(), false);
            this.ColName = this.AddColumn("Name", __ctf.String(), false);
            this.ColExtension = this.AddColumn("Extension", __ctf.String(), false);
            // Int64 lets Length exceed Int32.MaxValue, 2,147,483,647.
            this.ColLength = this.AddColumn("Length", __ctf.Int64(), false);
            // CreationTime is the only DateTime column in the file; its stored form depends on
            // what the factory's DateTime type maps to.
            this.ColCreationTime = this.AddColumn("CreationTime", __ctf.DateTime(), false);
            this.ColChunkTotal = this.AddColumn("ChunkTotal", __ctf.Int32(), false);
            this.ColFilePath = this.AddColumn("FilePath", __ctf.String(), false);
        }
    }

    /// <summary>
    /// The widest table here, with twenty-two columns, four of them Int64 timestamps.
    /// </summary>
    public class TblDir_Folder : LORDAVIO.Client.Database.TableBase
    {

        public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColFolderType { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColTimestamp { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColName { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColDescription { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColFullPath { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColLevel { get; private set; }

        /// <summary>
        /// Declared between Level and Status, but registered later in the constructor, after
        /// IsRegisterFolder.
        /// </summary>
        public LORDAVIO.Client.Database.ColumnDefinition ColParentId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColStatus { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColCreatedByUserId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsRegisterFolder { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColProjectId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColHighTimestamp { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColOwner { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIssuer { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColAccess { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColSubDocCount { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColOrderFrom { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColDisplayType { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColExternalUserTimestamp { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColSavedSearchTimestamp { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsCanUpload { get; private set; }

        public TblDir_Folder()
            : base()
        {
            this.Name = "TblDir_Folder";

            LORDAVIO.Client.Database.ICXColumnTypeFactory __ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
            // Columns are registered in the order of these calls, which is not always the order of
            // the property declarations above. When reordering, follow the calls, since they are
            // what reach the base class.
            this.ColId = this.AddColumn("Id", __ctf.Int32(), false, true, false);
            this.ColFolderType = this.AddColumn("FolderType", __ctf.Int32(), false);
            // Timestamp is registered third here, whereas TblDS_UserfieldBase registers it last.
            this.ColTimestamp = this.AddColumn("Timestamp", __ctf.Int64(), false);
            this.ColName = this.AddColumn("Name", __ctf.String(), false);
            this.ColDescription = this.AddColumn("Description", __ctf.String(), false);
            this.ColFullPath = this.AddColumn("FullPath", __ctf.String(), false);
            this.ColLevel = this.AddColumn("Level", __ctf.Int32(), false);
            this.ColStatus = this.AddColumn("Status", __ctf.Int32(), false);
            this.ColCreatedByUserId = this.AddColumn("CreatedByUserId", __ctf.Int32(), false);
            this.ColIsRegisterFolder = this.AddColumn("IsRegisterFolder", __ctf.Boolean(), false);
            // ParentId is a plain Int32 column; nothing in this definition links it to another row
            // of the same table.
            this.ColParentId = this.AddColumn("ParentId", __ctf.Int32(), false);
            this.ColProjectId = this.AddColumn("ProjectId", __ctf.Int32(), false);
            this.ColHighTimestamp = this.AddColumn("HighTimestamp", __ctf.Int64(), false);
            this.ColOwner = this.AddColumn("Owner", __ctf.String(), false);
            this.ColIssuer = this.AddColumn("Issuer", __ctf.String(), false);
            this.ColAccess = this.AddColumn("Access", __ctf.String(), false);
            this.ColSubDocCount = this.AddColumn("SubDocCount", __ctf.Int32(), false);
            this.ColOrderFrom = this.AddColumn("OrderFrom", __ctf.Int32(), false);
            this.ColDisplayType = this.AddColumn("DisplayType", __ctf.Int32(), false);
            this.ColExternalUserTimestamp = this.AddColumn("ExternalUserTimestamp", __ctf.Int64(), false);
            this.ColSavedSearchTimestamp = this.AddColumn("SavedSearchTimestamp", __ctf.Int64(), false);
            // IsCanUpload is the last column registered, as in TblDir_Folder_Security.
            this.ColIsCanUpload = this.AddColumn("IsCanUpload", __ctf.Boolean(), false);
        }
    }

    /// <summary>
    /// Ten columns, with FolderId and PrjUserId stored as ordinary Int32 values alongside per-user
    /// counts and flags.
    /// </summary>
    public class TblDir_Folder_Security : LORDAVIO.Client.Database.TableBase
    {

        public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColFolderId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsViewable { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColSubDocCount { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColRegisterDocCount { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColSubFolderCount { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsGetCount { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsCanUpload { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColLastSyncTimestamp { get; private set; }

        public TblDir_Folder_Security()
            : base()
        {
            this.Name = "TblDir_Folder_Security";

            LORDAVIO.Client.Database.ICXColumnTypeFactory __ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
            // Same (true, true) tail as the two RecentlyCreate tables, unlike TblDir_Folder's
            // (true, false).
            this.ColId = this.AddColumn("Id", __ctf.Int32(), false, true, true);
            this.ColFolderId = this.AddColumn("FolderId", __ctf.Int32(), false);
            this.ColPrjUserId = this.AddColumn("PrjUserId", __ctf.Int32(), false);
            this.ColIsViewable = this.AddColumn("IsViewable", __ctf.Boolean(), false);
            this.ColSubDocCount = this.AddColumn("SubDocCount", __ctf.Int32(), false);
            this.ColRegisterDocCount = this.AddColumn("RegisterDocCount", __ctf.Int32(), false);
            this.ColSubFolderCount = this.AddColumn("SubFolderCount", __ctf.Int32(), false);
            this.ColIsGetCount = this.AddColumn("IsGetCount", __ctf.Boolean(), false);
            // LastSyncTimestamp is declared after IsCanUpload but registered before it, so
            // IsCanUpload ends the column sequence.
            this.ColLastSyncTimestamp = this.AddColumn("LastSyncTimestamp", __ctf.Int64(), false);
            this.ColIsCanUpload = this.AddColumn("IsCanUpload", __ctf.Boolean(), false);
        }
    }

    /// <summary>
    /// Ten columns describing one addressee entry, tied to a document through an Int64 DocumentId.
    /// </summary>
    public class TblDoc_Addressee : LORDAVIO.Client.Database.TableBase
    {

        public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserCode { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColSequence { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColCode { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsNotified { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsSilent { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColHot { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsHot { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColSend { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColDocumentId { get; private set; }

        public TblDoc_Addressee()
            : base()
        {
            this.Name = "TblDoc_Addressee";

            LORDAVIO.Client.Database.ICXColumnTypeFactory __ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
            // Uses the (true, false) tail, as TblDir_Folder and TblDir_FileInfo do.
            this.ColId = this.AddColumn("Id", __ctf.Int32(), false, true, false);
            // PrjUserCode is a String, whereas the PrjUserId columns in other tables are Int32.
            this.ColPrjUserCode = this.AddColumn("PrjUserCode", __ctf.String(), false);
            this.ColSequence = this.AddColumn("Sequence", __ctf.Int32(), false);
            this.ColCode = this.AddColumn("Code", __ctf.String(), false);
            this.ColIsNotified = this.AddColumn("IsNotified", __ctf.Boolean(), false);
            this.ColIsSilent = this.AddColumn("IsSilent", __ctf.Boolean(), false);
            this.ColHot = this.AddColumn("Hot", __ctf.String(), false);
            this.ColIsHot = this.AddColumn("IsHot", __ctf.String(), false);
            // Send is Int32, so it can hold more than two states, unlike the Boolean IsNotified
            // and IsSilent flags.
            this.ColSend = this.AddColumn("Send", __ctf.Int32(), false);
            // DocumentId is Int64 here and in TblDoc_Attachment, while every Id column in the file
            // is Int32.
            this.ColDocumentId = this.AddColumn("DocumentId", __ctf.Int64(), false);
        }
    }

    /// <summary>
    /// Thirteen columns; the key is Int32, while the document reference is Int64.
    /// </summary>
    public class TblDoc_Attachment : LORDAVIO.Client.Database.TableBase
    {

        public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColDocumentId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColFormatType { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColName { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColDescription { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColRealImagePath { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColThumbNailPath { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsUpdated { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColUFRowIndex { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColUFTableName { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColIsIssuing { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColPrjDocSettingUserfieldId { get; private set; }

        public LORDAVIO.Client.Database.ColumnDefinition ColRowStatus { get; private set; }

        public TblDoc_Attachment()
            : base()
        {
            this.Name = "TblDoc_Attachment";

            LORDAVIO.Client.Database.ICXColumnTypeFactory __ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", __ctf.Int32(), false, true, false);
            // Int64, matching TblDoc_Addressee.DocumentId, so both tables can hold the same
            // document key values.
            this.ColDocumentId = this.AddColumn("DocumentId", __ctf.Int64(), false);
            this.ColFormatType = this.AddColumn("FormatType", __ctf.Int32(), false);
            this.ColName = this.AddColumn("Name", __ctf.String(), false);
            this.ColDescription = this.AddColumn("Description", __ctf.String(), false);
            this.ColRealImagePath = this.AddColumn("RealImagePath", __ctf.String(), false);
            this.ColThumbNailPath = this.AddColumn("ThumbNailPath", __ctf.String(), false);
            this.ColIsUpdated = this.AddColumn("IsUpdated", __ctf.Boolean(), false);
            // UFRowIndex (Int32) and UFTableName (String) are registered together, and both are
            // typed independently of any other table.
            this.ColUFRowIndex = this.AddColumn("UFRowIndex", __ctf.Int32(), false);
            this.ColUFTableName = this.AddColumn("UFTableName", __ctf.String(), false);
            this.ColIsIssuing = this.AddColumn("IsIssuing", __ctf.Boolean(), false);
            // An Int32 column, the same type as the Id columns in the other tables.
            this.ColPrjDocSettingUserfieldId = this.AddColumn("PrjDocSettingUserfieldId", __ctf.Int32(), false);
            // RowStatus is Boolean, so it holds only two states, unlike the Int32 Status columns
            // of TblDS_UserfieldBase and TblDir_Folder.
            this.ColRowStatus = this.AddColumn("RowStatus", __ctf.Boolean(), false);
        }
    }
}
