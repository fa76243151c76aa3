/*
 * Defines the TblUsr_UserEmail table with an Int32 Id and an EmailAddress text column, both added
 * in the constructor from the current application's column type factory.
 */
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblUsr_UserEmail : TableBase
    {

        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColEmailAddress { get; private set; }        


        public TblUsr_UserEmail()
        {
            this.Name = "TblUsr_UserEmail";

            var tf = CXDatabaseApplication.Current.ColumnTypeFactory;

            this.ColId = AddColumn("Id", tf.Int32(), false, true);
            this.ColEmailAddress = AddColumn("EmailAddress", tf.String(), false);
        }

    }
}
