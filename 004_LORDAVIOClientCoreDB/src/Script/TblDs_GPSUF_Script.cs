/*
 * Creates TblDs_GPSUF with one factory-built Create item at 4.95; the constructor runs Schema
 * only.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDs_GPSUF_Script : TableScript<TblDs_GPSUF>
    {
        public TblDs_GPSUF_Script()
        {
            Schema();
        }

        private void Schema()
        {
            ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Color is a String and DisplayMode an Int32; UserFieldBaseId is a plain Int32 column
            // with no foreign key clause.
            var script = $"CREATE TABLE {TableName} ( [Id] {dataTypeFactory.Int32().DbDataType}," +
                         $"[UserFieldBaseId] {dataTypeFactory.Int32().DbDataType}," +
                         $"[Color] {dataTypeFactory.String().DbDataType}," +
                         $"[DisplayMode] {dataTypeFactory.Int32().DbDataType}, PRIMARY KEY(Id));";
            SchemaItems.Add(new TableScriptItem
            {
                // 2016-10-26
                Version = 4.95,
                Script = script,
                Type = ScriptItemType.Create,
                Name = TableName
            });
        }
    }
}
