/*
 * Creates TblDs_FormLayout at 4.85 and later resets its timestamps; the constructor runs Schema,
 * then Upgrade. The file uses a file-scoped namespace, with the table namespace imported above it.
 */
using LORDAVIO.Client.Core.DB.Table;

namespace LORDAVIO.Client.Core.DB.Script;

using LORDAVIO.Client.Database;

public class TblDs_FormLayout_Script : TableScript<TblDs_FormLayout>
{
    public TblDs_FormLayout_Script()
    {
        Schema();
        Upgrade();
    }

    private void Schema()
    {
        ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

        // IsViewable and RowStatus both use the factory's Boolean type, Timestamp uses Int64 and
        // LayoutFormat is a String.
        var script = $"CREATE TABLE {TableName} ( [Id] {dataTypeFactory.Int32().DbDataType}," +
                     $"[PrjDocSettingUFId] {dataTypeFactory.Int32().DbDataType},[PrjUserId] {dataTypeFactory.Int32().DbDataType}," +
                     $"[IsViewable] {dataTypeFactory.Boolean().DbDataType}," +
                     $"[Timestamp] {dataTypeFactory.Int64().DbDataType},[LayoutFormat] {dataTypeFactory.String().DbDataType}," +
                     $"[RowStatus] {dataTypeFactory.Boolean().DbDataType}, PRIMARY KEY(Id));";
        SchemaItems.Add(new TableScriptItem
        {
            Version = 4.85,
            Script = script,
            Type = ScriptItemType.Create,
            Name = TableName,
        });
    }

    private void Upgrade()
    {
        ICXColumnTypeFactory dataTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;

        // The UPDATE has no WHERE clause, so at 2408.3 every existing row's Timestamp is set to 0.
        MigrationItems.Add(new TableScriptItem
        {
            Version = 2408.3,
            Script = "Update TblDs_FormLayout set Timestamp =0",
            Type = ScriptItemType.Upgrade,
            Name = TableName
        });

    }
}
