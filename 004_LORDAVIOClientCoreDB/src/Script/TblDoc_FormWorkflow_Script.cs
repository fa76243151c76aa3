/*
 * Declares how the TblDoc_FormWorkflow table is created: the constructor runs Schema, which builds
 * a CREATE TABLE statement from the configured column type factory and queues it as a single
 * Create item at version 5.4.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDoc_FormWorkflow_Script : TableScript<TblDoc_FormWorkflow>
    {
        public TblDoc_FormWorkflow_Script()
        {
            Schema();
        }

        private void Schema()
        {
            // Column type text comes from the current database application's factory, so the same
            // statement yields whatever type names that factory reports when the constructor runs.
            ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Id is the only key column, closed by a trailing PRIMARY KEY(Id); Name uses String()
            // with no length argument.
            var script = $"CREATE TABLE {TableName} ( [Id] {dataTypeFactory.Int32().DbDataType}," +
                         $"[Name] {dataTypeFactory.String().DbDataType}," +
                         $"[RowStatus] {dataTypeFactory.Int32().DbDataType}," +
                         $"[PrjDocSettingId] {dataTypeFactory.Int32().DbDataType}, PRIMARY KEY(Id));";
            SchemaItems.Add(new TableScriptItem
            {
                Version = 5.4,
                Script = script,
                Type = ScriptItemType.Create,
                Name = TableName
            });
        }
    }
}
