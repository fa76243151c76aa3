/*
 * Defines the TblDs_StatusApprover table, whose constructor adds seven columns: an Id, four Int32
 * reference columns and two Boolean approval flags.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_StatusApprover : TableBase
    {

        public ColumnDefinition ColId { get; private set; }
                
        public ColumnDefinition ColPrjDocSettingId { get; private set; }
                
        public ColumnDefinition ColPrjUserId { get; private set; }
                
        public ColumnDefinition ColCompanyId { get; private set; }
                
        public ColumnDefinition ColPrjDocSettingDocStatusId { get; private set; }
        
        public ColumnDefinition ColCanApprovalAuthor { get; private set; }
        
        public ColumnDefinition ColCanApprovalNotAuthor { get; private set; }
        

        public TblDs_StatusApprover()
        {
            this.Name = "TblDs_StatusApprover";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Id here receives a fifth argument of true as well, unlike the Id columns of the Doc
            // tables, which stop at four arguments.
            this.ColId = AddColumn("Id", tf.Int32(), false, true, true);
            this.ColPrjDocSettingId = AddColumn("PrjDocSettingId", tf.Int32(), false);
            this.ColPrjUserId = AddColumn("PrjUserId", tf.Int32(), false);
            this.ColCompanyId = AddColumn("CompanyId", tf.Int32(), false);
            this.ColPrjDocSettingDocStatusId = AddColumn("PrjDocSettingDocStatusId", tf.Int32(), false);
            // Both approval flags are Boolean and use the seven-argument AddColumn form ending
            // with the string "0", as the pin and polygon columns of TblDoc_UserfieldValue do.
            this.ColCanApprovalAuthor = AddColumn("CanApprovalAuthor", tf.Boolean(), false, false, false, false, "0");
            this.ColCanApprovalNotAuthor = AddColumn("CanApprovalNotAuthor", tf.Boolean(), false, false, false, false, "0");
        }

    }
}
