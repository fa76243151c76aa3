/*
 * Defines the TblUsr_Distribution table with twelve columns: an Id, name and description text,
 * Int32 type, scope, flag and status codes, an Int64 Timestamp, a ProjectId and three list
 * columns. The constructor names the table, reads the column type factory from
 * CXDatabaseApplication.Current and stores each returned ColumnDefinition in a property with a
 * private setter.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblUsr_Distribution : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
                
        public ColumnDefinition ColName { get; private set; }
                
        public ColumnDefinition ColDescription { get; private set; }
                
        public ColumnDefinition ColType { get; private set; }
                
        public ColumnDefinition ColScopeType { get; private set; }
                
        public ColumnDefinition ColIsApplyToAllPrjDocSettings { get; private set; }
                
        public ColumnDefinition ColStatus { get; private set; }
                
        public ColumnDefinition ColTimestamp { get; private set; }
                
        public ColumnDefinition ColProjectId { get; private set; }
                
        public ColumnDefinition ColAttentionList { get; private set; }
                
        public ColumnDefinition ColCCList { get; private set; }
                
        public ColumnDefinition ColDistributionPrjDocSettingList { get; private set; }      

        public TblUsr_Distribution()
        {
            this.Name = "TblUsr_Distribution";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            this.ColId = AddColumn("Id", tf.Int32(), false, true, true);
            this.ColName = AddColumn("Name", tf.String(), false);
            this.ColDescription = AddColumn("Description", tf.String(), false);
            this.ColType = AddColumn("Type", tf.Int32(), false);
            this.ColScopeType = AddColumn("ScopeType", tf.Int32(), false);
            // IsApplyToAllPrjDocSettings is an Int32, not a Boolean, so its value is stored as a
            // number.
            this.ColIsApplyToAllPrjDocSettings = AddColumn("IsApplyToAllPrjDocSettings", tf.Int32(), false);
            this.ColStatus = AddColumn("Status", tf.Int32(), false);
            this.ColTimestamp = AddColumn("Timestamp", tf.Int64(), false);
            this.ColProjectId = AddColumn("ProjectId", tf.Int32(), false);
            // AttentionList, CCList and DistributionPrjDocSettingList are plain tf.String()
            // columns, so any list they carry is held as text in a single column of this table.
            this.ColAttentionList = AddColumn("AttentionList", tf.String(), false);
            this.ColCCList = AddColumn("CCList", tf.String(), false);
            this.ColDistributionPrjDocSettingList = AddColumn("DistributionPrjDocSettingList", tf.String(), false);

        }

    }
}
