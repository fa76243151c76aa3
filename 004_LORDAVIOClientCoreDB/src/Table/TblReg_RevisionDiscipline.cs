/*
 * Defines the TblReg_RevisionDiscipline table with Id, Name, Code, Timestamp, Status and ProjectId
 * columns, all added in the constructor and held in properties set only there.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblReg_RevisionDiscipline : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        
        public ColumnDefinition ColName { get; private set; }
        
        public ColumnDefinition ColCode { get; private set; }
        
        public ColumnDefinition ColTimestamp { get; private set; }
        
        public ColumnDefinition ColStatus { get; private set; }
        
        public ColumnDefinition ColProjectId { get; private set; }
        

        public TblReg_RevisionDiscipline()
        {
            this.Name = "TblReg_RevisionDiscipline";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            this.ColId = AddColumn("Id", tf.Int32(), false, true);
            // Name and Code both use the parameterless tf.String().
            this.ColName = AddColumn("Name", tf.String(), false);
            this.ColCode = AddColumn("Code", tf.String(), false);
            // Timestamp is Int64 while Status and ProjectId are Int32, the same types
            // TblReg_RevisionType uses for these columns.
            this.ColTimestamp = AddColumn("Timestamp", tf.Int64(), false);
            this.ColStatus = AddColumn("Status", tf.Int32(), false);
            this.ColProjectId = AddColumn("ProjectId", tf.Int32(), false);
        }

    }
}
