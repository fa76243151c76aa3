/*
 * Creates Tblusr_UserSignature with one factory-built Create item at 4.86; the constructor runs
 * Schema only.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class Tblusr_UserSignature_Script : TableScript<Tblusr_UserSignature>
    {
        public Tblusr_UserSignature_Script()
        {
            Schema();
        }

        private void Schema()
        {
            ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Id, GlobalUserId, SignatureType and Status all use the factory's Int32 type; Version
            // 4.86 matches the TblDs_SignatureUF Create item.
            var script = $"CREATE TABLE {TableName} ( [Id] {dataTypeFactory.Int32().DbDataType}," +
                         $"[GlobalUserId] {dataTypeFactory.Int32().DbDataType}," +
                         $"[SignatureType] {dataTypeFactory.Int32().DbDataType}," +
                         $"[Status] {dataTypeFactory.Int32().DbDataType}, PRIMARY KEY(Id));";
            SchemaItems.Add(new TableScriptItem
            {
                Version = 4.86,
                Script = script,
                Type = ScriptItemType.Create,
                Name = TableName
            });
        }
    }
}
