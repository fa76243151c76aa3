/*
 * Defines the TblReg_RevisionType table, which holds the same six columns as
 * TblReg_RevisionDiscipline plus an Enabled column, all added in the constructor.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblReg_RevisionType : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        
        public ColumnDefinition ColCode { get; private set; }
        
        public ColumnDefinition ColName { get; private set; }
        
        public ColumnDefinition ColTimestamp { get; private set; }
        
        public ColumnDefinition ColStatus { get; private set; }
        
        public ColumnDefinition ColEnabled { get; private set; }
        
        public ColumnDefinition ColProjectId { get; private set; }
        

        public TblReg_RevisionType()
        {
            this.Name = "TblReg_RevisionType";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            this.ColId = AddColumn("Id", tf.Int32(), false, true);
            // Name is added before Code here although the properties are declared the other way
            // round; the order of these calls, not of the declarations, is the order AddColumn
            // sees.
            this.ColName = AddColumn("Name", tf.String(), false);
            this.ColCode = AddColumn("Code", tf.String(), false);
            this.ColTimestamp = AddColumn("Timestamp", tf.Int64(), false);
            this.ColStatus = AddColumn("Status", tf.Int32(), false);
            this.ColProjectId = AddColumn("ProjectId", tf.Int32(), false);
            // Enabled is Int32, not Boolean, and is added last.
            this.ColEnabled = AddColumn("Enabled", tf.Int32(), false);
        }

    }
}
