/*
 * Defines the TblUsr_Timestamp table: an Id, an Int32 UsrPrjUser column and twenty-six Int64
 * columns, most named after another table or entity, some paired with a NotAccessible counterpart.
 * The constructor adds every column through the column type factory of
 * CXDatabaseApplication.Current and stores it in its property. Four of the properties have public
 * setters, so unlike the rest they can be replaced after construction.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblUsr_Timestamp : TableBase
    {

        public ColumnDefinition ColId { get; private set; }

        /// <summary>
        /// The property ColUserPrjUser maps to a column named UsrPrjUser, so the property name and
        /// the column name differ.
        /// </summary>
        public ColumnDefinition ColUserPrjUser { get; private set; }

        public ColumnDefinition ColPrjRole { get; private set; }

        public ColumnDefinition ColPrjRoleNotAccessible { get; private set; }

        public ColumnDefinition ColPrjCompany { get; private set; }

        public ColumnDefinition ColPrjCompanyNotAccessible { get; private set; }

        public ColumnDefinition ColPrjUser { get; private set; }

        public ColumnDefinition ColPrjUserNotAccessible { get; private set; }

        public ColumnDefinition ColCorFolder { get; private set; }

        public ColumnDefinition ColCorFolderNotAccessible { get; private set; }

        /// <summary>
        /// ColNotification, ColNotificationDoc, ColDocDetail and ColUploadDoc have public setters;
        /// code outside the class can assign another ColumnDefinition to them.
        /// </summary>
        public ColumnDefinition ColNotification { get; set; }

        public ColumnDefinition ColNotificationDoc { get; set; }

        public ColumnDefinition ColDocDetail { get; set; }

        public ColumnDefinition ColUploadDoc { get; set; }

        public ColumnDefinition ColPrjDocSetting { get; private set; }

        public ColumnDefinition ColPrjDocSettingNotAccessible { get; private set; }

        public ColumnDefinition ColProjectId { get; private set; }

        public ColumnDefinition ColDocComment { get; private set; }

        public ColumnDefinition ColRevision { get; private set; }

        public ColumnDefinition ColLatestNotification { get; private set; }

        public ColumnDefinition ColEarliestNotification { get; private set; }

        /// <summary>
        /// The property ColColExternalUser maps to a column whose own name starts with Col, namely
        /// ColExternalUser.
        /// </summary>
        public ColumnDefinition ColColExternalUser { get; private set; }

        public ColumnDefinition ColSavedSearchFolder { get; private set; }
                
        public ColumnDefinition ColRevisionStatus { get; private set; }
        
        public ColumnDefinition ColRevisionType { get; private set; }
        
        public ColumnDefinition ColRevisionDiscipline { get; private set; }
        
        public ColumnDefinition ColDistribution { get; private set; }
        
        public ColumnDefinition ColBudgetHistory { get; private set; }

        public TblUsr_Timestamp()
        {
            this.Name = "TblUsr_Timestamp";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            this.ColId = AddColumn("Id", tf.Int32(), false, true);
            // UsrPrjUser is the only Int32 column besides Id; all others in this table are Int64.
            this.ColUserPrjUser = AddColumn("UsrPrjUser", tf.Int32(), false);
            this.ColPrjRole = AddColumn("PrjRole", tf.Int64(), false);
            this.ColPrjRoleNotAccessible = AddColumn("PrjRoleNotAccessible", tf.Int64(), false);
            this.ColPrjCompany = AddColumn("PrjCompany", tf.Int64(), false);
            this.ColPrjCompanyNotAccessible = AddColumn("PrjCompanyNotAccessible", tf.Int64(), false);
            this.ColPrjUser = AddColumn("PrjUser", tf.Int64(), false);
            this.ColPrjUserNotAccessible = AddColumn("PrjUserNotAccessible", tf.Int64(), false);
            this.ColCorFolder = AddColumn("CorFolder", tf.Int64(), false);
            // CorFolderNotAccessible is added after UploadDoc, not next to CorFolder, so the order
            // of these calls differs from the order of the property declarations.
            this.ColNotification = AddColumn("Notification", tf.Int64(), false);
            this.ColNotificationDoc = AddColumn("NotificationDoc", tf.Int64(), false);
            this.ColDocDetail = AddColumn("DocDetail", tf.Int64(), false);
            this.ColUploadDoc = AddColumn("UploadDoc", tf.Int64(), false);
            this.ColCorFolderNotAccessible = AddColumn("CorFolderNotAccessible", tf.Int64(), false);
            this.ColPrjDocSetting = AddColumn("PrjDocSetting", tf.Int64(), false);
            this.ColPrjDocSettingNotAccessible = AddColumn("PrjDocSettingNotAccessible", tf.Int64(), false);
            // ProjectId is Int64 here, while TblReg_RevisionDiscipline, TblReg_RevisionType and
            // TblUsr_Distribution declare ProjectId as Int32.
            this.ColProjectId = AddColumn("ProjectId", tf.Int64(), false);
            this.ColDocComment = AddColumn("DocComment", tf.Int64(), false);
            this.ColRevision = AddColumn("Revision", tf.Int64(), false);
            // LatestNotification and EarliestNotification are separate Int64 columns, kept apart
            // from Notification and NotificationDoc.
            this.ColLatestNotification = AddColumn("LatestNotification", tf.Int64(), false);
            this.ColEarliestNotification = AddColumn("EarliestNotification", tf.Int64(), false);
            this.ColColExternalUser = AddColumn("ColExternalUser", tf.Int64(), false);
            this.ColSavedSearchFolder = AddColumn("SavedSearchFolder", tf.Int64(), false);
            this.ColRevisionStatus = AddColumn("RevisionStatus", tf.Int64(), false);
            this.ColRevisionType = AddColumn("RevisionType", tf.Int64(), false);
            this.ColRevisionDiscipline = AddColumn("RevisionDiscipline", tf.Int64(), false);
            this.ColDistribution = AddColumn("Distribution", tf.Int64(), false);
            this.ColBudgetHistory = AddColumn("BudgetHistory", tf.Int64(), false);

        }

    }
}
