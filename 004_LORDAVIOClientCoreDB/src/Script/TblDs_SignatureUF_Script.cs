/*
 * Creates TblDs_SignatureUF with one factory-built Create item at 4.86; the constructor runs
 * Schema only.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDs_SignatureUF_Script : TableScript<TblDs_SignatureUF>
    {
        public TblDs_SignatureUF_Script()
        {
            Schema();
        }

        private void Schema()
        {
            ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // All three columns, Id, UserFieldBaseId and SignatureType, use the factory's Int32
            // type.
            var script = $"CREATE TABLE {TableName} ( [Id] {dataTypeFactory.Int32().DbDataType}," +
                         $"[UserFieldBaseId] {dataTypeFactory.Int32().DbDataType}," +
                         $"[SignatureType] {dataTypeFactory.Int32().DbDataType}, PRIMARY KEY(Id));";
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
