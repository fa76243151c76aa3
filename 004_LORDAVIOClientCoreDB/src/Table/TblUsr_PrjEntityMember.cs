/*
 * Defines the TblUsr_PrjEntityMember table, linking a ParentId to a ChildId by two Int32 columns
 * beside an Id, all added in the constructor.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblUsr_PrjEntityMember : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
                
        public ColumnDefinition ColParentId { get; private set; }
                
        public ColumnDefinition ColChildId { get; private set; }
     

        public TblUsr_PrjEntityMember()
        {
            this.Name = "TblUsr_PrjEntityMember";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Id is passed true as both the fourth and fifth argument.
            this.ColId = AddColumn("Id", tf.Int32(), false, true, true);
            this.ColParentId = AddColumn("ParentId", tf.Int32(), false);
            this.ColChildId = AddColumn("ChildId", tf.Int32(), false);        
        }

    }
}
