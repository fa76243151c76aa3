/*
 * Holds the client-side records kept per project user: recently created ID lists, per-user
 * visibility rows for documents, folders, companies, roles, users, revisions and entities, saved
 * favourites with their filter criteria, and timestamps and search text. Most classes are plain
 * property bags. Favourite carries the only comparison logic: it matches by Id when both sides
 * have one and otherwise by content. The Folder and Revision getters of the two security rows copy
 * that row's own counts and flags onto the wrapped object each time it is read, so callers see
 * per-user values on the shared entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using System.Runtime.Serialization;

namespace LORDAVIO.Client.Connector.ClientObjects
{
    /// <summary>
    /// Pairs a project user and project with one string of document IDs; the string is stored as
    /// given and never parsed here.
    /// </summary>
    public class RecentlyCreateDocumentIds
    {
        public int Id { get; set; }
        public Int32 PrjUserId { get; set; }
        public Int32 ProjectId { get; set; }
        public string DocumentIds { get; set; }
    }

    public class RecentlyCreatePrjDocSettingIds
    {
        public int Id { get; set; }
        public Int32 PrjUserId { get; set; }
        public Int32 ProjectId { get; set; }
        public string PrjDocSettingIds { get; set; }
    }
    /// <summary>
    /// Per-user visibility row for one document; DocumentId is long while the other keys are Int32,
    /// and ProjectId is virtual so a derived class can override it.
    /// </summary>
    public class DocumentSecurity
    {
        public int Id { get; set; }
        public long DocumentId { get; set; }
        public Int32 PrjUserId { get; set; }
        public bool IsViewable { get; set; }
        public CxDocument Document { get; set; }
        public virtual Int32 ProjectId { get; set; }
    }

    /// <summary>
    /// 本地存储的书签，与基础服务端中的书签存在较大差异，但实际是对应的
    /// 也即，在客户端添加书签时，
    /// 客户端并不会先上传至基础服务端，让服务端返回书签ID（因为，添加的时间很长，用户来回切换界面的可能性比较频繁）
    /// </summary>
    public class Favourite : IComparable
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public Int32 PrjUserId { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public Int32 PrjDocSettingId { get; set; }
        [DataMember]
        public FavouriteType Type { get; set; }
        [DataMember]
        public double Sequence { get; set; }
        [DataMember]
        public DateTime? LastSyncDate { get; set; }
        [DataMember]
        public Int32 LastSyncCount { get; set; }
        [DataMember]
        public long SyncTimestamp { get; set; }

        [DataMember]
        public bool IsDummy { get; set; }
        /// <summary>
        /// A public field rather than a property, initialised to Normal, so every new favourite
        /// starts with that status until something changes it.
        /// </summary>
        [DataMember]
        public RowStatusType Status = RowStatusType.Normal;
        [DataMember]
        public List<FavouriteCriterion> Criterions { get; set; }

        [DataMember]
        public long MId { get; set; }
        [DataMember]
        public FavourityViewStatues ViewStatues { get; set; }

        [DataMember]
        public bool IsDownloadAttachments { get; set; }

        #region 相等判断

        /// <summary>
        /// Returns 1 when the two favourites count as the same and -1 otherwise; it never returns 0
        /// and imposes no order, so it serves Equals but not sorting.
        /// </summary>
        public int CompareTo(object obj)
        {
            var another = obj as Favourite;
            // A null argument, or one that is not a Favourite, is treated as different.
            if (another == null)
                return -1;
            //如果双方都有ID信息，直接对比ID信息即可
            if (another.Id != 0 && Id != 0)
            {
                // When both sides have a saved Id, the Id alone decides: Ids 5 and 5 give 1, and 5
                // and 7 give -1, whatever the titles.
                if (another.Id != Id)
                {
                    return -1;
                }
            }
            else
            {
                // At least one Id is 0, so content decides: user, title, doc setting, type,
                // criterion count and sync count must all agree. For example, an unsaved copy with
                // Id 0 equals a saved favourite with Id 12 if these match. Both Criterions lists
                // must be non-null here, because Count is read without a check.
                if (!(another.PrjUserId == this.PrjUserId
                    && another.Title == this.Title
                    && another.PrjDocSettingId == this.PrjDocSettingId
                    && another.Type == this.Type
                    && another.Criterions.Count == this.Criterions.Count
                    && another.LastSyncCount == this.LastSyncCount))
                {
                    return -1;
                }
                // Each criterion of this favourite is looked up in the other's list by name,
                // value, filter type and PrjDocSettingUfId; the first one without a match returns
                // -1.
                foreach (var criteria in this.Criterions)
                {
                    var hasItem = another.Criterions.Where(x =>
                                    x.Name == criteria.Name
                                    && x.Value == criteria.Value
                                    && x.FilterType == criteria.FilterType
                                    && x.PrjDocSettingUfId == criteria.PrjDocSettingUfId
                        ).FirstOrDefault();
                    if (hasItem == null)
                        return -1;
                }
            }
            // Reached when the Ids match or every content check passed.
            return 1;
        }
        public override bool Equals(object obj)
        {
            // Equality follows CompareTo, so the Id-or-content rule above applies.
            return this.CompareTo(obj) == 1;
        }
        public override int GetHashCode()
        {
            // Hashes by Id alone, so every unsaved favourite with Id 0 gets hash 0.
            return this.Id;
        }
        #endregion
    }

    public class FavouriteCriterion
    {
        public int Id { get; set; }
        public Int32 FavouriteId { get; set; }
        public Int32 PrjDocSettingUfId { get; set; }
        public String Name { get; set; }
        public string Value { get; set; }
        public FilterType FilterType { get; set; }
        public String Description { get; set; }
        public string DisplayText { get; set; }
    }

    /// <summary>
    /// Per-user visibility row for a folder; the counts and flags are kept here and pushed onto
    /// Folder by its getter.
    /// </summary>
    public class FolderSecurity
    {
        public int Id { get; set; }
        public Int32 FolderId { get; set; }
        public Int32 PrjUserId { get; set; }
        public bool IsViewable { get; set; }
        public int SubDocCount { get; set; }
        public int RegisterDocCount { get; set; }
        public int SubFolderCount { get; set; }
        public bool IsGetCount { get; set; }
        public long LastSyncTimestamp { get; set; }

        /// <summary>
        /// Backing field for Folder; it stays null until assigned.
        /// </summary>
        private Folder _folder = null;
        public Folder Folder
        {
            // Each read writes this row's counts, view flag, count flag and upload flag onto the
            // stored Folder before returning it. If several security rows share one Folder, it
            // shows the values of whichever row last returned it.
            get
            {
                if (_folder != null)
                {
                    _folder.SubDocCount = SubDocCount;
                    _folder.RegisterDocCount = RegisterDocCount;
                    _folder.SubFolderCount = SubFolderCount;
                    _folder.IsViewable = IsViewable;
                    _folder.IsGetCount = this.IsGetCount;
                    _folder.IsCanUpload = this.IsCanUpload;
                }
                // Returns null when no folder was set; in that case nothing is copied.
                return _folder;
            }
            set { _folder = value; }
        }
        public bool IsCanUpload { get; set; }
    }

    public class PrjCompanySecurity
    {
        public int Id { get; set; }
        public Int32 PrjCompanyId { get; set; }
        public Int32 PrjUserId { get; set; }
        public bool IsViewable { get; set; }
        public PrjCompany PrjCompany { get; set; }
    }

    public class PrjRoleSecurity
    {
        public int Id { get; set; }
        public Int32 PrjRoleId { get; set; }
        public Int32 PrjUserId { get; set; }
        public bool IsViewable { get; set; }
        public PrjRole PrjRole { get; set; }
    }
    public class PrjUserSecurity
    {
        public int Id { get; set; }
        public Int32 UsrPrjUserId { get; set; }
        public Int32 PrjUserId { get; set; }
        public bool IsViewable { get; set; }
        public PrjUser PrjUser { get; set; }
    }
    public class RevisionSecurity
    {
        public int Id { get; set; }
        public Int32 RevisionId { get; set; }
        public Int32 PrjUserId { get; set; }
        public bool IsViewable { get; set; }
        public bool IsCanEdit { get; set; }
        public RevPremission RevPermission { get; set; }
        public bool IsOfflineAvailable { get; set; }
        public bool IsDLAnnotation { get; set; }
        private Revision _revision = null;
        public Revision Revision
        {
            // Works like FolderSecurity.Folder: each read stamps RevPermission, IsCanEdit and
            // IsDLAnnotation onto the stored Revision, while IsViewable and IsOfflineAvailable are
            // not copied.
            get
            {
                if (_revision != null)
                {
                    _revision.RevPermission = this.RevPermission;
                    _revision.IsCanEdit = this.IsCanEdit;
                    _revision.IsDLAnnotation = IsDLAnnotation;
                }
                return _revision;
            }
            set { _revision = value; }
        }
    }

    public class SelectedDocCode
    {
        public int Id { get; set; }
        public string DocCode { get; set; }
        public Int32 PrjUserId { get; set; }
        public Int32 ProjectId { get; set; }
    }

    /// <summary>
    /// One Int64 per entity kind for the project user in UsrPrjUser; the class only stores the
    /// values and holds no logic.
    /// </summary>
    public class UserTimestamp
    {
        public int Id { get; set; }
        public Int32 UsrPrjUser { get; set; }
        public Int64 PrjRole { get; set; }
        public Int64 PrjRoleNotAccessible { get; set; }
        public Int64 PrjCompany { get; set; }
        public Int64 PrjCompanyNotAccessible { get; set; }
        public Int64 PrjUser { get; set; }
        public Int64 PrjUserNotAccessible { get; set; }
        public Int64 CorFolder { get; set; }
        public Int64 CorFolderNotAccessible { get; set; }
        public Int64 Notification { get; set; }
        public Int64 NotificationDoc { get; set; }
        public Int64 DocDetail { get; set; }
        public Int64 UploadDoc { get; set; }
        public Int64 PrjDocSetting { get; set; }
        public Int64 PrjDocSettingNotAccessible { get; set; }
        public Int64 Project { get; set; }
        public Int64 DocComment { get; set; }
        public Int64 Revision { get; set; }
        public Int64 LatestNotification { get; set; }
        public Int64 EarliestNotification { get; set; }
        public Int64 ColExternalUser { get; set; }

        public Int64 SavedSearchFolder { get; set; }

        public Int64 RevisionStatus { get; set; }
        public Int64 RevisionType { get; set; }
        public Int64 RevisionDiscipline { get; set; }
        public Int64 Distribution { get; set; }

        public Int64 BudgetHistory { get; set; }




    }

    public class PrjEntitySecurity
    {
        public int Id { get; set; }
        public Int32 UserGroupId { get; set; }
        public Int32 PrjUserId { get; set; }
        public bool IsViewable { get; set; }
        public PrjEntity PrjEntity { get; set; }
    }

    public class DocumentSearch
    {
        public long Id { get; set; }
        public String SearchContent { get; set; }
        public long Timestamp { get; set; }
    }

}
