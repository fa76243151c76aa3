/*
 * Defines the schemas of the client database tables. Each class derives from TableBase, sets its
 * table Name and registers its columns with AddColumn in its constructor. Each returned
 * ColumnDefinition is kept in a Col property that only the constructor can assign. Every
 * constructor reads the column type factory from CXDatabaseApplication.Current, so that object
 * must exist before any table here is built. The classes share nothing with each other beyond that
 * factory, and each instance builds its own set of definitions.
 */
namespace LORDAVIO.Client.Core.DB.Table
{
using LORDAVIO.Client.Database;

/// <summary>
/// Schema for TblReg_Revision. It has one Col property per stored column, and each property holds
/// the definition AddColumn returned for it.
/// </summary>
public class TblReg_Revision: TableBase
{
    public ColumnDefinition ColId { get; private set; }
    public ColumnDefinition ColValue { get; private set; }
    public ColumnDefinition ColDescription { get; private set; }
    public ColumnDefinition ColType { get; private set; }
    public ColumnDefinition ColRevisionTime { get; private set; }
    public ColumnDefinition ColTimestamp { get; private set; }
    public ColumnDefinition ColFileInfoId { get; private set; }
    public ColumnDefinition ColRevisionStatusId { get; private set; }
    public ColumnDefinition ColTransmittalDocId { get; private set; }
    public ColumnDefinition ColRegisterDocId { get; private set; }
    public ColumnDefinition ColParentRevisionId { get; private set; }
    public ColumnDefinition ColDocRevisionTypeName { get; private set; }
    public ColumnDefinition ColDisciplineName { get; private set; }
    public ColumnDefinition ColIsMarkUp { get; private set; }
    public ColumnDefinition ColIsCanEdit { get; private set; }
    public ColumnDefinition ColUpLoadFinish { get; private set; }
    public ColumnDefinition ColDocRevisionTypeId { get; private set; }
    public ColumnDefinition ColDisciplineId { get; private set; }
    public ColumnDefinition ColUploadedBy { get; private set; }
    public ColumnDefinition ColUploadedDate { get; private set; }
    public ColumnDefinition ColLockedType { get; private set; }
    public ColumnDefinition ColDownloadFileType { get; private set; }
    public ColumnDefinition ColSourceRevisionId { get; private set; }

    /// <summary>
    /// Sets the table name, then registers all 23 columns in declaration order. Only this
    /// constructor assigns the Col properties, because their setters are private.
    /// </summary>
    public TblReg_Revision(): base()
    {
        Name = "TblReg_Revision";

        // The factory is fetched once and reused for every column type. If
        // CXDatabaseApplication.Current is null here, the member access throws
        // NullReferenceException before any column is added.
        var cf = CXDatabaseApplication.Current.ColumnTypeFactory;

        // Id is the only column in this class with true as the second flag. Unlike most tables in
        // this file, it passes false as the third flag, as do TblReg_RevisionStatus and
        // TblUsr_ContactInfo.
        ColId = AddColumn("Id", cf.Int32(), false, true, false);
        ColValue = AddColumn("Value", cf.String(), false, false, false);
        ColDescription = AddColumn("Description", cf.String(), false, false, false);
        ColType = AddColumn("Type", cf.Int32(), false, false, false);
        ColRevisionTime = AddColumn("RevisionTime", cf.DateTime(), false, false, false);
        // Timestamp is an Int64 column, while the revision's own identifier columns are Int32.
        ColTimestamp = AddColumn("Timestamp", cf.Int64(), false, false, false);
        ColFileInfoId = AddColumn("FileInfoId", cf.Int32(), false, false, false);
        ColRevisionStatusId = AddColumn("RevisionStatusId", cf.Int32(), false, false, false);
        // TransmittalDocId and RegisterDocId use Int64, unlike the Int32 ids around them. Values
        // written to them must therefore be 64-bit.
        ColTransmittalDocId = AddColumn("TransmittalDocId", cf.Int64(), false, false, false);
        ColRegisterDocId = AddColumn("RegisterDocId", cf.Int64(), false, false, false);
        ColParentRevisionId = AddColumn("ParentRevisionId", cf.Int32(), false, false, false);
        ColDocRevisionTypeName = AddColumn("DocRevisionTypeName", cf.String(), false, false, false);
        ColDisciplineName = AddColumn("DisciplineName", cf.String(), false, false, false);
        // The three flag columns that follow all use the Boolean column type.
        ColIsMarkUp = AddColumn("IsMarkUp", cf.Boolean(), false, false, false);
        ColIsCanEdit = AddColumn("IsCanEdit", cf.Boolean(), false, false, false);
        ColUpLoadFinish = AddColumn("UpLoadFinish", cf.Boolean(), false, false, false);
        ColDocRevisionTypeId = AddColumn("DocRevisionTypeId", cf.Int32(), false, false, false);
        ColDisciplineId = AddColumn("DisciplineId", cf.Int32(), false, false, false);
        ColUploadedBy = AddColumn("UploadedBy", cf.String(), false, false, false);
        // UploadedDate is a DateTime column, while UploadedBy just above is a String.
        ColUploadedDate = AddColumn("UploadedDate", cf.DateTime(), false, false, false);
        ColLockedType = AddColumn("LockedType", cf.Int32(), false, false, false);
        ColDownloadFileType = AddColumn("DownloadFileType", cf.Int32(), false, false, false);
        ColSourceRevisionId = AddColumn("SourceRevisionId", cf.Int32(), false, false, false);
    }
}
}
namespace LORDAVIO.Client.Core.DB.Table
{
using LORDAVIO.Client.Database;

/// <summary>
/// Schema for TblReg_RevisionStatus, built in the same way as the other tables. It declares seven
/// columns.
/// </summary>
public class TblReg_RevisionStatus: TableBase
{
    public ColumnDefinition ColId { get; private set; }
    public ColumnDefinition ColName { get; private set; }
    public ColumnDefinition ColDescription { get; private set; }
    public ColumnDefinition ColTimestamp { get; private set; }
    public ColumnDefinition ColSecurityId { get; private set; }
    public ColumnDefinition ColStatus { get; private set; }
    public ColumnDefinition ColProjectId { get; private set; }

    /// <summary>
    /// Sets the name and adds the seven columns in the order the properties are declared.
    /// </summary>
    public TblReg_RevisionStatus(): base()
    {
        Name = "TblReg_RevisionStatus";

        var cf = CXDatabaseApplication.Current.ColumnTypeFactory;

        // As in TblReg_Revision, Id passes true, false for its last two flags. Every other column
        // here passes three falses.
        ColId = AddColumn("Id", cf.Int32(), false, true, false);
        ColName = AddColumn("Name", cf.String(), false, false, false);
        ColDescription = AddColumn("Description", cf.String(), false, false, false);
        ColTimestamp = AddColumn("Timestamp", cf.Int64(), false, false, false);
        ColSecurityId = AddColumn("SecurityId", cf.Int32(), false, false, false);
        ColStatus = AddColumn("Status", cf.Int32(), false, false, false);
        ColProjectId = AddColumn("ProjectId", cf.Int32(), false, false, false);
    }
}
}
namespace LORDAVIO.Client.Core.DB.Table
{
using LORDAVIO.Client.Database;

/// <summary>
/// Schema for TblReg_Revision_Security. It holds one row per RevisionId and PrjUserId pair of
/// values, with permission flags.
/// </summary>
public class TblReg_Revision_Security: TableBase
{
    public ColumnDefinition ColId { get; private set; }
    public ColumnDefinition ColRevisionId { get; private set; }
    public ColumnDefinition ColPrjUserId { get; private set; }
    public ColumnDefinition ColIsViewable { get; private set; }
    public ColumnDefinition ColIsCanEdit { get; private set; }
    public ColumnDefinition ColRevPermission { get; private set; }
    public ColumnDefinition ColIsOfflineAvailable { get; private set; }
    public ColumnDefinition ColIsDLAnnotation { get; private set; }

    /// <summary>
    /// Sets the name and registers eight columns, each with its own factory type.
    /// </summary>
    public TblReg_Revision_Security(): base()
    {
        Name = "TblReg_Revision_Security";

        var cf = CXDatabaseApplication.Current.ColumnTypeFactory;

        // Here Id passes true for both of the last two flags. That matches the sync, search and
        // error tables but not TblReg_Revision.
        ColId = AddColumn("Id", cf.Int32(), false, true, true);
        ColRevisionId = AddColumn("RevisionId", cf.Int32(), false, false, false);
        ColPrjUserId = AddColumn("PrjUserId", cf.Int32(), false, false, false);
        ColIsViewable = AddColumn("IsViewable", cf.Boolean(), false, false, false);
        ColIsCanEdit = AddColumn("IsCanEdit", cf.Boolean(), false, false, false);
        // RevPermission is an Int32, stored next to the separate Boolean flags IsViewable,
        // IsCanEdit, IsOfflineAvailable and IsDLAnnotation.
        ColRevPermission = AddColumn("RevPermission", cf.Int32(), false, false, false);
        ColIsOfflineAvailable = AddColumn("IsOfflineAvailable", cf.Boolean(), false, false, false);
        ColIsDLAnnotation = AddColumn("IsDLAnnotation", cf.Boolean(), false, false, false);
    }
}
}
namespace LORDAVIO.Client.Core.DB.Table
{
using LORDAVIO.Client.Database;

/// <summary>
/// Schema for TblSrch_Favorite, with thirteen columns, mostly Int32, String and Boolean.
/// </summary>
public class TblSrch_Favorite: TableBase
{
    public ColumnDefinition ColId { get; private set; }
    public ColumnDefinition ColPrjUserId { get; private set; }
    public ColumnDefinition ColTitle { get; private set; }
    public ColumnDefinition ColPrjDocSettingId { get; private set; }
    public ColumnDefinition ColFavouriteType { get; private set; }
    public ColumnDefinition ColSyncTimestamp { get; private set; }
    public ColumnDefinition ColSequence { get; private set; }
    public ColumnDefinition ColLastSyncCount { get; private set; }
    public ColumnDefinition ColLastSyncDate { get; private set; }
    public ColumnDefinition ColIsDummy { get; private set; }
    public ColumnDefinition ColMId { get; private set; }
    public ColumnDefinition ColViewStatues { get; private set; }
    public ColumnDefinition ColIsDownloadAttachments { get; private set; }

    /// <summary>
    /// Registers the columns in declaration order after setting the table name.
    /// </summary>
    public TblSrch_Favorite(): base()
    {
        Name = "TblSrch_Favorite";

        var cf = CXDatabaseApplication.Current.ColumnTypeFactory;

        // Id uses the same true, true flag pair as the other tables outside the TblReg_Revision
        // and TblReg_RevisionStatus group.
        ColId = AddColumn("Id", cf.Int32(), false, true, true);
        ColPrjUserId = AddColumn("PrjUserId", cf.Int32(), false, false, false);
        ColTitle = AddColumn("Title", cf.String(), false, false, false);
        ColPrjDocSettingId = AddColumn("PrjDocSettingId", cf.Int32(), false, false, false);
        // The property is named ColFavouriteType, but the column it registers is named "Type".
        // Code that builds queries from the string name must use "Type".
        ColFavouriteType = AddColumn("Type", cf.Int32(), false, false, false);
        ColSyncTimestamp = AddColumn("SyncTimestamp", cf.Int64(), false, false, false);
        // Sequence is the one Double column in this file.
        ColSequence = AddColumn("Sequence", cf.Double(), false, false, false);
        ColLastSyncCount = AddColumn("LastSyncCount", cf.Int32(), false, false, false);
        // LastSyncDate is registered with the String column type, not DateTime, so its values are
        // stored as text.
        ColLastSyncDate = AddColumn("LastSyncDate", cf.String(), false, false, false);
        ColIsDummy = AddColumn("IsDummy", cf.Boolean(), false, false, false);
        // MId is an Int64 column, wider than the Int32 Id and PrjUserId columns.
        ColMId = AddColumn("MId", cf.Int64(), false, false, false);
        // The column name "ViewStatues" is passed exactly as spelled and must be used the same way
        // wherever the column is looked up by name.
        ColViewStatues = AddColumn("ViewStatues", cf.Int32(), false, false, false);
        ColIsDownloadAttachments = AddColumn("IsDownloadAttachments", cf.Boolean(), false, false, false);
    }
}
}
namespace LORDAVIO.Client.Core.DB.Table
{
using LORDAVIO.Client.Database;

/// <summary>
/// Schema for TblSrch_FavoriteCriterion, with eight columns. FavouriteId is an Int32 column, the
/// same type as TblSrch_Favorite's Id.
/// </summary>
public class TblSrch_FavoriteCriterion: TableBase
{
    public ColumnDefinition ColId { get; private set; }
    public ColumnDefinition ColFavouriteId { get; private set; }
    public ColumnDefinition ColPrjDocSettingUfId { get; private set; }
    public ColumnDefinition ColName { get; private set; }
    public ColumnDefinition ColValue { get; private set; }
    public ColumnDefinition ColFilterType { get; private set; }
    public ColumnDefinition ColDescription { get; private set; }
    public ColumnDefinition ColDisplayText { get; private set; }

    /// <summary>
    /// Sets the table name, then adds the eight columns in declaration order.
    /// </summary>
    public TblSrch_FavoriteCriterion(): base()
    {
        Name = "TblSrch_FavoriteCriterion";

        var cf = CXDatabaseApplication.Current.ColumnTypeFactory;

        // Id again passes true for the last two flags, and every later column passes three falses.
        ColId = AddColumn("Id", cf.Int32(), false, true, true);
        ColFavouriteId = AddColumn("FavouriteId", cf.Int32(), false, false, false);
        // Both FavouriteId and PrjDocSettingUfId are Int32 columns.
        ColPrjDocSettingUfId = AddColumn("PrjDocSettingUfId", cf.Int32(), false, false, false);
        ColName = AddColumn("Name", cf.String(), false, false, false);
        ColValue = AddColumn("Value", cf.String(), false, false, false);
        ColFilterType = AddColumn("FilterType", cf.Int32(), false, false, false);
        ColDescription = AddColumn("Description", cf.String(), false, false, false);
        ColDisplayText = AddColumn("DisplayText", cf.String(), false, false, false);
    }
}
}
namespace LORDAVIO.Client.Core.DB.Table
{
using LORDAVIO.Client.Database;

/// <summary>
/// Schema for TblSync_RequestParameter, the smallest table in this file with four columns: Id,
/// Name, Value and SyncRequestId.
/// </summary>
public class TblSync_RequestParameter: TableBase
{
    public ColumnDefinition ColId { get; private set; }
    public ColumnDefinition ColName { get; private set; }
    public ColumnDefinition ColValue { get; private set; }
    public ColumnDefinition ColSyncRequestId { get; private set; }

    /// <summary>
    /// Registers the four columns after the name, in declaration order.
    /// </summary>
    public TblSync_RequestParameter(): base()
    {
        Name = "TblSync_RequestParameter";

        var cf = CXDatabaseApplication.Current.ColumnTypeFactory;

        ColId = AddColumn("Id", cf.Int32(), false, true, true);
        ColName = AddColumn("Name", cf.String(), false, false, false);
        ColValue = AddColumn("Value", cf.String(), false, false, false);
        // SyncRequestId is registered with the String column type here. The same column in
        // TblSync_SyncTask is registered as Int32.
        ColSyncRequestId = AddColumn("SyncRequestId", cf.String(), false, false, false);
    }
}
}
namespace LORDAVIO.Client.Core.DB.Table
{
using LORDAVIO.Client.Database;

/// <summary>
/// Schema for TblSync_SyncItem, with four columns that pair an ObjectId with a SyncTaskId and a
/// timestamp.
/// </summary>
public class TblSync_SyncItem: TableBase
{
    public ColumnDefinition ColId { get; private set; }
    public ColumnDefinition ColObjectId { get; private set; }
    public ColumnDefinition ColSyncTaskId { get; private set; }
    public ColumnDefinition ColObjectTimestamp { get; private set; }

    /// <summary>
    /// Sets the name and adds the columns in declaration order.
    /// </summary>
    public TblSync_SyncItem(): base()
    {
        Name = "TblSync_SyncItem";

        var cf = CXDatabaseApplication.Current.ColumnTypeFactory;

        ColId = AddColumn("Id", cf.Int32(), false, true, true);
        // ObjectId is a String column here, while TblSync_SyncRequest registers its ObjectId as
        // Int64. Values moved between the two tables need converting.
        ColObjectId = AddColumn("ObjectId", cf.String(), false, false, false);
        ColSyncTaskId = AddColumn("SyncTaskId", cf.Int32(), false, false, false);
        // ObjectTimestamp is Int64, the same type as the other timestamp columns in this file.
        ColObjectTimestamp = AddColumn("ObjectTimestamp", cf.Int64(), false, false, false);
    }
}
}
namespace LORDAVIO.Client.Core.DB.Table
{
using LORDAVIO.Client.Database;

/// <summary>
/// Schema for TblSync_SyncRequest, the widest sync table with twenty columns.
/// </summary>
public class TblSync_SyncRequest: TableBase
{
    public ColumnDefinition ColId { get; private set; }
    public ColumnDefinition ColRequestSourceType { get; private set; }
    public ColumnDefinition ColDescription { get; private set; }
    public ColumnDefinition ColRequestDate { get; private set; }
    public ColumnDefinition ColRequestTimestamp { get; private set; }
    public ColumnDefinition ColIsTaken { get; private set; }
    public ColumnDefinition ColPriority { get; private set; }
    public ColumnDefinition ColTodoTotal { get; private set; }
    public ColumnDefinition ColDoneTotal { get; private set; }
    public ColumnDefinition ColStatus { get; private set; }
    public ColumnDefinition ColSplitterObjectType { get; private set; }
    public ColumnDefinition ColUiResponseObjectType { get; private set; }
    public ColumnDefinition ColObjectId { get; private set; }
    public ColumnDefinition ColPrjUserId { get; private set; }
    public ColumnDefinition ColAuthorizedSyncTimes { get; private set; }
    public ColumnDefinition ColFailedTimes { get; private set; }
    public ColumnDefinition ColfolderOffset { get; private set; }
    public ColumnDefinition ColrevOffset { get; private set; }
    public ColumnDefinition ColsearchString { get; private set; }
    public ColumnDefinition ColParentSyncRequestId { get; private set; }

    /// <summary>
    /// Registers all twenty columns. The calls run in a different order from the property
    /// declarations, because IsTaken is added after Status. Any behaviour that follows the
    /// AddColumn order follows these calls, not the property list.
    /// </summary>
    public TblSync_SyncRequest(): base()
    {
        Name = "TblSync_SyncRequest";

        var cf = CXDatabaseApplication.Current.ColumnTypeFactory;

        // Id passes true for both of its last two flags, like the other sync tables.
        ColId = AddColumn("Id", cf.Int32(), false, true, true);
        ColRequestSourceType = AddColumn("RequestSourceType", cf.Int32(), false, false, false);
        ColDescription = AddColumn("Description", cf.String(), false, false, false);
        // RequestDate is stored as DateTime and RequestTimestamp as Int64, so the request time is
        // held in two forms.
        ColRequestDate = AddColumn("RequestDate", cf.DateTime(), false, false, false);
        ColRequestTimestamp = AddColumn("RequestTimestamp", cf.Int64(), false, false, false);
        ColPriority = AddColumn("Priority", cf.Int32(), false, false, false);
        ColTodoTotal = AddColumn("TodoTotal", cf.Int32(), false, false, false);
        ColDoneTotal = AddColumn("DoneTotal", cf.Int32(), false, false, false);
        ColStatus = AddColumn("Status", cf.Int32(), false, false, false);
        ColIsTaken = AddColumn("IsTaken", cf.Boolean(), false, false, false);
        // SplitterObjectType and UiResponseObjectType are String columns.
        ColSplitterObjectType = AddColumn("SplitterObjectType", cf.String(), false, false, false);
        ColUiResponseObjectType = AddColumn("UiResponseObjectType", cf.String(), false, false, false);
        ColObjectId = AddColumn("ObjectId", cf.Int64(), false, false, false);
        ColPrjUserId = AddColumn("PrjUserId", cf.Int32(), false, false, false);
        ColAuthorizedSyncTimes = AddColumn("AuthorizedSyncTimes", cf.Int32(), false, false, false);
        ColFailedTimes = AddColumn("FailedTimes", cf.Int32(), false, false, false);
        // The names "folderOffset", "revOffset" and "searchString" start with a lower-case letter
        // and are passed exactly as written. Their properties keep that casing after the Col
        // prefix.
        ColfolderOffset = AddColumn("folderOffset", cf.Int32(), false, false, false);
        ColrevOffset = AddColumn("revOffset", cf.Int32(), false, false, false);
        ColsearchString = AddColumn("searchString", cf.String(), false, false, false);
        // ParentSyncRequestId is an Int32 column, the same type as Id.
        ColParentSyncRequestId = AddColumn("ParentSyncRequestId", cf.Int32(), false, false, false);
    }
}
}
namespace LORDAVIO.Client.Core.DB.Table
{
using LORDAVIO.Client.Database;

/// <summary>
/// Schema for TblSync_SyncTask, with ten columns. Its SyncRequestId is an Int32 column, the same
/// type as TblSync_SyncRequest's Id.
/// </summary>
public class TblSync_SyncTask: TableBase
{
    public ColumnDefinition ColId { get; private set; }
    public ColumnDefinition ColIsTaken { get; private set; }
    public ColumnDefinition ColPriority { get; private set; }
    public ColumnDefinition ColSyncRequestId { get; private set; }
    public ColumnDefinition ColExecuterType { get; private set; }
    public ColumnDefinition ColIsPositive { get; private set; }
    public ColumnDefinition ColAuthorizedSyncTimes { get; private set; }
    public ColumnDefinition ColFailedTimes { get; private set; }
    public ColumnDefinition ColParentSyncTaskId { get; private set; }
    public ColumnDefinition ColPrjUserId { get; private set; }

    /// <summary>
    /// The AddColumn calls here also run in a different order from the property declarations.
    /// SyncRequestId, ParentSyncTaskId, IsPositive and ExecuterType are registered before IsTaken
    /// and Priority.
    /// </summary>
    public TblSync_SyncTask(): base()
    {
        Name = "TblSync_SyncTask";

        var cf = CXDatabaseApplication.Current.ColumnTypeFactory;

        // Id passes true for the last two flags, and all other columns pass three falses.
        ColId = AddColumn("Id", cf.Int32(), false, true, true);
        ColSyncRequestId = AddColumn("SyncRequestId", cf.Int32(), false, false, false);
        ColParentSyncTaskId = AddColumn("ParentSyncTaskId", cf.Int32(), false, false, false);
        ColIsPositive = AddColumn("IsPositive", cf.Boolean(), false, false, false);
        // ExecuterType is registered as a String column, like SplitterObjectType in
        // TblSync_SyncRequest.
        ColExecuterType = AddColumn("ExecuterType", cf.String(), false, false, false);
        ColIsTaken = AddColumn("IsTaken", cf.Boolean(), false, false, false);
        ColPriority = AddColumn("Priority", cf.Int32(), false, false, false);
        // AuthorizedSyncTimes and FailedTimes use the same names and Int32 type as the matching
        // columns in TblSync_SyncRequest.
        ColAuthorizedSyncTimes = AddColumn("AuthorizedSyncTimes", cf.Int32(), false, false, false);
        ColFailedTimes = AddColumn("FailedTimes", cf.Int32(), false, false, false);
        ColPrjUserId = AddColumn("PrjUserId", cf.Int32(), false, false, false);
    }
}
}
namespace LORDAVIO.Client.Core.DB.Table
{
using LORDAVIO.Client.Database;

/// <summary>
/// Schema for TblUsr_ClientError, with ten columns. Its error columns (message, location, source
/// and stack trace) are all String.
/// </summary>
public class TblUsr_ClientError: TableBase
{
    public ColumnDefinition ColId { get; private set; }
    public ColumnDefinition ColReportedDate { get; private set; }
    public ColumnDefinition ColPrjUserId { get; private set; }
    public ColumnDefinition ColMethodPath { get; private set; }
    public ColumnDefinition ColMethodParameters { get; private set; }
    public ColumnDefinition ColErrorMessage { get; private set; }
    public ColumnDefinition ColErrorIn { get; private set; }
    public ColumnDefinition ColErrorSource { get; private set; }
    public ColumnDefinition ColErrorStackTrace { get; private set; }
    public ColumnDefinition ColType { get; private set; }

    /// <summary>
    /// Sets the name and adds the ten columns in declaration order.
    /// </summary>
    public TblUsr_ClientError(): base()
    {
        Name = "TblUsr_ClientError";

        var cf = CXDatabaseApplication.Current.ColumnTypeFactory;

        // Id uses the true, true flag pair, and ReportedDate is the only DateTime column in this
        // table.
        ColId = AddColumn("Id", cf.Int32(), false, true, true);
        ColReportedDate = AddColumn("ReportedDate", cf.DateTime(), false, false, false);
        ColPrjUserId = AddColumn("PrjUserId", cf.Int32(), false, false, false);
        // MethodPath and MethodParameters are separate String columns, so parameters are stored as
        // text next to the path.
        ColMethodPath = AddColumn("MethodPath", cf.String(), false, false, false);
        ColMethodParameters = AddColumn("MethodParameters", cf.String(), false, false, false);
        ColErrorMessage = AddColumn("ErrorMessage", cf.String(), false, false, false);
        ColErrorIn = AddColumn("ErrorIn", cf.String(), false, false, false);
        ColErrorSource = AddColumn("ErrorSource", cf.String(), false, false, false);
        ColErrorStackTrace = AddColumn("ErrorStackTrace", cf.String(), false, false, false);
        // Type is a String column here, unlike the Int32 Type column in TblReg_Revision.
        ColType = AddColumn("Type", cf.String(), false, false, false);
    }
}
}
namespace LORDAVIO.Client.Core.DB.Table
{
using LORDAVIO.Client.Database;

/// <summary>
/// Schema for TblUsr_ContactInfo. Id is its only Int32 column; the other seven are all String.
/// </summary>
public class TblUsr_ContactInfo: TableBase
{
    public ColumnDefinition ColId { get; private set; }
    public ColumnDefinition ColAddress { get; private set; }
    public ColumnDefinition ColPostAddress { get; private set; }
    public ColumnDefinition ColPhone { get; private set; }
    public ColumnDefinition ColFax { get; private set; }
    public ColumnDefinition ColMobile { get; private set; }
    public ColumnDefinition ColSkypeName { get; private set; }
    public ColumnDefinition ColWebAddress { get; private set; }

    /// <summary>
    /// Sets the name and registers the eight columns in declaration order.
    /// </summary>
    public TblUsr_ContactInfo(): base()
    {
        Name = "TblUsr_ContactInfo";

        var cf = CXDatabaseApplication.Current.ColumnTypeFactory;

        // Like the TblReg_Revision and TblReg_RevisionStatus Id columns, this Id passes false as
        // its third flag, unlike the other tables in this file.
        ColId = AddColumn("Id", cf.Int32(), false, true, false);
        ColAddress = AddColumn("Address", cf.String(), false, false, false);
        ColPostAddress = AddColumn("PostAddress", cf.String(), false, false, false);
        ColPhone = AddColumn("Phone", cf.String(), false, false, false);
        ColFax = AddColumn("Fax", cf.String(), false, false, false);
        ColMobile = AddColumn("Mobile", cf.String(), false, false, false);
        ColSkypeName = AddColumn("SkypeName", cf.String(), false, false, false);
        ColWebAddress = AddColumn("WebAddress", cf.String(), false, false, false);
    }
}
}
