/*
 * Registers the TblDs_DocumentSettingDetails table: a version 1 CREATE TABLE of mostly INTEGER
 * columns, then two migrations that add boolean columns at 4.64 and 5.46. Upgrade reads the column
 * type factory from CXDatabaseApplication.Current. As a result, the boolean type written into the
 * SQL depends on the database application that is current at construction, and Current must
 * already be set by then.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_DocumentSettingDetails_Script : TableScript<TblDs_DocumentSettingDetails>
    {
        public TblDs_DocumentSettingDetails_Script()
        {
            Schema();
            Upgrade();
        }
       
        private void Schema()
        {
            #region TblDs_DocumentSettingDetails            
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_DocumentSettingDetails ( [Id] INTEGER,[LayoutType] INTEGER,[ForceStatusOnSubmit] INTEGER,[AttentionType] INTEGER,[AddressingType] INTEGER,[DisplayAttachAsThumbnail] INTEGER,[Prefix] TEXT,[AlternatePrefix] TEXT,[DueDays] INTEGER,[ExcludeWeekend] INTEGER,[DisableDueDateInThePast] INTEGER,[CanNotReplyButSplit] INTEGER,[OnlyAuthorCanChangeAddressing] INTEGER,[PutSplitIntoTitle] INTEGER,[AddOriginalMessageToTheBody] INTEGER,[ArchivingEmail] TEXT, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_DocumentSettingDetails"
            });            
            #endregion                       
        }

        private void Upgrade()
        {
            var factory = CXDatabaseApplication.Current.ColumnTypeFactory;

            // nameof yields "TblDs_DocumentSettingDetails", which matches the table created in
            // Schema. The factory's type string is appended after the trailing space in
            // "[AllowInternalComments] ".
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.64,
                Script = $"ALTER TABLE {nameof(TblDs_DocumentSettingDetails)} ADD [AllowInternalComments] " + factory.Boolean().DbDataType,
                Type = ScriptItemType.Table,
                Name = this.TableName
            });

            // The positional false and "0" are isNullable and defaultValue, as the named arguments
            // in the other scripts show. ShowSplitButton is therefore added as a non-nullable
            // boolean with default 0.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.46,
                Script = AddColumnIfNotExists(nameof(TblDs_DocumentSettingDetails), "ShowSplitButton", factory.Boolean(), false, "0"),
                Type = ScriptItemType.Table,
                Name = this.TableName
            });
        }
    }

}
