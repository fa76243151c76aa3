/*
 * Defines the TblUsr_PrjEntity_Security table with an Id, Int32 UserGroupId and PrjUserId columns
 * and a Boolean IsViewable, added in the constructor through the current application's column type
 * factory.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblUsr_PrjEntity_Security : TableBase
    {

        public ColumnDefinition ColId { get; private set; }
                
        public ColumnDefinition ColUserGroupId { get; private set; }
                
        public ColumnDefinition ColPrjUserId { get; private set; }
                
        public ColumnDefinition ColIsViewable { get; private set; }
        

        public TblUsr_PrjEntity_Security()
        {
            this.Name = "TblUsr_PrjEntity_Security";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            this.ColId = AddColumn("Id", tf.Int32(), false, true, true);
            this.ColUserGroupId = AddColumn("UserGroupId", tf.Int32(), false);
            this.ColPrjUserId = AddColumn("PrjUserId", tf.Int32(), false);
            // IsViewable uses tf.Boolean with the short three-argument form, so unlike the flags
            // in TblDs_StatusApprover it passes no "0" argument.
            this.ColIsViewable = AddColumn("IsViewable", tf.Boolean(), false);

        }
    }
}
