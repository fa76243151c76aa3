/*
 * Creates the TblDs_DocumentStatusGroup table through a single Create item at version 5.17, built
 * by Schema from the configured column type factory when the constructor runs.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDs_DocumentStatusGroup_Script : TableScript<TblDs_DocumentStatusGroup>
    {
        public TblDs_DocumentStatusGroup_Script()
        {
            Schema();
        }

        private void Schema()
        {
            ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Id uses Int64 here, whereas the other factory-built tables in these files key on
            // Int32; Color, LateColor and DueInDayColor are strings, and DueInDays and
            // CategoryType are Int32.
            var script = $"CREATE TABLE {TableName} ( [Id] {dataTypeFactory.Int64().DbDataType}," +
                         $"[Name] {dataTypeFactory.String().DbDataType}," +
                         $"[Color] {dataTypeFactory.String().DbDataType}," +
                         $"[CategoryType] {dataTypeFactory.Int32().DbDataType}," +
                         $"[LateColor] {dataTypeFactory.String().DbDataType}," +
                         $"[DueInDayColor] {dataTypeFactory.String().DbDataType}," +
                         $"[DueInDays] {dataTypeFactory.Int32().DbDataType}," +
                         $"[RowStatus] {dataTypeFactory.Int32().DbDataType}, PRIMARY KEY(Id));";
            SchemaItems.Add(new TableScriptItem
            {
                Version = 5.17,
                Script = script,
                Type = ScriptItemType.Create,
                Name = TableName
            });
        }
    }
}
